namespace FENVAVEL.Desktop.Data
{
    using FENVAVEL.Data.Multiviewer;

    using Contracts.Data;

    /// <summary>
    /// A multiviewer view that shows an output, with options to display its number and name.
    /// </summary>
    public class OutputMultiviewerViewDataModel : MultiviewerViewDataModel
    {
        private int _outputNumber;
        private bool _showOutputNumber;
        private bool _showOutputName;

        /// <summary>
        /// ViewType is set to Output in both constructors so the view type always matches this
        /// class.
        /// </summary>
        public OutputMultiviewerViewDataModel() => ViewType = ViewType.Output;

        /// <summary>
        /// Set after the base copy, so a different type copied from the other model is overwritten.
        /// </summary>
        public OutputMultiviewerViewDataModel(IMultiviewerViewDataModel otherModel) : base(otherModel) =>
            ViewType = ViewType.Output;

        public int OutputNumber
        {
            get
            {
                return _outputNumber;
            }
            set
            {
                SetProperty(ref _outputNumber, value);
            }
        }

        public bool ShowOutputNumber
        {
            get
            {
                return _showOutputNumber;
            }
            set
            {
                SetProperty(ref _showOutputNumber, value);
            }
        }

        public bool ShowOutputName
        {
            get
            {
                return _showOutputName;
            }
            set
            {
                SetProperty(ref _showOutputName, value);
            }
        }

        public override IMultiviewerViewDataModel Copy() =>
            new OutputMultiviewerViewDataModel(this);

        /// <summary>
        /// Only another output view supplies output fields; from any other view type just the base
        /// fields are copied.
        /// </summary>
        public override void CopyFrom(IMultiviewerViewDataModel otherMultiviewerViewDataModel, bool keepTheme)
        {
            base.CopyFrom(otherMultiviewerViewDataModel, keepTheme);

            if (otherMultiviewerViewDataModel is OutputMultiviewerViewDataModel otherOutputMultiviewerView)
            {
                OutputNumber = otherOutputMultiviewerView.OutputNumber;
                // The display options count as theme, so they are kept when keepTheme is true,
                // while OutputNumber is always copied.
                if (!keepTheme)
                {
                    ShowOutputNumber = otherOutputMultiviewerView.ShowOutputNumber;
                    ShowOutputName = otherOutputMultiviewerView.ShowOutputName;
                }
            }
        }
    }
}
