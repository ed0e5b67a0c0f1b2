/*
 * Builds the popup's open and close animations in code and registers them as a "PopupStateGroup"
 * visual state group on PopupViewGrid. Both states slide contentControl vertically between zero
 * and minus the main window's height and switch the grid's visibility. The group depends on the
 * main window's height, so it is rebuilt whenever that height changes. The view subscribes to the
 * main window's SizeChanged on construction and unsubscribes in Dispose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace FENVAVEL.Desktop.Views
{
    public partial class PopupView
    {
        /// <summary>
        /// This path requires contentControl's RenderTransform to be a TransformGroup whose fourth
        /// child, at index 3, is a TranslateTransform.
        /// </summary>
        private const string TranslateYPropertyPath = "(UIElement.RenderTransform).(TransformGroup.Children)[3].(TranslateTransform.Y)";
        private const string VisibilityPropertyPath = "(UIElement.Visibility)";
        private const string ContentControlName = "contentControl"; // Names can be found in PopupView.xaml
        private const string PopupViewGridName = "PopupViewGrid";   // Names can be found in PopupView.xaml
        /// <summary>
        /// Milliseconds of the slide; CalculateAnimationMsForHeight turns it into
        /// endAnimationTimeSpan.
        /// </summary>
        private const int EndOfTranslationAnimation = 330;

        private readonly TimeSpan startAnimationTimeSpan;
        /// <summary>
        /// Not readonly because every height change recalculates it before the storyboards are
        /// rebuilt.
        /// </summary>
        private TimeSpan endAnimationTimeSpan;

        public PopupView()
        {
            startAnimationTimeSpan = new TimeSpan(0, 0, 0, 0, 0); // this must stay with 0 duration to have a smooth animation

            // InitializeComponent must come first, since the group setup reads the PopupViewGrid
            // field it assigns.
            InitializeComponent();

            InitializeOpenCloseVisualStateGroup();

            // Application.Current.MainWindow must already exist when this view is constructed.
            Application.Current.MainWindow.SizeChanged += MainWindow_SizeChanged;
        }

        public ContentControl PopupContent => contentControl;

        public Grid PopupGrid => PopupViewGrid;

        /// <summary>
        /// Removes the constructor's handler; until this runs, the main window's event keeps a
        /// reference to this view.
        /// </summary>
        public void Dispose()
        {
            Application.Current.MainWindow.SizeChanged -= MainWindow_SizeChanged;
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.HeightChanged)
            {
                var visualStateGroups = VisualStateManager.GetVisualStateGroups(PopupViewGrid);
                // Clearing removes every visual state group on the grid, not only PopupStateGroup,
                // before the fresh one is added.
                visualStateGroups.Clear();

                InitializeOpenCloseVisualStateGroup();
            }
        }

        private void InitializeOpenCloseVisualStateGroup()
        {
            // The content starts or ends a full window height above its resting place. For a
            // 1080-pixel window this is -1080.
            double yPositionOffScreen = Application.Current.MainWindow.ActualHeight * -1;
            // The ratio is 1.0 for a 1080-pixel window and 2.0 for 2160 pixels.
            double animationTimeRatioBasedOn1080p = Application.Current.MainWindow.ActualHeight / 1080;
            endAnimationTimeSpan = new TimeSpan(0, 0, 0, 0, CalculateAnimationMsForHeight(animationTimeRatioBasedOn1080p));

            // ================ In this function we create the VisualStateGroups that define the animations programmatically =============
            var popupStateGroup = new VisualStateGroup();
            popupStateGroup.Name = "PopupStateGroup";

            VisualState closeVisualState = CreateCloseVisualState(yPositionOffScreen);
            VisualState openVisualState = CreateOpenVisualState(yPositionOffScreen);

            popupStateGroup.States.Add(closeVisualState);
            popupStateGroup.States.Add(openVisualState);

            // With a zero generated duration, the motion comes from the states' key frames rather
            // than a generated transition.
            popupStateGroup.Transitions.Add(CreateVisualTransitionWithEasing());

            var openCloseVisualStateGroups = VisualStateManager.GetVisualStateGroups(PopupViewGrid);
            openCloseVisualStateGroups.Add(popupStateGroup);
        }

        private int CalculateAnimationMsForHeight(double animationTimeRatioBasedOn1080p)
        {
            // Any ratio raised to the power 0 gives 1, so the result is 330 ms for every window
            // height.
            var animationTime = EndOfTranslationAnimation * Math.Pow(animationTimeRatioBasedOn1080p, 0);
            return (int)Math.Ceiling(animationTime);
        }

        private static VisualTransition CreateVisualTransitionWithEasing()
        {
            var visualTransition = new VisualTransition()
            {
                GeneratedDuration = new Duration(new TimeSpan(0, 0, 0)),
                GeneratedEasingFunction = new CubicEase() { EasingMode = EasingMode.EaseInOut }
            };
            return visualTransition;
        }

        private VisualState CreateOpenVisualState(double yPositionOffScreen)
        {
            var openState = new VisualState();
            openState.Name = "Open";
            openState.Storyboard = CreateOpenStoryBoard(yPositionOffScreen);
            return openState;
        }

        private VisualState CreateCloseVisualState(double yPositionOffScreen)
        {
            var closeState = new VisualState();
            closeState.Name = "Close";
            closeState.Storyboard = CreateCloseStoryBoard(yPositionOffScreen);
            return closeState;
        }

        private Storyboard CreateOpenStoryBoard(double yPositionOffScreen)
        {
            var storyBoard = new Storyboard();

            // Opening places the content off-screen at 0 ms, slides it to 0 by 330 ms, and makes
            // the grid Visible at 0 ms.
            var yTranslationTimeline = CreateYTranslationAnimation(yPositionOffScreen, startsOffScreen: true);
            var visibilityAnimation = CreateVisibilityAnimation(startsOffScreen: true);

            storyBoard.Children.Add(yTranslationTimeline);
            // Target names resolve against the x:Name values in PopupView.xaml, so renaming either
            // element there breaks these storyboards.
            Storyboard.SetTargetName(yTranslationTimeline, ContentControlName);
            Storyboard.SetTargetProperty(yTranslationTimeline, new PropertyPath(TranslateYPropertyPath));

            storyBoard.Children.Add(visibilityAnimation);
            Storyboard.SetTargetName(visibilityAnimation, PopupViewGridName);
            Storyboard.SetTargetProperty(visibilityAnimation, new PropertyPath(VisibilityPropertyPath));

            return storyBoard;
        }

        private Storyboard CreateCloseStoryBoard(double yPositionOffScreen)
        {
            var storyBoard = new Storyboard();

            // Closing starts at 0 at 0 ms, reaches the off-screen offset at 330 ms, and collapses
            // the grid afterwards.
            var yTranslationTimeline = CreateYTranslationAnimation(yPositionOffScreen, startsOffScreen: false);
            var visibilityAnimation = CreateVisibilityAnimation(startsOffScreen: false);

            storyBoard.Children.Add(yTranslationTimeline);
            Storyboard.SetTargetName(yTranslationTimeline, ContentControlName);
            Storyboard.SetTargetProperty(yTranslationTimeline, new PropertyPath(TranslateYPropertyPath));

            storyBoard.Children.Add(visibilityAnimation);
            Storyboard.SetTargetName(visibilityAnimation, PopupViewGridName);
            Storyboard.SetTargetProperty(visibilityAnimation, new PropertyPath(VisibilityPropertyPath));

            return storyBoard;
        }

        private ObjectAnimationUsingKeyFrames CreateVisibilityAnimation(bool startsOffScreen)
        {
            var objectAnimationUsingKeyFrames = new ObjectAnimationUsingKeyFrames();

            // When closing, the grid collapses 10 ms after the slide ends (340 ms), so the content
            // finishes moving out before it disappears.
            TimeSpan deltaOffset = startsOffScreen ? startAnimationTimeSpan : endAnimationTimeSpan.Add(new TimeSpan(0, 0, 0, 0, 10));
            Visibility visibility = startsOffScreen ? Visibility.Visible : Visibility.Collapsed;
            var visibilityFrame = new DiscreteObjectKeyFrame(visibility, KeyTime.FromTimeSpan(deltaOffset));

            objectAnimationUsingKeyFrames.KeyFrames.Add(visibilityFrame);
            return objectAnimationUsingKeyFrames;
        }

        private DoubleAnimationUsingKeyFrames CreateYTranslationAnimation(double yPositionOffScreen, bool startsOffScreen)
        {
            var yTranslationAnimation = new DoubleAnimationUsingKeyFrames();

            // The two key times swap with the direction. Opening puts the off-screen frame at 0 ms
            // and the on-screen frame at 330 ms, and closing reverses them.
            var deltaOffset = startsOffScreen ? endAnimationTimeSpan : startAnimationTimeSpan;
            var keyTimeOffset = startsOffScreen ? startAnimationTimeSpan : endAnimationTimeSpan;
            var xYOffScreenKeyFrame = new EasingDoubleKeyFrame(yPositionOffScreen, KeyTime.FromTimeSpan(keyTimeOffset));
            var xYOnScreenKeyFrame = new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(deltaOffset));

            yTranslationAnimation.KeyFrames.Add(xYOffScreenKeyFrame);
            yTranslationAnimation.KeyFrames.Add(xYOnScreenKeyFrame);
            return yTranslationAnimation;
        }
    }
}
