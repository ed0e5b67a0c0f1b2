/*
 * Hosts a carousel of pages under a slide-up toolbar of toggle buttons that selects the page.
 * Visibility is read from the toolbar's bounds rather than stored, so showing and hiding only move
 * its Canvas.Top. Hiding also returns focus to the current page.
 */
using System.Linq;
using Avalonia.Controls;
using Avalonia.Controls.Primitives;
using Avalonia.Input;
using Avalonia.Interactivity;
using Avalonia.Markup.Xaml;
using FENVAVEL.Echo.View;

using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.DiagnosticsView.Views {

  public partial class DiagnosticsView : UserControl {
    private Carousel _mainCarousel = default!;
    private Border _toolBar = default!;
    private StackPanel _toolBarContainer = default!;

    /// <summary>
    /// The toolbar counts as visible when its top lies above the view's bottom edge.
    /// </summary>
    private bool IsToolBarVisible => _toolBar.Bounds.Top < Bounds.Bottom;

    public DiagnosticsView() {
      InitializeComponent();
    }

    private void DiagnosticsView_KeyDown(object sender, KeyEventArgs e) {
      if (e.Key != Key.Space) {
        return;
      }
      if (IsToolBarVisible) {
        HideToolBar();
      }
      else {
        ShowToolBar();
      }
    }

    private void ToolBar_LostFocus(object sender, RoutedEventArgs e) {
      if (_toolBar.ContainsFocus() == false) {
        HideToolBar();
      }
    }

    private void DiagnosticsView_PointerMoved(object sender, PointerEventArgs e) {
      var pos = e.GetPosition(this);
      // The toolbar shows when the pointer is within 6 units of the bottom: with Bottom at 400,
      // any Y above 394 triggers it.
      if (pos.Y > Bounds.Bottom - 6) {
        ShowToolBar();
      }
    }

    private void DiagnosticsView_PointerPressed(object sender, PointerPressedEventArgs e) {
      var pos = e.GetPosition(this);
      if (pos.Y < _toolBar.Bounds.Top) {
        HideToolBar();
      }
    }

    private void ToggleButton_Checked(object sender, RoutedEventArgs e) {
      if (_mainCarousel == null) {
        return;
      }
      var tb = sender as ToggleButton;
      // Unchecks every other toggle button so only one page stays selected; the checked button's
      // TabIndex is used as the carousel index.
      _toolBarContainer!.Children.OfType<ToggleButton>().Where(c => c != tb).ForEach(c => c.IsChecked = false);
      _mainCarousel.SelectedIndex = tb!.TabIndex;
      HideToolBar();
    }

    private void ShowToolBar() {
      if (IsToolBarVisible) {
        return;
      }
      
      // Aligns the toolbar's bottom with the view's bottom, whereas hiding puts its top there,
      // just out of view.
      _toolBar.SetValue(Canvas.TopProperty, Bounds.Bottom - _toolBar.Height);
      _toolBar.Focus();
    }

    private void HideToolBar() {

      if (!IsToolBarVisible) {
        return;
      }
      _toolBar.SetValue(Canvas.TopProperty, Bounds.Bottom);
      (_mainCarousel.SelectedItem as IInputElement)?.Focus();

    }

    private void ContainerGotFocus(object s, GotFocusEventArgs e) {
      ShowToolBar();
    }
  }
}
