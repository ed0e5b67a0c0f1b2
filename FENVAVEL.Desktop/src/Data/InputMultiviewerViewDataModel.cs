/*
 * Extends multiviewer view data for an input view: both constructors force ViewType to Input and
 * add an input number plus two display flags. CopyFrom runs the base copy first, then copies the
 * input number from another input view. The two display flags are treated as theme settings, so
 * they are left alone when keepTheme is true.
 */
namespace FENVAVEL.Desktop.Data
{
    using FENVAVEL.Data.Multiviewer;

    using Contracts.Data;

    public class InputMultiviewerViewDataModel : MultiviewerViewDataModel
    {
        private int _inputNumber;
        private bool _showInputNumber;
        private bool _showSourceName;

        public InputMultiviewerViewDataModel() => ViewType = ViewType.Input;

        /// <summary>
        /// ViewType is assigned after base(otherModel) has run, so the result is an input view
        /// whatever type the source had.
        /// </summary>
        public InputMultiviewerViewDataModel(IMultiviewerViewDataModel otherModel) : base(otherModel) =>
            ViewType = ViewType.Input;

        public int InputNumber
        {
            get
            {
                return _inputNumber;
            }
            set
            {
                SetProperty(ref _inputNumber, value);
            }
        }

        public bool ShowInputNumber
        {
            get
            {
                return _showInputNumber;
            }
            set
            {
                SetProperty(ref _showInputNumber, value);
            }
        }

        public bool ShowSourceName
        {
            get
            {
                return _showSourceName;
            }
            set
            {
                SetProperty(ref _showSourceName, value);
            }
        }

        public override IMultiviewerViewDataModel Copy() =>
            new InputMultiviewerViewDataModel(this);

        public override void CopyFrom(IMultiviewerViewDataModel otherMultiviewerViewDataModel, bool keepTheme)
        {
            base.CopyFrom(otherMultiviewerViewDataModel, keepTheme);

            // When the source is not an input view, only base properties are copied and all three
            // input fields keep their values.
            if (otherMultiviewerViewDataModel is InputMultiviewerViewDataModel otherInputMultiviewerView)
            {
                InputNumber = otherInputMultiviewerView.InputNumber;
                if (!keepTheme)
                {
                    ShowInputNumber = otherInputMultiviewerView.ShowInputNumber;
                    ShowSourceName = otherInputMultiviewerView.ShowSourceName;
                }
            }
        }
    }
}
