/*
 * Bindable status for one output, holding its id, the video port it maps to and whether it is
 * frame locked. Each value raises a change notification when set.
 */
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data
{
    using Contracts.Data;

    public class OutputStatus : BindableBase, IOutputStatus
    {
        private int _id;
        private VideoPortIdModel _portId;
        private bool _isFrameLocked;

        /// <summary>
        /// Leaves Id at 0, PortId at its default and IsFrameLocked false.
        /// </summary>
        public OutputStatus()
        { }

        public OutputStatus(int id, int frameId, int portId, bool isFrameLocked)
        {
            Id = id;
            // This overload builds the port id from frame and port numbers, while the next one
            // takes a port id that has already been built.
            PortId = new VideoPortIdModel(frameId, portId);
            IsFrameLocked = isFrameLocked;
        }

        public OutputStatus(int id, VideoPortIdModel portId, bool isFrameLocked)
        {
            Id = id;
            PortId = portId;
            IsFrameLocked = isFrameLocked;
        }

        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                SetProperty(ref _id, value);
            }
        }

        public VideoPortIdModel PortId
        {
            get
            {
                return _portId;
            }
            set
            {
                SetProperty(ref _portId, value);
            }
        }

        public bool IsFrameLocked
        {
            get
            {
                return _isFrameLocked;
            }
            set
            {
                SetProperty(ref _isFrameLocked, value);
            }
        }
    }
}
