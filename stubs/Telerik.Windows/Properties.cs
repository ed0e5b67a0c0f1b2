// Stand-in for Telerik UI for WPF (not served): RadExpander raises Expanded as a RadRoutedEventHandler, as Telerik's does.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public delegate void RadRoutedEventHandler(object sender, RadRoutedEventArgs e);

    public partial class RadExpander
    {
        public new event RadRoutedEventHandler Expanded;

        protected override void OnExpanded()
        {
            base.OnExpanded();
            Expanded?.Invoke(this, new RadRoutedEventArgs(Expander.ExpandedEvent, this));
        }
    }
}
