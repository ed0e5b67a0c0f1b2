namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// Sits outside the view of End User, allocating in 1 go.
    /// synchronisation of underlying Frames and connecting settings
    /// </summary>
    public class FrameGroupCoordinator : PropertyBase
    {
        /// <summary>
        /// Stores the id of the frame treated as the group master; Allocate makes no use of it.
        /// </summary>
        private int _frameGroupMaster;

        public FrameGroupCoordinator(int id , int frameGroupMaster) : base(id)
        {
            _frameGroupMaster = frameGroupMaster;
        }

        public void Allocate(Configurator sys)
        {

        }

        public int FrameGroupMaster { get => _frameGroupMaster; set => _frameGroupMaster = value; }

    }
}
