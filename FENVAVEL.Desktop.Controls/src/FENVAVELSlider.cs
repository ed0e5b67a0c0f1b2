/*
 * Extends the Telerik RadSlider so that its bound Value is pushed to the binding source on every
 * change except while the user drags the template's single thumb. When that drag ends, the final
 * value is pushed once. OnApplyTemplate has to run first to hook the thumb; if the template has no
 * Thumb named SingleThumbHost, the flag never turns on and every change goes straight to the
 * source.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Telerik.Windows.Controls;

namespace FENVAVEL.Desktop.Controls
{
    public class FENVAVELSlider : RadSlider
    {
        protected bool _isDragging;
        private Thumb _singleThumb;
        static FENVAVELSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FENVAVELSlider), new FrameworkPropertyMetadata(typeof(FENVAVELSlider)));
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Handlers are taken off the previous thumb first, so a re-applied template does not
            // leave a discarded thumb still toggling the drag flag.
            if (_singleThumb != null)
            {
                _singleThumb.DragStarted -= SingleThumb_DragStarted;
                _singleThumb.DragCompleted -= SingleThumb_DragCompleted;
            }

            _singleThumb = GetTemplateChild("SingleThumbHost") as Thumb;

            if (_singleThumb != null)
            {
                _singleThumb.DragStarted += SingleThumb_DragStarted;
                _singleThumb.DragCompleted += SingleThumb_DragCompleted;
            }
        }


        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);

            if (!_isDragging)
            {
                var bin = GetBindingExpression(ValueProperty);

                if (bin != null)
                    bin.UpdateSource();
            }
        }
        private void SingleThumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            _isDragging = false;
            // OnValueChanged skipped the source update during the drag, so this pushes the value
            // the thumb was released at.
            GetBindingExpression(ValueProperty)?.UpdateSource();
        }

        private void SingleThumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            _isDragging = true;
        }
    }

}
