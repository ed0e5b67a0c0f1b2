using System.Windows.Input;

using Prism.Mvvm;

namespace FENVAVEL.Desktop.Modules.Legacy.Models
{
    /// <summary>
    /// One entry of the status footer: its text, its state and the command run when it is clicked.
    /// </summary>
    public class FooterStatusModel : BindableBase
    {
        private string _text;
        private FooterStatus _status;

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public FooterStatus Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public ICommand Command { get; set; }
    }
}
