using System.Windows.Input;

namespace FENVAVEL.Desktop.Mvvm
{
    /// <summary>
    /// Binds a routed command to a view model's command: the view adds these to its CommandBindings.
    /// </summary>
    public class ViewModelRoutedCommandBinding : CommandBinding
    {
        public ViewModelRoutedCommandBinding(ICommand routedCommand, ICommand viewModelCommand)
            : base(routedCommand,
                   (s, e) => viewModelCommand.Execute(e.Parameter),
                   (s, e) => e.CanExecute = viewModelCommand.CanExecute(e.Parameter))
        {
        }
    }
}
