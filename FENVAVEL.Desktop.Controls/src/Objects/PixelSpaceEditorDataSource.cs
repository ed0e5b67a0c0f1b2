/*
 * Keeps three observable lists of editor rectangles (outputs, pixel spaces and canvases built from
 * frame models) in step with incoming model collections, and pushes one shared location offset and
 * scale onto every item. CopyFrom reconciles each list by Id in a fixed order: stale items are
 * removed, matching items are refreshed with CopyFrom, and unknown models become new rectangles.
 * The CollectionChanged handlers stamp the current offset and scale onto every added item, so late
 * arrivals match existing ones. Pixel spaces live in two lists: every one is visible, but only
 * those with Id above -1 join Rectangles. CanvasBounds is recomputed only by UpdateCanvasBounds.
 */
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects {
    // FENVAVEL.Desktop.Data (NamedRectangleModel) is built into this assembly and would capture Data.OutputMode
    using Data = FENVAVEL.Data;

    public class PixelSpaceEditorDataSource : Prism.Mvvm.BindableBase, IVisualEditorDataSource {
        /// <summary>
        /// Passed to every Except and Intersect call, so whether a rectangle and a data model count
        /// as the same item is decided by this comparer rather than by reference.
        /// </summary>
        readonly IdentifiableComparer<int> _identityComparer = new IdentifiableComparer<int>();
        readonly ObservableCollection<IVisualizedRectangle> _pixelSpaces;
        Vector _locationOffset;
        readonly ObservableCollection<IVisualizedRectangle> _outputs;
        int _viWidth;
        int _viHeight;
        readonly ObservableCollection<IVisualizedRectangle> _canvases;
        Rect _canvasBounds;
        /// <summary>
        /// Holds every pixel space added through Add, including those with Id of -1 or below that
        /// are kept out of _pixelSpaces.
        /// </summary>
        readonly ObservableCollection<IVisualizedRectangle> _visiblePixelSpaces;
        private double scale = 1;

        public PixelSpaceEditorDataSource(IEnumerable<IPixelSpaceSetupModel> pixelSpaceDataItems, IEnumerable<FENVAVEL.Desktop.Contracts.Data.IOutputModel> outputDataItems, IEnumerable<IFrameModel> frameModels, int viWidth, int viHeight) {
            _outputs = new ObservableCollection<IVisualizedRectangle>();
            _outputs.CollectionChanged += Outputs_CollectionChanged;
            _viWidth = viWidth;
            _viHeight = viHeight;
            _pixelSpaces = new ObservableCollection<IVisualizedRectangle>();
            _pixelSpaces.CollectionChanged += PixelSpaces_CollectionChanged;
            _visiblePixelSpaces = new ObservableCollection<IVisualizedRectangle>();
            _canvases = new ObservableCollection<IVisualizedRectangle>();
            _canvases.CollectionChanged += Canvases_CollectionChanged;

            CopyFrom(outputDataItems, pixelSpaceDataItems, frameModels);
        }

        public ObservableCollection<IVisualizedRectangle> Rectangles => _pixelSpaces;

        /// <summary>
        /// The setter does not compare with the old value and raises a notification only for
        /// SimulatedCanvasBoundsWithOffset, not for LocationOffset itself.
        /// </summary>
        public Vector LocationOffset {
            get => _locationOffset;
            set {
                _locationOffset = value;
                // The typed foreach casts each element, so these lists must hold only
                // SimulationPixelSpace and EditorOutput items.
                foreach (SimulationPixelSpace r in _pixelSpaces) {
                    r.LocationOffset = _locationOffset;
                }
                foreach (EditorOutput o in _outputs) {
                    o.LocationOffset = _locationOffset;
                }
                foreach (var r in _canvases) {
                    r.LocationOffset = _locationOffset;
                }
                RaisePropertyChanged("SimulatedCanvasBoundsWithOffset");
            }
        }

        /// <summary>
        /// Unions the unscaled Bounds of the pixel spaces in Rectangles only; with no pixel spaces
        /// the result stays Rect.Empty.
        /// </summary>
        public Rect PixelSpaceBounds {
            get {
                Rect bounds = Rect.Empty;
                foreach (var r in _pixelSpaces) {
                    bounds.Union(r.Bounds);
                }
                return bounds;
            }
        }
        public ObservableCollection<IVisualizedRectangle> BackgroundRectangles => _outputs;

        public double Scale {
            get => scale;
            set {
                // SetProperty returns false when the value is unchanged, so repeated assignments
                // neither touch the items nor raise the derived notifications.
                if (SetProperty(ref scale, value)) {
                    foreach (EditorOutput o in _outputs) {
                        o.Scale = value;
                    }
                    foreach (var r in _pixelSpaces) {
                        r.Scale = value;
                    }
                    foreach (var r in _canvases) {
                        r.Scale = value;
                    }
                    RaisePropertyChanged("SimulatedPixelSpaceBounds");
                    RaisePropertyChanged("SimulatedCanvasBounds");
                    RaisePropertyChanged("SimulatedCanvasBoundsWithOffset");
                }
            }
        }
        public Rect SimulatedPixelSpaceBounds {
            get {
                Rect bounds = Rect.Empty;
                foreach (var r in _pixelSpaces) {
                    bounds.Union(r.SimulatedBounds);
                }
                return bounds;
            }
        }

        public ObservableCollection<IVisualizedRectangle> Canvases => _canvases;
        public Rect CanvasBounds {
            get => _canvasBounds;
            set => SetProperty(ref _canvasBounds, value);
        }

        /// <summary>
        /// Rect is a struct, so the lambda must return the unioned copy for it to carry into the
        /// next step; with no canvases the result is Rect.Empty.
        /// </summary>
        Rect AggregateCanvasBounds() {
            return _canvases.Aggregate(Rect.Empty, (seed, c) => {
                seed.Union(c.Bounds);
                return seed;
            });
        }

        public Rect SimulatedCanvasBounds {
            get {
                // Only the size is kept, so the rectangle starts at the origin: CanvasBounds
                // (100,50,200,100) with Scale 0.5 gives (0,0,100,50).
                Rect b = new Rect(CanvasBounds.Size);
                b.Scale(Scale, Scale);
                return b;
            }
        }

        public Rect SimulatedCanvasBoundsWithOffset {
            get {
                Rect b = new Rect(CanvasBounds.Size);
                // Rect.Offset throws on an empty rectangle, hence the check. The offset is applied
                // before scaling, so it is scaled too: size 200x100, offset (10,20), Scale 2 gives
                // (20,40,400,200).
                if (!b.IsEmpty)
                    b.Offset(LocationOffset);
                b.Scale(Scale, Scale);
                return b;
            }
        }

        public ObservableCollection<IVisualizedRectangle> VisibleRectangles => _visiblePixelSpaces;

        /// <summary>
        /// Runs outputs, then pixel spaces, then frames; clip bounds come from the current
        /// CanvasBounds, which this method does not recompute. The constructor passes isLoading as
        /// false, so initial pixel spaces start selected.
        /// </summary>
        public void CopyFrom(IEnumerable<FENVAVEL.Desktop.Contracts.Data.IOutputModel> outputDataItems, IEnumerable<IPixelSpaceSetupModel> pixelspaceDataItems, IEnumerable<IFrameModel> frameModels, bool isLoading = false) {
            // Outputs failing the filter are absent from the list handed on, so UpdateOutputs also
            // removes any existing rectangle for them.
            UpdateOutputs(outputDataItems.Where(o => IsVisibleOnCanvas(o)));
            UpdatePixelSpaces(pixelspaceDataItems, isLoading);
            UpdateFrames(frameModels);
        }

        /// <summary>
        /// CanvasBounds is the union of the canvas rectangles' Bounds, not derived from width and
        /// height, so call this after frames change; only pixel spaces get the new clip, outputs
        /// keep theirs until the next CopyFrom.
        /// </summary>
        public void UpdateCanvasBounds(int width, int height) {
            _viWidth = width;
            _viHeight = height;
            CanvasBounds = AggregateCanvasBounds();
            foreach(var r in _pixelSpaces) {
                r.PixelSpaceClipBounds = CanvasBounds;
            }
            RaisePropertyChanged("SimulatedCanvasBounds");
            RaisePropertyChanged("SimulatedCanvasBoundsWithOffset");
        }

        public void SelectAll() {
            foreach (var r in _pixelSpaces) r.IsSelected = true;
        }

        /// <summary>
        /// Removals are ignored; only added items receive the current offset and scale.
        /// </summary>
        void PixelSpaces_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (e.NewItems != null) {
                foreach (var o in e.NewItems) {
                    var ee = (SimulationPixelSpace)o;
                    ee.LocationOffset = LocationOffset;
                    ee.Scale = Scale;
                }
            }
        }

        void Outputs_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (e.NewItems != null) {
                foreach (var o in e.NewItems) {
                    var ee = (EditorOutput)o;
                    ee.LocationOffset = LocationOffset;
                    ee.Scale = Scale;
                }
            }
        }

        void Canvases_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            if (e.NewItems != null) {
                foreach (var o in e.NewItems) {
                    var ee = (EditorCanvas)o;
                    ee.LocationOffset = LocationOffset;
                    ee.Scale = Scale;
                }
            }
        }

        /// <summary>
        /// An inactive output is never shown; an active one is shown unless its Mode is one of the
        /// four single-eye stereo modes.
        /// </summary>
        bool IsVisibleOnCanvas(FENVAVEL.Desktop.Contracts.Data.IOutputModel output) {
            return output.IsActive 
                && (!(output.Mode != Data.OutputMode.StereoLeftEye
                && output.Mode != Data.OutputMode.StereoLeftEyeInverted
                && output.Mode != Data.OutputMode.StereoRightEye
                && output.Mode != Data.OutputMode.StereoRightEyeInverted)
                // Stereo eye is visible if it is not mapped to an output
                || (output.Mode == Data.OutputMode.StereoEyesLinked && output.StereoLinkedOutputId < 0));
        }

        void UpdateOutputs(IEnumerable<FENVAVEL.Desktop.Contracts.Data.IOutputModel> outputDataItems) {
            // Remove output rectangles not in data source
            var outputsToRemove = _outputs.Cast<EditorOutput>().ToList().Except(outputDataItems, _identityComparer).Cast<EditorOutput>().ToList();
            foreach (var i in outputsToRemove) {
                _outputs.Remove(i);
                i.DataSourceOwner = null;
            }

            // Update rectangles both in data source and rectangle list
            var outputsToUpdate = outputDataItems.Intersect(_outputs.Cast<EditorOutput>().ToList(), _identityComparer).Cast<FENVAVEL.Desktop.Contracts.Data.IOutputModel>().ToList();
            foreach (var updatedOutput in outputsToUpdate) {
                var existingOutput = _outputs.Cast<EditorOutput>().FirstOrDefault(x => x.Id == updatedOutput.Id);
                existingOutput.CopyFrom(updatedOutput);
                existingOutput.PixelSpaceClipBounds = CanvasBounds;
            }

            // Add new output rectangles
            var outputsItemsToAdd = outputDataItems.Cast<FENVAVEL.Desktop.Contracts.Data.IOutputModel>().Except(_outputs.Cast<EditorOutput>().ToList(), _identityComparer).Cast<FENVAVEL.Desktop.Contracts.Data.IOutputModel>().ToList();
            foreach (var i in outputsItemsToAdd) {
                // The new rectangle gets its clip before being added; Outputs_CollectionChanged
                // then applies offset and scale.
                var output = new EditorOutput(i, null);
                var pixelSpace = _pixelSpaces.FirstOrDefault();
                output.PixelSpaceClipBounds = CanvasBounds;

                _outputs.Add(output);
            }
        }

        void UpdatePixelSpaces(IEnumerable<IPixelSpaceSetupModel> pixelSpaceDataItems, bool isLoading) {
            // This query is deferred, so all three sets below are materialized with ToList before
            // any item is added or removed; otherwise later enumerations would see a changed
            // _pixelSpaces.
            var pixelSpaces = _pixelSpaces.Cast<SimulationPixelSpace>().Where(p => p.Id > -1);
            var pixelSpacesToRemove = pixelSpaces.Except(pixelSpaceDataItems, _identityComparer).Cast<SimulationPixelSpace>().ToList();
            // Intersect keeps elements of pixelSpaces, so the cast to SimulationPixelSpace holds.
            var pixelSpacesToUpdate = pixelSpaces.Intersect(pixelSpaceDataItems, _identityComparer).Cast<SimulationPixelSpace>().ToList();
            var pixelSpacesToAdd = pixelSpaceDataItems.Except(pixelSpaces, _identityComparer).Cast<IPixelSpaceSetupModel>().ToList();

            foreach (var pixelSpaceDataToUpdate in pixelSpacesToUpdate) {
                var pixelSpaceDataItem = pixelSpaceDataItems.FirstOrDefault(x => x.Id == pixelSpaceDataToUpdate.Id);
                if (pixelSpaceDataItem is not null) {
                    // A right-eye item is dropped before CopyFrom when the model is no longer
                    // stereoscopic; afterwards any right-eye item not yet visible is added.
                    if (!pixelSpaceDataItem.Stereoscopic && pixelSpaceDataToUpdate.RightEyePixelSpace is not null)
                        Remove(pixelSpaceDataToUpdate.RightEyePixelSpace);
                    pixelSpaceDataToUpdate.CopyFrom(pixelSpaceDataItem);
                    if (pixelSpaceDataToUpdate.RightEyePixelSpace is not null && !_visiblePixelSpaces.Contains(pixelSpaceDataToUpdate.RightEyePixelSpace))
                        Add(pixelSpaceDataToUpdate.RightEyePixelSpace);
                }
                // The clip is refreshed even when no matching model is found.
                pixelSpaceDataToUpdate.PixelSpaceClipBounds = CanvasBounds;
            }

            foreach (var pixelSpaceDataItem in pixelSpacesToAdd) {
                var pixelSpace = new SimulationPixelSpace(pixelSpaceDataItem, this);
                pixelSpace.PixelSpaceClipBounds = CanvasBounds;
                // Items added during loading start unselected; later additions start selected.
                pixelSpace.IsSelected = (!isLoading);

                Add(pixelSpace);
                if (pixelSpace.RightEyePixelSpace is not null)
                    Add(pixelSpace.RightEyePixelSpace);
            }

            foreach (var pixelSpaceDataSource in pixelSpacesToRemove) {
                // Removing a pixel space also removes its right-eye item; Remove ignores null.
                Remove(pixelSpaceDataSource);
                Remove(pixelSpaceDataSource.RightEyePixelSpace);
            }

            // The collection instance does not change, so this notification only prompts bindings
            // to re-read it.
            RaisePropertyChanged("VisibleRectangles");
        }

        /// <summary>
        /// Items with Id of -1 or below stay out of _pixelSpaces, so PixelSpaces_CollectionChanged
        /// never sets their offset or scale.
        /// </summary>
        void Add(SimulationPixelSpace ps) {
            _visiblePixelSpaces.Add(ps);
            if (ps.Id > -1)
                _pixelSpaces.Add(ps);
        }

        void Remove(SimulationPixelSpace ps) {
            if (ps is null) return;
            // The owner link is cleared before removal; removing an item absent from a collection
            // leaves it unchanged.
            ps.DataSourceOwner = null;
            _visiblePixelSpaces.Remove(ps);
            _pixelSpaces.Remove(ps);
        }

        void UpdateFrames(IEnumerable<IFrameModel> frameModels) {
            // Each callback looks the canvas up again by Id; new canvases get offset and scale
            // from Canvases_CollectionChanged, but CanvasBounds stays as it was.
            var listsForUpdate = UpdateListInPlaceArgs.Create(_canvases.Cast<EditorCanvas>(), frameModels, _identityComparer);

            // Remove
            UpdateListInPlaceHelper.RemoveItemsNotInNewList(listsForUpdate, (itemToRemove, items) => {
                EditorCanvas existingItemToRemove = _canvases.Cast<EditorCanvas>().FirstOrDefault(c => c.Id == itemToRemove.Id);
                if (existingItemToRemove is not null)
                    _canvases.Remove(existingItemToRemove);
            });

            // Update
            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(listsForUpdate, (updatedItem, items) => {
                EditorCanvas existingItem = _canvases.Cast<EditorCanvas>().FirstOrDefault(p => p.Id == updatedItem.Id);
                // The type test skips items that are not IFrameModel instead of throwing.
                if (existingItem is not null && updatedItem is IFrameModel newModel) {
                    existingItem.CopyFrom(newModel);
                }
            });

            // Add
            UpdateListInPlaceHelper.AddItemsNotInOldList(listsForUpdate, (itemToAdd, items) => {
                if (itemToAdd is IFrameModel newModel)
                    _canvases.Add(new EditorCanvas(newModel));
            });
        }
    }
}
