using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data.EdidManager;
using FENVAVEL.Extensions;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data.EdidManager
{
    /// <summary>
    /// EDID input data structure class
    /// </summary>
    public class EdidInputModel : BindableBase, IEdidInputModel
    {
        private string _inputName;
        private IEdidManagerModel _edidDisplaySpecsModel;
        private bool _isSelectedForEdidAssignment;
        private ConnectorType _connector;
        private int _inputID;

        /// <summary>
        /// Property for input name
        /// </summary>
        public string InputName
        {
            get => _inputName;
            set => SetProperty(ref _inputName, value);
        }

        /// <summary>
        /// Property for video signal input
        /// </summary>
        public ConnectorType Connector
        {
            get => _connector;
            set => SetProperty(ref _connector, value);
        }

        /// <summary>
        /// Property for input ID
        /// </summary>
        public int InputID
        {
            get => _inputID;
            set => SetProperty(ref _inputID, value);
        }

        /// <summary>
        /// Property for EDID data structure
        /// </summary>
        public IEdidManagerModel EdidManagerModel
        {
            // Assigning the same instance raises no change notification, because SetProperty
            // compares before it stores.
            get => _edidDisplaySpecsModel;
            set => SetProperty(ref _edidDisplaySpecsModel, value);
        }

        /// <summary>
        /// Checks whether EDID is selected for assignment
        /// </summary>
        public bool IsSelectedForEdidAssignment
        {
            get => _isSelectedForEdidAssignment;
            set => SetProperty(ref _isSelectedForEdidAssignment, value);
        }

        /// <summary>
        /// Checks whether EDID data is available
        /// </summary>
        public bool IsEdidInformationAvailable => EdidManagerModel.MyMainEdidDisplaySpecsModel != null;
    }
}
