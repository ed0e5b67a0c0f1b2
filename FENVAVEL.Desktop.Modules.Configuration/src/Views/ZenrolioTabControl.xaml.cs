/*
 * Tab control built on RadTabControl that adds two dependency properties, a header text defaulting
 * to an empty string and a header toggle defaulting to false, so both can be bound or styled from
 * XAML. The constructor applies the RadTabControl style found in resources before building its
 * content. Releasing a mouse button over the control sets the toggle to true.
 */
using Telerik.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    /// <summary>
    /// Interaction logic for ZenrolioTabControl.xaml
    /// </summary>
    public partial class ZenrolioTabControl : RadTabControl
    {
        public static readonly DependencyProperty HeaderTextDependencyProperty = DependencyProperty.Register(nameof(HeaderText), typeof(string), typeof(ZenrolioTabControl), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty HeaderToggleDependencyProperty = DependencyProperty.Register(nameof(HeaderToggle), typeof(bool), typeof(ZenrolioTabControl), new PropertyMetadata(default(bool)));

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextDependencyProperty); }
            set { SetValue(HeaderTextDependencyProperty, value); }
        }

        public bool HeaderToggle
        {
            get
            {
                var toggle = GetValue(HeaderToggleDependencyProperty);
                // A null stored value reads as false instead of failing the cast.
                return toggle != null && (bool)toggle;
            }
            set { SetValue(HeaderToggleDependencyProperty, value); }
        }

        public ZenrolioTabControl()
        {
            // FindResource throws if no style keyed by the RadTabControl type is in scope.
            Style = (Style)FindResource(typeof(RadTabControl));
            InitializeComponent();
        }

        // Hack to get around telerik tab 'Selected' bug.
        private void RadTabControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // When the value is already true, SetValue changes nothing, so no property-changed
            // notification is raised.
            HeaderToggle = true;
        }
    }
}
