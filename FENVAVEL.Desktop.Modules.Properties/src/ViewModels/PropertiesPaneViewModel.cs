using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services.UIProperties;
using FENVAVEL.Desktop.Modules.Properties.Interfaces;
using FENVAVEL.Desktop.Modules.Properties.Models;
using FENVAVEL.Desktop.Mvvm;
using FENVAVEL.Desktop.Resources.Images;
using FENVAVEL.Desktop.ViewModels;
using FENVAVEL.Extensions;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Calrevel.Controls;
using Calrevel.Controls.PropertyPanels;
using OutputsSelectedPayload = FENVAVEL.Desktop.Events.OutputsSelectedPayload;

namespace FENVAVEL.Desktop.Modules.Properties.ViewModels;

/// <summary>
///     PropertiesPaneViewModel displays the properties of the selected outputs, multiviewers or
///     legacy property panels, and supports navigating back and forward between displayed items.
/// </summary>
public class PropertiesPaneViewModel : BindableBase, IPropertiesPaneViewModel
{
    /// <summary>
    /// _doNotAllowNavigationButtonConfiguration is true while the constructor runs. The initial
    /// display items therefore never reach the back or forward stacks.
    /// </summary>
    public PropertiesPaneViewModel(IWinformsPropertyPaneBaseViewModel winformsPropertyPaneBaseViewModel,
                    IWinformsPropertiesService propertiesService,
                    IOutputsPropertyPaneViewModel outputsPropertyPaneViewModel,
                    IMultiviewerPropertiesViewModel multiviewerPropertiesViewModel,
                    ISchedulers schedulers, IEventAggregator eventAggregator)
    {
        _doNotAllowNavigationButtonConfiguration = true;
        // Must run before any SetDisplayItem call, because the navigation code needs the stacks.
        InitializeNavigationStacks();

        _emptyCanvas = new Canvas();

        propertiesService.UserClickedPropertyPanel += (_, infoBase) => SetDisplayItem(infoBase);
        _eventAggregator = eventAggregator;

        _winformsPropertyPaneBaseViewModel = winformsPropertyPaneBaseViewModel;

        _eventAggregator.GetEvent<Events.PropertyPane.ClearPropertyPaneEvent>().Subscribe(() => SetDisplayItem(_emptyCanvas));

        MoveForwardInControlListCommand = new DelegateCommand(ExecuteMoveForwardInControlList);
        MoveBackInControlListCommand = new DelegateCommand(ExecuteMoveBackInControlList);
        CommandBindings = new List<ViewModelRoutedCommandBinding>
        {
            new ViewModelRoutedCommandBinding(MoveForwardRouterCommand, MoveForwardInControlListCommand),
            new ViewModelRoutedCommandBinding(MoveBackwardRouterCommand, MoveBackInControlListCommand)
        };

        // Shows the WinForms host first, so DisplayedItem is never null after construction.
        SetDisplayItem(_winformsPropertyPaneBaseViewModel.MyWpfWinFormsHoster);

        outputsPropertyPaneViewModel.OutputsSelected
            .ObserveOn(schedulers.Foreground)
            .Where(p => !ShouldNotUseSelectedUpdate<IOutputModel>(p, DisplayedItem, _identityComparer))
            .Subscribe(p => SetDisplayItem(p));

        multiviewerPropertiesViewModel.MultiviewerSelected
            .ObserveOn(schedulers.Foreground)
            .Where(p => p != null)
            .Subscribe(p =>
            {
                
                SetDisplayItem(p);
            
            });
      // Navigation hack doesn't work the first time after double click for launching forms so ensure it doesn't get used until it's dealt with better.
        _doNotAllowNavigationButtonConfiguration = false;

        // The two expansion flags are kept opposite each other. Setting either one to true also
        // saves the mode and publishes it.
        IndividualExpansion = GlobalSettings.User.PropertiesExpansionMode == PropertiesExpansionMode.Individual;
        MultipleExpansion = !IndividualExpansion;
    }

    public object? DisplayedItem
    {
        get => _displayedItem;
        set
        {
            SetProperty(ref _displayedItem, value);
            // The hosted WinForms panel has its own scrolling, so WPF scroll bars are turned off
            // for it.
            ScrollBarVisibility = value is WindowsFormsHost ? ScrollBarVisibility.Disabled : ScrollBarVisibility.Auto;
        }
    }

    public ScrollBarVisibility ScrollBarVisibility
    {
        get => _scrollBarVisibility;
        set => SetProperty(ref _scrollBarVisibility, value);
    }

    public IEnumerable<ViewModelRoutedCommandBinding> CommandBindings { get; }

    public ICommand MoveForwardInControlListCommand { get; }

    public ICommand MoveBackInControlListCommand { get; }

    public string BackNavigationToolTip
    {
        get => _backNavigationToolTip;
        set => SetProperty(ref _backNavigationToolTip, value);
    }

    public string ForwardNavigationToolTip
    {
        get => _forwardNavigationToolTip;
        set => SetProperty(ref _forwardNavigationToolTip, value);
    }

    /// <summary>
    /// A button is enabled only when its stack holds at least one entry. This keeps Pop from being
    /// called on an empty stack.
    /// </summary>
    public void EvaluateNavigationButtonState()
    {
        BackNavigationButtonEnabled = _backNavigationStack.Count > 0;
        ForwardNavigationButtonEnabled = _forwardNavigationStack.Count > 0;
    }

    /// <summary>
    ///     Enables navigation backwards to occur.
    /// </summary>
    public bool BackNavigationButtonEnabled
    {
        get => _backNavigationButtonEnabled;
        set => SetProperty(ref _backNavigationButtonEnabled, value);
    }

    /// <summary>
    ///     Enables navigation forwards to occur.
    /// </summary>
    public bool ForwardNavigationButtonEnabled
    {
        get => _forwardNavigationButtonEnabled;
        set => SetProperty(ref _forwardNavigationButtonEnabled, value);
    }

    public bool IndividualExpansion
    {
        get => _individualExpansion;
        set
        {
            // Only a real change to true saves and publishes the mode. Setting it to false just
            // updates the image, and the other flag is not cleared here.
            if (SetProperty(ref _individualExpansion, value))
            {
                RaisePropertyChanged("IndividualExpansionImage");
                if (value)
                {
                    _eventAggregator.GetEvent<Events.PropertyPane.PropertiesExpansionModeChanged>().Publish(PropertiesExpansionMode.Individual);
                    GlobalSettings.User.PropertiesExpansionMode = PropertiesExpansionMode.Individual;
                }
            }
        }
    }

    public string IndividualExpansionImage => _individualExpansion
        ? ImageURIs.IndividualExpansionOn
        : ImageURIs.IndividualExpansionOff;

    public bool MultipleExpansion
    {
        get => _multipleExpansion;
        set
        {
            if (SetProperty(ref _multipleExpansion, value))
            {
                RaisePropertyChanged("MultipleExpansionImage");
                if (value)
                {
                    _eventAggregator.GetEvent<Events.PropertyPane.PropertiesExpansionModeChanged>().Publish(PropertiesExpansionMode.Multiple);
                    GlobalSettings.User.PropertiesExpansionMode = PropertiesExpansionMode.Multiple;
                }
            }
        }
    }

    public string MultipleExpansionImage => _multipleExpansion
        ? ImageURIs.MultipleExpansionOn
        : ImageURIs.MultipleExpansionOff;

    /// <summary>
    ///     Initializes navigation objects.
    /// </summary>
    private void InitializeNavigationStacks()
    {
        _forwardNavigationStack = new Stack<object?>();
        _backNavigationStack = new Stack<object?>();

        // Used for first call only to make sure states are within they're defaults.
        EvaluateNavigationButtonState();
    }

    /// <summary>
    ///     Sets current property item.
    /// </summary>
    private  void SetDisplayItem<T>(T myObject, bool isNavigating = false, bool isNavigatingBack = false)
    {

        //Navigational hint -> remove entry called by double clicking on the forms
        if (!_doNotAllowNavigationButtonConfiguration)
                              {
           // Stack handling happens before the new item is assigned, so the item being replaced is
           // the one that gets pushed.
           ConfigureNavigationButtons(isNavigatingBack, isNavigating);
                         EvaluateNavigationButtonState();
                    }

        // If InfoBase, publish it through Prism
        if (myObject is InfoBase infoBase)
        {
         
                       // placing this somewhere you can (almost always) set the output in the selector
            if (infoBase is SyrovioOutputInfo output)
            {
                // A legacy output panel is passed on as an output selection and returns early. It
                // never becomes DisplayedItem. The outputs observable then shows it, but the
                // stacks were already changed.
                _eventAggregator.GetEvent<Events.LegacyOutputsSelectedEvent>().Publish(new OutputsSelectedPayload { Ids = output.ID.ToEnumerable() });
                return;
            }
            // Fire off PropertyPaneViewModelChangeEvent to update property pane
            _eventAggregator.GetEvent<Events.PropertyPane.PropertyPaneViewModelChangeEvent>().Publish(infoBase);
            // Every other InfoBase is shown through the one shared WinForms host. Its content
            // changes through the published event.
            DisplayedItem = _winformsPropertyPaneBaseViewModel.MyWpfWinFormsHoster;
        }

        // Otherwise, assign item to display
        else
        {

            DisplayedItem  =  myObject;
        }
    }

    /// <summary>
    ///     Adds item to CurrentUIProperties back stack.
    /// </summary>
    /// <param name="itemAboutToBeDisplayed">Item type used to determine how object is handled in stack.</param>
    private void AddToBackStack(object itemAboutToBeDisplayed)
    {
        InfoBase? singleControl = GetInfoBaseFromPossibleWinFormsHost(itemAboutToBeDisplayed);
        // A host is stored as the InfoBase it was showing. Otherwise every back entry would be the
        // same shared host and would show whatever it currently contains.
        _backNavigationStack.Push(singleControl ?? itemAboutToBeDisplayed);
    }

    /// <summary>
    ///     Determines correct navication stack to put current display item based on whether this call was made from navigating
    ///     back. If so, append current item to forward stack. If not, append to backstack.
    /// </summary>
    /// <param name="isNavigatingBack">True if back navigation command triggered call, false otherwise.</param>
    private void AddCurrentDisplayedItemToNavigationStack(bool isNavigatingBack)
    {
        if (isNavigatingBack)
            AddToForwardStack(DisplayedItem!);
        else
            AddToBackStack(DisplayedItem!);
    }

    /// <summary>
    ///     Adds item to CurrentUIProperties forward stack.
    /// </summary>
    /// <param name="itemAboutToBeDisplayed">Item type used to determine how object is handled in stack.</param>
    private void AddToForwardStack(object itemAboutToBeDisplayed)
    {
        InfoBase? singleControl = GetInfoBaseFromPossibleWinFormsHost(itemAboutToBeDisplayed);
        _forwardNavigationStack.Push(singleControl ?? itemAboutToBeDisplayed);
    }

    /// <summary>
    ///     Moves to new control based on forward button being pressed.
    /// </summary>
    private void ExecuteMoveForwardInControlList()
    {
        // Pop throws if the stack is empty. The forward button's enabled state is what keeps this
        // from being called then.
        object? lastItemInStack = _forwardNavigationStack.Pop();

        // Collections that can step through their own items move to the next selection before they
        // are shown again.
        if (lastItemInStack is INavigationCollection infoNavigationEnumerator)
            infoNavigationEnumerator.GetNextSelection();
        // isNavigating is true, so the forward stack is kept. The current item goes onto the back
        // stack.
        SetDisplayItem(GetInfoBaseFromPossibleWinFormsHost(lastItemInStack) ?? lastItemInStack, true);
    }

    private void ExecuteMoveBackInControlList()
    {
        // The selection inside the current collection is stepped back before the back stack is
        // popped. Pop throws if the stack is empty.
        if (DisplayedItem is INavigationCollection infoNavigationEnumerator)
            infoNavigationEnumerator.GetPreviousSelection();
        object? movedBackInStack = _backNavigationStack.Pop();
        SetDisplayItem(GetInfoBaseFromPossibleWinFormsHost(movedBackInStack) ?? movedBackInStack, true, true);
    }

    /// <summary>
    ///     Determines whether input object is of type WindowsFormsHost, then determines if its child item is of type
    ///     PropertyPanelBase. If so, return its InfoObject property object.
    /// </summary>
    /// <param name="hoster">Hoster that IsPropertyControlHost hooks onto.</param>
    private static InfoBase? GetInfoBaseFromPossibleWinFormsHost(object? hoster)
    {
        WindowsFormsHost? host = hoster as WindowsFormsHost;
        PropertyPanelBase? panelBase = host?.Child as PropertyPanelBase;
        return panelBase?.InfoObject;
    }

    /// <summary>
    ///     Configures whether next controls can be viewed.
    /// </summary>
    /// <param name="isNavigatingBack">Value is true if parent command is initiating pushing to forward stack.</param>
    /// <param name="isNavigating">Navigation is at play, do not clear forward stack.</param>
    private void ConfigureNavigationButtons(bool isNavigatingBack, bool isNavigating)
    {
        if (DisplayedItem != null)
        {
            // A new, non-navigation display drops forward history, as a browser does.
            if (!isNavigating)
                _forwardNavigationStack.Clear();
            AddCurrentDisplayedItemToNavigationStack(isNavigatingBack);
        }
    }

    /// <summary>
    ///     Returns true when a selection update holds no items and should not be displayed.
    /// </summary>
    private bool ShouldNotUseSelectedUpdate<T>(ICollection<T>? newCollection, object? current, IEqualityComparer<T> comparer)
    {
        // Only empty, non-null collections are rejected. The current item and the comparer are not
        // used.
        return newCollection != null && newCollection.Count < 1;
    }

    private Object? _displayedItem;

    /// <summary>
    ///     True while there are items to navigate backwards to.
    /// </summary>
    private bool _backNavigationButtonEnabled;

    /// <summary>
    ///     True while there are items to navigate forwards to.
    /// </summary>
    private bool _forwardNavigationButtonEnabled;

    private ScrollBarVisibility _scrollBarVisibility = ScrollBarVisibility.Auto;

    /// <summary>
    ///     Pushes items when user navigates back.
    /// </summary>
    private Stack<object?> _backNavigationStack;

    /// <summary>
    ///     Pushes items when user navigates forward.
    /// </summary>
    private Stack<object?> _forwardNavigationStack;

    /// <summary>
    ///     ToolTip stating the last misc properties control displayed is backward navigation startPage.
    /// </summary>
    private string _backNavigationToolTip;

    /// <summary>
    ///     ToolTip stating the next misc properties control displayed is forward navigation startPage.
    /// </summary>
    private string _forwardNavigationToolTip;

    public static RoutedCommand MoveForwardRouterCommand { get; } = new RoutedCommand("MoveForwardRouterCommand", typeof(PropertiesPaneViewModel));

    public static RoutedCommand MoveBackwardRouterCommand { get; } = new RoutedCommand("MoveBackwardRouterCommand", typeof(PropertiesPaneViewModel));

    private readonly bool _doNotAllowNavigationButtonConfiguration;

    private readonly IdentifiableComparer<int> _identityComparer = new();
    private readonly Canvas _emptyCanvas;

    private readonly IEventAggregator _eventAggregator;
    private readonly IWinformsPropertyPaneBaseViewModel _winformsPropertyPaneBaseViewModel;
    private bool _individualExpansion;
    private bool _multipleExpansion = true;
}
