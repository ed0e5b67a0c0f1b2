// Stand-in for Telerik UI for WPF (not served): each Rad control is the nearest WPF control, with the members the client uses.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Docking")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.Navigation")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.DragDrop")]

namespace Telerik.Windows.Controls
{
    public class RadButton : Button { }

    public class RadToggleButton : ToggleButton { }

    public class RadMenu : Menu { }

    public class RadMenuItem : MenuItem { }

    public class RadContextMenu : ContextMenu
    {
        /// <summary>
        /// Setting this attached property sets the element's own WPF ContextMenu, so the menu opens
        /// the way any WPF context menu does.
        /// </summary>
        public static readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu),
                new PropertyMetadata(null, (d, e) => { if (d is FrameworkElement f) f.ContextMenu = e.NewValue as ContextMenu; }));

        public static RadContextMenu GetContextMenu(DependencyObject element) => (RadContextMenu)element.GetValue(ContextMenuProperty);

        public static void SetContextMenu(DependencyObject element, RadContextMenu value) => element.SetValue(ContextMenuProperty, value);
    }

    public partial class RadComboBox : ComboBox { }

    public delegate void RadSelectionChangedEventHandler(object sender, RadSelectionChangedEventArgs e);

    public class RadTabControl : TabControl
    {
        public new event RadSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new RadSelectionChangedEventArgs(e.RoutedEvent, e.RemovedItems, e.AddedItems));
        }
    }

    public partial class RadExpander : Expander { }

    public class RadSlider : Slider { }

    public class RadProgressBar : ProgressBar { }

    /// <summary>
    /// A plain Control with no template and no input handling. It shows no editable box and raises
    /// PasswordChanged only where code raises it, so Password changes only through code or a
    /// binding. Telerik's RadPasswordBox is an editable password field.
    /// </summary>
    public class RadPasswordBox : Control
    {
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register(nameof(Password), typeof(string), typeof(RadPasswordBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set => SetValue(PasswordProperty, value);
        }

        public static readonly RoutedEvent PasswordChangedEvent =
            EventManager.RegisterRoutedEvent(nameof(PasswordChanged), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadPasswordBox));

        public event RoutedEventHandler PasswordChanged
        {
            add => AddHandler(PasswordChangedEvent, value);
            remove => RemoveHandler(PasswordChangedEvent, value);
        }
    }

    public partial class RadTileView : ListBox { }

    public class RadSelectionChangedEventArgs : SelectionChangedEventArgs
    {
        public RadSelectionChangedEventArgs(RoutedEvent routedEvent, System.Collections.IList removedItems, System.Collections.IList addedItems)
            : base(routedEvent, removedItems, addedItems) { }
    }

    public class SelectionChangeEventArgs : EventArgs
    {
        public SelectionChangeEventArgs(IList<object> removedItems, IList<object> addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList<object> AddedItems { get; }

        public IList<object> RemovedItems { get; }
    }

    public partial class RadTileViewItem : ListBoxItem { }

    public class RadRoutedEventArgs : RoutedEventArgs
    {
        public RadRoutedEventArgs() { }

        public RadRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source) { }
    }

    public partial class RadWindow : Window
    {
        /// <summary>
        /// The header becomes the window's Title as text, so a header that is not a string shows
        /// its ToString(). Telerik's RadWindow shows Header as content in its own title bar.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register(nameof(Header), typeof(object), typeof(RadWindow), new PropertyMetadata(null, (d, e) => ((Window)d).Title = e.NewValue?.ToString()));

        public object Header
        {
            get => GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        /// <summary>Called before the window closes; true cancels the closing.</summary>
        protected virtual bool OnClosing() => false;

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (OnClosing()) e.Cancel = true;
        }

        public static void Alert(object content) => Alert(new DialogParameters { Content = content });

        /// <summary>
        /// Only Owner, Content, Header and Closed are read here. ContentStyle, OkButtonContent and
        /// DialogStartupLocation are ignored, while Telerik applies them to its alert window.
        /// </summary>
        public static void Alert(DialogParameters parameters)
        {
            MessageBox.Show(parameters.Owner, parameters.Content?.ToString(), parameters.Header?.ToString(), MessageBoxButton.OK);
            parameters.Closed?.Invoke(null, new WindowClosedEventArgs { DialogResult = true });
        }

        /// <summary>
        /// Like Alert, this uses a MessageBox and ignores ContentStyle, the button contents and the
        /// startup location. Closed gets DialogResult true only for OK.
        /// </summary>
        public static void Confirm(DialogParameters parameters)
        {
            var result = MessageBox.Show(parameters.Owner, parameters.Content?.ToString(), parameters.Header?.ToString(), MessageBoxButton.OKCancel);
            parameters.Closed?.Invoke(null, new WindowClosedEventArgs { DialogResult = result == MessageBoxResult.OK });
        }

        /// <summary>Asks for a line of text in a small dialog with OK and Cancel.</summary>
        public static void Prompt(DialogParameters parameters)
        {
            // ContentStyle is not applied to this window. Telerik's Prompt applies it to the
            // dialog content.
            var textBox = new TextBox { Margin = new Thickness(0, 6, 0, 6) };
            var ok = new Button { Content = parameters.OkButtonContent ?? "OK", IsDefault = true, MinWidth = 70 };
            var cancel = new Button { Content = parameters.CancelButtonContent ?? "Cancel", IsCancel = true, MinWidth = 70, Margin = new Thickness(6, 0, 0, 0) };
            var window = new Window
            {
                Title = parameters.Header?.ToString(),
                Owner = parameters.Owner,
                WindowStartupLocation = parameters.DialogStartupLocation,
                SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                MinWidth = 280,
                Content = new StackPanel
                {
                    Margin = new Thickness(10),
                    Children =
                    {
                        new TextBlock { Text = parameters.Content?.ToString() },
                        textBox,
                        new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Children = { ok, cancel } }
                    }
                }
            };
            ok.Click += (_, _) => window.DialogResult = true;
            window.Loaded += (_, _) => textBox.Focus();
            var result = window.ShowDialog();
            parameters.Closed?.Invoke(null, new WindowClosedEventArgs { DialogResult = result, PromptResult = textBox.Text });
        }
    }

    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; set; }

        public string PromptResult { get; set; }
    }

    public class DialogParameters
    {
        public object Header { get; set; }

        public object Content { get; set; }

        public Style ContentStyle { get; set; }

        public object OkButtonContent { get; set; }

        public object CancelButtonContent { get; set; }

        public WindowStartupLocation DialogStartupLocation { get; set; }

        public Window Owner { get; set; }

        public EventHandler<WindowClosedEventArgs> Closed { get; set; }
    }
}
