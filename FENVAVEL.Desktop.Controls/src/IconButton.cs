/*
 * Implements a button whose background, border brush, foreground and icon image each have Hover,
 * Pressed and Disabled variants that fall back to the base value. Changing a base property copies
 * it into every variant that is still null, and clearing a variant copies the base back into it.
 * Both use SetCurrentValue, so a binding or local value already on the variant keeps its source.
 * The rest adjusts input handling: double clicks are swallowed, the space key can be kept from the
 * base key handling, and each click toggles an optional Popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace FENVAVEL.Desktop.Controls
{
    public class IconButton : ButtonBase
    {
        private Popup _popup;

        #region Dependency properties

        /// <summary>
        /// Each Hover, Pressed and Disabled property below starts at null and registers a callback
        /// that refills it from its base property whenever it is set to null while the base is
        /// non-null.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty =
            DependencyProperty.Register
            (
                "HoverBackground",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnHoverBackgroundPropertyChanged)
            );

        public static readonly DependencyProperty PressedBackgroundProperty =
            DependencyProperty.Register
            (
                "PressedBackground",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnPressedBackgroundPropertyChanged)
            );

        public static readonly DependencyProperty DisabledBackgroundProperty =
            DependencyProperty.Register
            (
                "DisabledBackground",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnDisabledBackgroundPropertyChanged)
            );

        public static readonly DependencyProperty HoverBorderBrushProperty =
            DependencyProperty.Register
            (
                "HoverBorderBrush",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnHoverBorderBrushPropertyChanged)
            );

        public static readonly DependencyProperty PressedBorderBrushProperty =
            DependencyProperty.Register
            (
                "PressedBorderBrush",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnPressedBorderBrushPropertyChanged)
            );

        public static readonly DependencyProperty DisabledBorderBrushProperty =
            DependencyProperty.Register
            (
                "DisabledBorderBrush",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnDisabledBorderBrushPropertyChanged)
            );

        /// <summary>
        /// This is the base image; Background, BorderBrush and Foreground come from Control and are
        /// hooked in the static constructor, but this one is registered here, and its callback
        /// seeds the three icon variants.
        /// </summary>
        public static readonly DependencyProperty IconImageProperty =
            DependencyProperty.Register
            (
                "IconImage",
                typeof(ImageSource),
                typeof(IconButton),
                new PropertyMetadata(null, OnIconImagePropertyChanged)
            );

        public static readonly DependencyProperty HoverIconImageProperty =
            DependencyProperty.Register
            (
                "HoverIconImage",
                typeof(ImageSource),
                typeof(IconButton),
                new PropertyMetadata(null, OnHoverIconImagePropertyChanged)
            );

        public static readonly DependencyProperty PressedIconImageProperty =
            DependencyProperty.Register
            (
                "PressedIconImage",
                typeof(ImageSource),
                typeof(IconButton),
                new PropertyMetadata(null, OnPressedIconImagePropertyChanged)
            );

        public static readonly DependencyProperty DisabledIconImageProperty =
            DependencyProperty.Register
            (
                "DisabledIconImage",
                typeof(ImageSource),
                typeof(IconButton),
                new PropertyMetadata(null, OnDisabledIconImagePropertyChanged)
            );

        public static readonly DependencyProperty HoverForegroundProperty =
            DependencyProperty.Register
            (
                "HoverForeground",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnHoverForegroundPropertyChanged)
            );

        public static readonly DependencyProperty PressedForegroundProperty =
            DependencyProperty.Register
            (
                "PressedForeground",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnPressedForegroundPropertyChanged)
            );

        public static readonly DependencyProperty DisabledForegroundProperty =
            DependencyProperty.Register
            (
                "DisabledForeground",
                typeof(Brush),
                typeof(IconButton),
                new PropertyMetadata(null, OnDisabledForegroundPropertyChanged)
            );

        /// <summary>
        /// A plain value with default 1.0 and no callback, so it takes no part in the fallback
        /// between base and variant properties.
        /// </summary>
        public static readonly DependencyProperty DisabledIconImageOpacityProperty =
            DependencyProperty.Register
            (
                "DisabledIconImageOpacity",
                typeof(double),
                typeof(IconButton),
                new PropertyMetadata(1.0)
            );

        public static readonly DependencyProperty ToolTipTextProperty =
            DependencyProperty.Register
            (
                "ToolTipText",
                typeof(string),
                typeof(IconButton),
                new PropertyMetadata(null)
            );

        /// <summary>
        /// The default true leaves the base key handling for Space in place; OnKeyDown reads this
        /// on every key press.
        /// </summary>
        public static readonly DependencyProperty ShouldRepeatExecuteOnSpaceBarProperty =
            DependencyProperty.Register
            (
                "ShouldRepeatExecuteOnSpaceBar",
                typeof(bool),
                typeof(IconButton),
                new PropertyMetadata(true)
            );

        /// <summary>
        /// OnClick toggles this popup's IsOpen; when it is null, a click does nothing beyond the
        /// base click behaviour.
        /// </summary>
        public static readonly DependencyProperty PopupProperty =
            DependencyProperty.Register
            (
                "Popup",
                typeof(Popup),
                typeof(IconButton),
                new PropertyMetadata(null)
            );

        #endregion

        #region Static operations

        /// <summary>
        /// DefaultStyleKey makes the control pick up the default style keyed by this type rather
        /// than the ButtonBase one.
        /// </summary>
        static IconButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(typeof(IconButton)));

            // The three overrides set null as this type's default and attach the callbacks that
            // seed the variant properties from the inherited base properties.
            BackgroundProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(null, OnBackgroundPropertyChanged));
            ForegroundProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(null, OnForegroundPropertyChanged));
            BorderBrushProperty.OverrideMetadata(typeof(IconButton), new FrameworkPropertyMetadata(null, OnBorderBrushPropertyChanged));
        }

        /// <summary>
        /// Seeds only the variants that are still null. Example: with no variants set, Background =
        /// Red makes all three Red; a later Background = Blue leaves them Red because they are no
        /// longer null. A variant therefore follows the base only until it first gets a value.
        /// Setting Background to null copies null only into variants that are already null, which
        /// changes nothing.
        /// </summary>
        private static void OnBackgroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (iconButton.HoverBackground == null)
                    iconButton.SetCurrentValue(HoverBackgroundProperty, (Brush)e.NewValue);

                if (iconButton.PressedBackground == null)
                    iconButton.SetCurrentValue(PressedBackgroundProperty, (Brush)e.NewValue);

                if (iconButton.DisabledBackground == null)
                    iconButton.SetCurrentValue(DisabledBackgroundProperty, (Brush)e.NewValue);
            }
        }
        /// <summary>
        /// Clearing this variant while Background is set puts Background back in. The nested
        /// SetCurrentValue runs this callback again with a non-null value, so it stops after one
        /// step. If Background is also null, the variant stays null.
        /// </summary>
        private static void OnHoverBackgroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.Background != null)
                    iconButton.SetCurrentValue(HoverBackgroundProperty, iconButton.Background);
            }
        }

        /// <summary>
        /// Same rule as the hover variant, applied to the pressed background.
        /// </summary>
        private static void OnPressedBackgroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.Background != null)
                    iconButton.SetCurrentValue(PressedBackgroundProperty, iconButton.Background);
            }
        }

        /// <summary>
        /// Same rule as the hover variant, applied to the disabled background.
        /// </summary>
        private static void OnDisabledBackgroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.Background != null)
                    iconButton.SetCurrentValue(DisabledBackgroundProperty, iconButton.Background);
            }
        }

        /// <summary>
        /// Same seeding as OnBackgroundPropertyChanged, for BorderBrush and its three variants. A
        /// variant that already holds a brush keeps it when BorderBrush changes later.
        /// </summary>
        private static void OnBorderBrushPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (iconButton.HoverBorderBrush == null)
                    iconButton.SetCurrentValue(HoverBorderBrushProperty, (Brush)e.NewValue);

                if (iconButton.PressedBorderBrush == null)
                    iconButton.SetCurrentValue(PressedBorderBrushProperty, (Brush)e.NewValue);

                if (iconButton.DisabledBorderBrush == null)
                    iconButton.SetCurrentValue(DisabledBorderBrushProperty, (Brush)e.NewValue);
            }
        }
        /// <summary>
        /// Clearing this variant while BorderBrush is set copies BorderBrush back in; the
        /// re-entrant call sees a non-null value and does nothing more.
        /// </summary>
        private static void OnHoverBorderBrushPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.BorderBrush != null)
                    iconButton.SetCurrentValue(HoverBorderBrushProperty, iconButton.BorderBrush);
            }
        }

        /// <summary>
        /// Same rule as the hover border, applied to the pressed border.
        /// </summary>
        private static void OnPressedBorderBrushPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.BorderBrush != null)
                    iconButton.SetCurrentValue(PressedBorderBrushProperty, iconButton.BorderBrush);
            }
        }

        /// <summary>
        /// Same rule as the hover border, applied to the disabled border.
        /// </summary>
        private static void OnDisabledBorderBrushPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.BorderBrush != null)
                    iconButton.SetCurrentValue(DisabledBorderBrushProperty, iconButton.BorderBrush);
            }
        }

        /// <summary>
        /// Same seeding for images: each icon variant that is still null takes the new IconImage.
        /// The ImageSource casts match the type the property was registered with.
        /// </summary>
        private static void OnIconImagePropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (iconButton.HoverIconImage == null)
                    iconButton.SetCurrentValue(HoverIconImageProperty, (ImageSource)e.NewValue);

                if (iconButton.PressedIconImage == null)
                    iconButton.SetCurrentValue(PressedIconImageProperty, (ImageSource)e.NewValue);

                if (iconButton.DisabledIconImage == null)
                    iconButton.SetCurrentValue(DisabledIconImageProperty, (ImageSource)e.NewValue);
            }
        }
        /// <summary>
        /// Clearing this variant while IconImage is set copies IconImage back in, so the button
        /// never loses its icon in the hover state just by clearing the variant.
        /// </summary>
        private static void OnHoverIconImagePropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.IconImage != null)
                    iconButton.SetCurrentValue(HoverIconImageProperty, iconButton.IconImage);
            }
        }

        /// <summary>
        /// Same rule as the hover icon, applied to the pressed icon.
        /// </summary>
        private static void OnPressedIconImagePropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.IconImage != null)
                    iconButton.SetCurrentValue(PressedIconImageProperty, iconButton.IconImage);
            }
        }

        /// <summary>
        /// Same rule as the hover icon, applied to the disabled icon.
        /// </summary>
        private static void OnDisabledIconImagePropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.IconImage != null)
                    iconButton.SetCurrentValue(DisabledIconImageProperty, iconButton.IconImage);
            }
        }

        /// <summary>
        /// Same seeding as OnBackgroundPropertyChanged, for Foreground and its three variants, so
        /// text and icon tinting default to the normal foreground.
        /// </summary>
        private static void OnForegroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (iconButton.HoverForeground == null)
                    iconButton.SetCurrentValue(HoverForegroundProperty, (Brush)e.NewValue);

                if (iconButton.PressedForeground == null)
                    iconButton.SetCurrentValue(PressedForegroundProperty, (Brush)e.NewValue);

                if (iconButton.DisabledForeground == null)
                    iconButton.SetCurrentValue(DisabledForegroundProperty, (Brush)e.NewValue);
            }
        }
        /// <summary>
        /// Clearing this variant while Foreground is set copies Foreground back in; when Foreground
        /// is null it stays null.
        /// </summary>
        private static void OnHoverForegroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.Foreground != null)
                    iconButton.SetCurrentValue(HoverForegroundProperty, iconButton.Foreground);
            }
        }

        /// <summary>
        /// Same rule as the hover foreground, applied to the pressed foreground.
        /// </summary>
        private static void OnPressedForegroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.Foreground != null)
                    iconButton.SetCurrentValue(PressedForegroundProperty, iconButton.Foreground);
            }
        }

        /// <summary>
        /// Same rule as the hover foreground, applied to the disabled foreground.
        /// </summary>
        private static void OnDisabledForegroundPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var iconButton = dObj as IconButton;

            if (iconButton != null)
            {
                if (e.NewValue == null && iconButton.Foreground != null)
                    iconButton.SetCurrentValue(DisabledForegroundProperty, iconButton.Foreground);
            }
        }

        #endregion

        #region Instance properties
        /// <summary>
        /// Assigning a variant here gives it a local value, which the base callbacks then leave
        /// alone because it is non-null. Assigning null makes its callback restore the current base
        /// value.
        /// </summary>
        public Brush HoverBackground
        {
            get
            {
                return (Brush)GetValue(HoverBackgroundProperty);
            }
            set
            {
                SetValue(HoverBackgroundProperty, value);
            }
        }

        public Brush PressedBackground
        {
            get
            {
                return (Brush)GetValue(PressedBackgroundProperty);
            }
            set
            {
                SetValue(PressedBackgroundProperty, value);
            }
        }

        public Brush DisabledBackground
        {
            get
            {
                return (Brush)GetValue(DisabledBackgroundProperty);
            }
            set
            {
                SetValue(DisabledBackgroundProperty, value);
            }
        }

        public Brush HoverBorderBrush
        {
            get
            {
                return (Brush)GetValue(HoverBorderBrushProperty);
            }
            set
            {
                SetValue(HoverBorderBrushProperty, value);
            }
        }

        public Brush PressedBorderBrush
        {
            get
            {
                return (Brush)GetValue(PressedBorderBrushProperty);
            }
            set
            {
                SetValue(PressedBorderBrushProperty, value);
            }
        }

        public Brush DisabledBorderBrush
        {
            get
            {
                return (Brush)GetValue(DisabledBorderBrushProperty);
            }
            set
            {
                SetValue(DisabledBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Assigning this triggers OnIconImagePropertyChanged, which fills any icon variant still
        /// null; setting it before the variants lets later variant assignments override it.
        /// </summary>
        public ImageSource IconImage
        {
            get
            {
                return (ImageSource)GetValue(IconImageProperty);
            }
            set
            {
                SetValue(IconImageProperty, value);
            }
        }

        public ImageSource HoverIconImage
        {
            get
            {
                return (ImageSource)GetValue(HoverIconImageProperty);
            }
            set
            {
                SetValue(HoverIconImageProperty, value);
            }
        }

        public ImageSource PressedIconImage
        {
            get
            {
                return (ImageSource)GetValue(PressedIconImageProperty);
            }
            set
            {
                SetValue(PressedIconImageProperty, value);
            }
        }

        public ImageSource DisabledIconImage
        {
            get
            {
                return (ImageSource)GetValue(DisabledIconImageProperty);
            }
            set
            {
                SetValue(DisabledIconImageProperty, value);
            }
        }

        public Brush HoverForeground
        {
            get
            {
                return (Brush)GetValue(HoverForegroundProperty);
            }
            set
            {
                SetValue(HoverForegroundProperty, value);
            }
        }

        public Brush PressedForeground
        {
            get
            {
                return (Brush)GetValue(PressedForegroundProperty);
            }
            set
            {
                SetValue(PressedForegroundProperty, value);
            }
        }

        public Brush DisabledForeground
        {
            get
            {
                return (Brush)GetValue(DisabledForegroundProperty);
            }
            set
            {
                SetValue(DisabledForegroundProperty, value);
            }
        }

        public double DisabledIconImageOpacity
        {
            get
            {
                return (double)GetValue(DisabledIconImageOpacityProperty);
            }
            set
            {
                SetValue(DisabledIconImageOpacityProperty, value);
            }
        }

        public string ToolTipText
        {
            get
            {
                return (string)GetValue(ToolTipTextProperty);
            }
            set
            {
                SetValue(ToolTipTextProperty, value);
            }
        }

        public bool ShouldRepeatExecuteOnSpaceBar
        {
            get
            {
                return (bool)GetValue(ShouldRepeatExecuteOnSpaceBarProperty);
            }
            set
            {
                SetValue(ShouldRepeatExecuteOnSpaceBarProperty, value);
            }
        }

        /// <summary>
        /// Kept in a dependency property so it can be bound or set in XAML; OnClick reads it at
        /// click time, so a later change takes effect on the next click.
        /// </summary>
        public Popup Popup
        {
            get
            {
                return (Popup)GetValue(PopupProperty);
            }
            set
            {
                SetValue(PopupProperty, value);
            }
        }

        #endregion

        #region Instance operations

        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDoubleClick(e);
            // Marking the preview event handled means handlers further along the route see the
            // double click as handled, so a fast second click is not also treated as a double
            // click.
            e.Handled = true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base handling runs for every key unless this flag is false and the key is Space.
            // Example: false with Space skips it; false with Enter runs it; true runs it for any
            // key.
            if (ShouldRepeatExecuteOnSpaceBar || e.Key != Key.Space)
                base.OnKeyDown(e);
        }

        protected override void OnClick()
        {
            // The base call raises Click and runs any command before the popup is toggled.
            base.OnClick();

            // Read once into a local so the null check and the toggle act on the same popup; an
            // open popup closes and a closed one opens.
            var popup = Popup;
            if (popup != null)
                popup.IsOpen = !popup.IsOpen;
        }

        #endregion

    }
}
