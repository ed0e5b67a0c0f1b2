using FENVAVEL.Desktop.Controls.Behaviors;
using FENVAVEL.Desktop.Modules.Configuration.ViewModels;
using FENVAVEL.Extensions;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.DragDrop;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Modules.Configuration.Views
{
    /// <summary>
    /// Interaction logic for TiledOutputView.xaml
    /// </summary>
    public partial class TiledOutputView : UserControl
    {
        #region constructors

        public TiledOutputView()
        {
            // Each drop runs asynchronously, so a second drop can begin before the previous
            // SetTiles finishes.
            DropTargetCommand = new DelegateCommand<DragCommandParameter>(async (args) => await ExecuteDropTargetCommand(args), CanExecuteDropTargetCommand);
            DragEnterCommand = new DelegateCommand<DragCommandParameter>(ExecuteDragEnterCommand);
            DragLeaveCommand = new DelegateCommand<DragCommandParameter>(ExecuteDragLeaveCommand);

            // The commands are created before InitializeComponent so that XAML bindings to them
            // never see null.
            InitializeComponent();
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// Handles drop events
        /// </summary>
        public ICommand DropTargetCommand { get; }

        /// <summary>
        /// Handles drag enter event
        /// </summary>
        public ICommand DragEnterCommand { get; }

        /// <summary>
        /// Handles drag leave event
        /// </summary>
        public ICommand DragLeaveCommand { get; }

        #endregion properties

        #region event handlers

        /// <summary>
        /// This command executes when the mouse enters the drop target.
        /// </summary>
        /// <param name="args"></param>
        private void ExecuteDragEnterCommand(DragCommandParameter args)
        {
            // Entering with a payload that is not a SourceInfo, or over an unsupported target,
            // refuses the drop instead of highlighting.
            if (CanExecuteDropTargetCommand(args) && DataContext is TiledOutputViewModel tileOutput)
            {
                // A single tile highlights itself, while a quad highlights all of its tiles; over
                // the whole output nothing is highlighted.
                var vms = GetTiles(args);
                if (vms.Any())
                    tileOutput.Highlight(vms);
                else
                    tileOutput.ClearHighlights();
            }
            else
                args.Effects = DragDropEffects.None;
        }

        /// <summary>
        /// This command executes when the mouse leaves the drop target.
        /// </summary>
        /// <param name="args"></param>
        private void ExecuteDragLeaveCommand(DragCommandParameter args)
        {
            // Highlights are cleared on every leave, whatever the payload, so no stale highlight
            // survives a cancelled drag.
            if (DataContext is TiledOutputViewModel tileOutput)
                tileOutput.ClearHighlights();
        }

        /// <summary>
        /// This command determines whether the drop target can recieve a specific drag event.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private bool CanExecuteDropTargetCommand(DragCommandParameter args)
        {
            // A drop is accepted only when the data holds a SourceInfo and the target is the whole
            // output, a quad or a single tile.
            if (DragDropPayloadManager.GetDataPresent(args.Data, typeof(SourceInfo))
                && (args.TargetDataContext is TiledOutputViewModel || args.TargetDataContext is QuadTileViewModel || args.TargetDataContext is TileViewModel))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This command erxecutes when the drop target recieves a drop event.
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        private async Task ExecuteDropTargetCommand(DragCommandParameter args)
        {
            if (DataContext is TiledOutputViewModel tileOutput)
            {
                // Highlights are cleared before the awaits, so they are gone even when the drop is
                // refused or SetTiles fails.
                tileOutput.ClearHighlights();
                // Permission is checked against the view model before any tiles change; a refused
                // drop leaves the tiles as they were.
                if (DragDropPayloadManager.GetDataFromObject(args.Data, typeof(SourceInfo)) is SourceInfo source
                    && await tileOutput.IsSourceDropAllowd(source, args.TargetDataContext))
                {
                    await tileOutput.SetTiles(source, args.TargetDataContext);
                }
            }
        }

        #endregion event handlers

        #region methods

        /// <summary>
        /// Returns an empty sequence, never null, so callers can call Any without a null check.
        /// </summary>
        private IEnumerable<TileViewModel> GetTiles(DragCommandParameter args)
        {
            if (args.TargetDataContext is TileViewModel tile)
                return tile.ToEnumerable();
            else if (args.TargetDataContext is QuadTileViewModel quad)
                return quad.Tiles;
            return Enumerable.Empty<TileViewModel>();
        }

        #endregion methods
    }
}
