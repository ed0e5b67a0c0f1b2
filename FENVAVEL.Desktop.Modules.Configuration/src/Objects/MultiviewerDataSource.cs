/*
 * Keeps a collection of editor rectangles in step with a list of multiviewer view models. CopyFrom
 * compares the incoming models with the held views by id. The CollectionChanged handler gives each
 * added view the current offset and scale. Later changes to offset and scale are pushed to every
 * held view by the setters, and SimulatedCanvasBounds is derived from the canvas size and the
 * scale.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Controls.Objects
{
    /// <summary>
    /// Mirrors one multiviewer's views as editor rectangles, matched by id, on a canvas of the
    /// multiviewer's width by height. It pushes the shared offset and scale onto every view.
    /// </summary>
    public class MultiviewerDataSource : BindableBase, IVisualEditorDataSource, IIdentifiable<int>
    {
        /// <summary>
        /// Rectangles and VisibleRectangles both return this same instance, so a change seen
        /// through one is seen through the other.
        /// </summary>
        private readonly ObservableCollection<IVisualizedRectangle> _views = new ObservableCollection<IVisualizedRectangle>();
        private readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();
        private Vector _locationOffset;
        private double _scale = 1;
        private Rect _canvasBounds;

        public MultiviewerDataSource(int id, IEnumerable<IMultiviewerViewDataModel> views, int width, int height)
        {
            Id = id;
            // Hooked before the first fill so the first views get the starting offset and scale.
            _views.CollectionChanged += Views_CollectionChanged;
            // _views is still empty here, so this first call only sets the canvas and adds views.
            CopyFrom(views, width, height);
        }

        public int Id { get; set; }

        public ObservableCollection<IVisualizedRectangle> Rectangles => _views;

        public ObservableCollection<IVisualizedRectangle> VisibleRectangles => _views;

        public ObservableCollection<IVisualizedRectangle> BackgroundRectangles { get; } = new ObservableCollection<IVisualizedRectangle>();

        public Vector LocationOffset
        {
            get => _locationOffset;
            set
            {
                // Unlike Scale, this setter raises no change notification and pushes the value to
                // every view even when it is unchanged.
                _locationOffset = value;
                foreach (var view in _views)
                    view.LocationOffset = value;
            }
        }

        public double Scale
        {
            get => _scale;
            set
            {
                // SetProperty returns false for an equal value, so setting the same scale pushes
                // nothing to the views and raises nothing.
                if (SetProperty(ref _scale, value))
                {
                    foreach (var view in _views)
                        view.Scale = value;
                    RaisePropertyChanged(nameof(SimulatedCanvasBounds));
                }
            }
        }

        public Rect PixelSpaceBounds => Rect.Empty;

        public Rect SimulatedPixelSpaceBounds => Rect.Empty;

        /// <summary>
        /// The multiviewer's output raster, at origin zero.
        /// </summary>
        public Rect CanvasBounds
        {
            get => _canvasBounds;
            private set
            {
                if (SetProperty(ref _canvasBounds, value))
                    RaisePropertyChanged(nameof(SimulatedCanvasBounds));
            }
        }

        public Rect SimulatedCanvasBounds
        {
            get
            {
                // Only the size is kept, so the result always sits at the origin; with a 1920 by
                // 1080 canvas and a scale of 0.5 this yields the rectangle 0, 0, 960, 540.
                var bounds = new Rect(CanvasBounds.Size);
                bounds.Scale(Scale, Scale);
                return bounds;
            }
        }

        /// <summary>
        /// Remove, update, then add views matched by id; the canvas takes the new width and height.
        /// </summary>
        public void CopyFrom(IEnumerable<IMultiviewerViewDataModel> views, int width, int height)
        {
            CanvasBounds = new Rect(0, 0, width, height);
            // Cast needs every held rectangle to be a SimulationMultiviewerView. With held ids 1
            // and 2 and incoming ids 2 and 3, view 1 is removed, view 2 copies its model in place,
            // and a new view is made for 3.
            var args = UpdateListInPlaceArgs.Create<IIdentifiable<int>>(_views.Cast<SimulationMultiviewerView>(), views, _identityComparer);

            UpdateListInPlaceHelper.RemoveItemsNotInNewList(args, (itemToRemove, items) =>
            {
                // The helper hands back an item rather than the held view, so the view is found
                // again by id; when ids are duplicated, only the first match is removed.
                var view = _views.Cast<SimulationMultiviewerView>().FirstOrDefault(v => v.Id == itemToRemove.Id);
                if (view != null)
                    _views.Remove(view);
            });

            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(args, (updatedItem, items) =>
            {
                var view = _views.Cast<SimulationMultiviewerView>().FirstOrDefault(v => v.Id == updatedItem.Id);
                // A view is refreshed only when the item passed in is a view data model; otherwise
                // the view keeps its old values.
                if (view != null && updatedItem is IMultiviewerViewDataModel model)
                    view.CopyFrom(model);
            });

            UpdateListInPlaceHelper.AddItemsNotInOldList(args, (itemToAdd, items) =>
            {
                // Adding raises CollectionChanged, which gives the new view the current offset and
                // scale.
                if (itemToAdd is IMultiviewerViewDataModel model)
                    _views.Add(new SimulationMultiviewerView(model));
            });
        }

        public void SelectAll()
        {
            foreach (var view in _views)
                view.IsSelected = true;
        }

        private void Views_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (IVisualizedRectangle view in e.NewItems)
                {
                    view.LocationOffset = LocationOffset;
                    view.Scale = Scale;
                }
            }
        }
    }
}
