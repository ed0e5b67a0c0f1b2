using Prism.Mvvm;

namespace FENVAVEL.Desktop.Controls
{
    /// <summary>
    /// A row or column heading of a SocketedList; IsSelected marks the selected row or column.
    /// </summary>
    public class SelectableHeading : BindableBase
    {
        private string _heading;
        private bool _isSelected;

        public string Heading
        {
            get { return _heading; }
            set { SetProperty(ref _heading, value); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetProperty(ref _isSelected, value); }
        }
    }
}
