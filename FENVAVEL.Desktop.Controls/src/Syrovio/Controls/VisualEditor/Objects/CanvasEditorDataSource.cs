/*
 * Presents a list of frame models to a visual editor as a change-notifying collection of
 * EditorCanvas rectangles. CopyFrom reconciles that collection with a new model list by Id,
 * removing, updating in place and adding items. The collection-changed handler stamps the shared
 * offset and scale onto each added item. The LocationOffset and Scale setters push their values to
 * every existing item, and the canvas bounds are computed on demand from the items.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using FENVAVEL.Desktop.Controls.Objects;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Controls.Syrovio.Controls.VisualEditor.Objects
{
    public class CanvasEditorDataSource : BindableBase, IVisualEditorDataSource
    {
        #region Fields and Constructor

        /// <summary>
        /// Must hold only EditorCanvas instances, because both the change handler and
        /// UpdateCanvases cast every item to that type.
        /// </summary>
        private readonly ObservableCollection<IVisualizedRectangle> _canvases;

        private Vector _locationOffset;

        /// <summary>
        /// Passed to the update helper to match current canvases with incoming models.
        /// </summary>
        private readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CanvasEditorDataSource"/> class.
        /// </summary>
        /// <param name="canvasDataItems"></param>
        public CanvasEditorDataSource(IEnumerable<IFrameModel> canvasDataItems)
        {
            _canvases = new ObservableCollection<IVisualizedRectangle>();
            // Subscribed before the first CopyFrom so the initial items also pass through the
            // handler that applies offset and scale.
            _canvases.CollectionChanged += Canvases_CollectionChanged;
            CopyFrom(canvasDataItems);
        }

        #endregion

        #region Properties

        public ObservableCollection<IVisualizedRectangle> Rectangles => _canvases;

        /// <summary>
        /// Returns the same instance as Rectangles, so every canvas counts as visible.
        /// </summary>
        public ObservableCollection<IVisualizedRectangle> VisibleRectangles => _canvases;

        /// <inheritdoc />

        public Vector LocationOffset
        {
            get => _locationOffset;

            set
            {
                _locationOffset = value;

                // Already-held items get the new offset here; items added later get it from the
                // collection-changed handler.
                foreach (var visualizedPolygon in _canvases)
                {
                    visualizedPolygon.LocationOffset = _locationOffset;
                }

                // Only the offset-dependent bounds change, so just that property is announced.
                RaisePropertyChanged(nameof(SimulatedCanvasBoundsWithOffset));
            }
        }

        /// <summary>
        /// Not filled anywhere in this class.
        /// </summary>
        public ObservableCollection<IVisualizedRectangle> BackgroundRectangles { get; } =
            new ObservableCollection<IVisualizedRectangle>();

        /// <summary>
        /// Initialised before the constructor body runs, so canvases added by the first CopyFrom
        /// receive a scale of 1.
        /// </summary>
        private double scale = 1;

        /// <inheritdoc />
        public double Scale
        {
            get => scale;

            set
            {
                // SetProperty returns true only when the value differs, so setting the same scale
                // skips the loop over all items.
                if (SetProperty(ref scale, value))
                {
                    foreach (var visualizedPolygon in _canvases)
                        visualizedPolygon.Scale = value;
                }
            }
        }

        /// <summary>
        /// Both pixel-space bounds are always Rect.Empty here.
        /// </summary>
        public Rect PixelSpaceBounds => Rect.Empty;

        public Rect SimulatedPixelSpaceBounds => Rect.Empty;

        /// <summary>
        /// Starts from Rect.Empty, which Union ignores, so an empty list yields Rect.Empty and
        /// (0,0,100,50) with (200,0,100,50) yields (0,0,300,50).
        /// </summary>
        public Rect CanvasBounds => Rectangles.Aggregate(Rect.Empty, (total, r) => Rect.Union(total, r.Bounds));

        public Rect SimulatedCanvasBounds
        {
            get
            {
                // Keeps only the size, so the result sits at the origin: a union of (50,20,300,50)
                // at scale 2 becomes (0,0,600,100).
                var boundsCopy = new Rect(CanvasBounds.Size);
                boundsCopy.Scale(Scale, Scale);
                return boundsCopy;
            }
        }

        public Rect SimulatedCanvasBoundsWithOffset
        {
            get
            {
                var boundsCopy = new Rect(CanvasBounds.Size);

                // Rect.Offset throws on an empty Rect, so an empty canvas list is returned
                // unchanged.
                if (!boundsCopy.IsEmpty)
                {
                    // Offset is applied before scaling, so it is scaled too: size 300x50, offset
                    // (10,5) and scale 2 give (20,10,600,100).
                    boundsCopy.Offset(LocationOffset);
                    boundsCopy.Scale(Scale, Scale);
                }

                return boundsCopy;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Replaces the contents with the given models, then announces the bounds, since in-place
        /// updates raise no collection change.
        /// </summary>
        public void CopyFrom(IEnumerable<IFrameModel> canvases)
        {
            UpdateCanvases(canvases);

            RaisePropertyChanged(nameof(CanvasBounds));
            RaisePropertyChanged(nameof(SimulatedCanvasBounds));
            RaisePropertyChanged(nameof(SimulatedCanvasBoundsWithOffset));
        }
        #endregion

        #region Private Methods

        private void Canvases_CollectionChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Set the LocationOffset of the new items to be the same as the data source container.
            if (e.NewItems != null)
            {
                // Each added item is cast to EditorCanvas; any other type throws here.
                foreach (EditorCanvas item in e.NewItems)
                {
                    item.LocationOffset = LocationOffset;
                    item.Scale = Scale;
                }
            }

            // Simulated canvas bounds must be raised here because subscribing to each item's property changed event in the event
            // args doesn't work in a variety of cases.
            RaisePropertyChanged(nameof(CanvasBounds));
            RaisePropertyChanged(nameof(SimulatedCanvasBounds));
            RaisePropertyChanged(nameof(SimulatedCanvasBoundsWithOffset));
        }

        private void UpdateCanvases(IEnumerable<IFrameModel> canvases)
        {
            // Builds the old and new lists once for the three passes below, which all match items
            // by Id.
            var updateArgs = UpdateListInPlaceArgs.Create<IIdentifiable<int>>(_canvases.Cast<EditorCanvas>(),
                canvases,
                _identityComparer);

            UpdateListInPlaceHelper.RemoveItemsNotInNewList(updateArgs,
                (itemToRemove, items) =>
                {
                    // Looks the canvas up by Id in a linear scan, and skips it if it is not found.
                    var item = _canvases.Cast<EditorCanvas>().FirstOrDefault(c => c.Id == itemToRemove.Id);

                    if (item != null)
                        _canvases.Remove(item);
                });

            // Matched canvases are overwritten via CopyFrom, keeping the same instance so existing
            // bindings to it remain.
            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(updateArgs,
                (updatedItem, items) =>
                {
                    var polygon = _canvases.Cast<EditorCanvas>().FirstOrDefault(p => p.Id == updatedItem.Id);

                    if (polygon != null &&
                        updatedItem is IFrameModel point)
                        polygon.CopyFrom(point);
                });

            // Each new model is wrapped in an EditorCanvas; adding it fires the handler that sets
            // its offset and scale.
            UpdateListInPlaceHelper.AddItemsNotInOldList(updateArgs,
                (itemToAdd, items) =>
                {
                    if (itemToAdd is IFrameModel point)
                        _canvases.Add(new EditorCanvas(point));
                });
        }

        #endregion
    }
}
