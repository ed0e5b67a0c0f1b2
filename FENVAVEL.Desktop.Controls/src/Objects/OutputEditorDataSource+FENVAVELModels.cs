/*
 * Keeps the editor's output, pixel-space and canvas objects in step with incoming model lists,
 * matching items by identity to remove stale ones, update shared ones in place and create new
 * ones. Each output gets a clip rectangle: the union of the pixel spaces that overlap its frame
 * canvas, trimmed to that canvas, or the canvas itself when nothing usable is left. Outputs are
 * then paired by their stereo link, and the visible subset is rebuilt from size, mode and link.
 * The collection-changed handlers give every added item the current offset and scale.
 */
using FENVAVEL.Desktop.Contracts;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Data.Configuration;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace FENVAVEL.Desktop.Controls.Objects
{
    // FENVAVEL.Desktop.Data (NamedRectangleModel) is built into this assembly and would capture Data.OutputMode
    using Data = FENVAVEL.Data;

    public partial class OutputEditorDataSource
    {
        /// <summary>
        /// New items get the data source's current offset and scale so they line up with items
        /// already shown; items added later through LocationOffset or Scale are pushed the same
        /// way.
        /// </summary>
        private void PixelSpaces_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for Remove and Reset notifications, so only additions are handled.
            if (e.NewItems != null)
                foreach (SimulationPixelSpace pixelSpace in e.NewItems)
                {
                    pixelSpace.LocationOffset = LocationOffset;
                    pixelSpace.Scale = Scale;
                }
        }

        private void Outputs_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (EditorOutput output in e.NewItems)
                {
                    output.LocationOffset = LocationOffset;
                    output.Scale = Scale;
                }
        }

        private void Canvases_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (EditorCanvas canvas in e.NewItems)
                {
                    canvas.LocationOffset = LocationOffset;
                    canvas.Scale = Scale;
                }
        }

        #region This

        /// <summary>
        /// Order matters: removals run first, then updates and additions, and only then the link
        /// and visibility pass, which needs the final set of outputs.
        /// </summary>
        private void UpdateOutputs(IEnumerable<IOutputModel> outputDataItems)
        {
            // Both sides are snapshotted with ToList because _outputs is modified inside the loop.
            // A removed output is detached from this owner and from its stereo partner, and it is
            // dropped from the visible list.
            foreach (EditorOutput output in _outputs.Cast<EditorOutput>().ToList().Except(outputDataItems, _identityComparer).ToList())
            {
                _outputs.Remove(output);
                output.DataSourceOwner = null;
                output.LinkedOutput = null;
                _visibleOutputs.Remove(output);
            }
            // Intersect yields the incoming models, not the editor objects, so the matching
            // EditorOutput is looked up by Id on the next line.
            foreach (IOutputModel updatedOutput in outputDataItems.Intersect(_outputs.Cast<EditorOutput>().ToList(), _identityComparer))
            {
                EditorOutput outputToUpdate = _outputs.Cast<EditorOutput>().ToList().FirstOrDefault(x => x.Id.Equals(updatedOutput.Id))!;
                outputToUpdate.CopyFrom(updatedOutput);
                UpdatePixelSpaceClipBounds(outputToUpdate);
            }
            // The clip bounds are set before Add, and Add raises the collection-changed handler,
            // which applies offset and scale.
            foreach (IOutputModel outputDataToAdd in outputDataItems.Except(_outputs.Cast<EditorOutput>().ToList(), _identityComparer).ToList())
            {
                EditorOutput output = new(outputDataToAdd, this);
                UpdatePixelSpaceClipBounds(output);
                _outputs.Add(output);
            }
            UpdateOutputsLinksAndVisibility(outputDataItems); //also checked each time because a resolution change can alter visibility
        }
        private void UpdateOutputsLinksAndVisibility(IEnumerable<IOutputModel> outputDataItems)
        {
            // Ids of outputs already paired in this pass, so each pair is handled once and an
            // already claimed output cannot be linked a second time.
            List<int> linked = new();
            IEnumerable<EditorOutput> outputs = _outputs.Cast<EditorOutput>();
            foreach (EditorOutput output in _outputs.Cast<EditorOutput>().ToList())
            {
                // This output was paired as the partner of an earlier one, which already set its
                // link and visibility.
                if (linked.Contains(output.Id))
                    continue;
                IOutputModel outputData = outputDataItems.FirstOrDefault(x => x.Id == output.Id)!;
                // A StereoLinkedOutputId of -1 or less means no link. For example, if output 3
                // names 5, output 3 links to 5, 5 links back to 3, both Ids are recorded, and 5 is
                // skipped when the loop reaches it.
                if (outputData != null && outputData.StereoLinkedOutputId > -1)
                    output.LinkedOutput = outputs.FirstOrDefault(x => x.Id == outputData.StereoLinkedOutputId && !linked.Contains(x.Id));
                else
                    output.LinkedOutput = null;
                if (output.LinkedOutput != null)
                {
                    // The back link makes the pair symmetric even if the partner's own model does
                    // not name this output.
                    output.LinkedOutput.LinkedOutput = output;
                    linked.Add(output.Id);
                    linked.Add(output.LinkedOutput.Id);
                    // Visibility is evaluated after linking because a DualStaggered output's
                    // visibility depends on whether it has a partner.
                    UpdateVisibility(output.LinkedOutput);
                }
                UpdateVisibility(output);
            }
        }

        #region Visiblity etc

        /// <summary>
        /// Adds or removes the output from the visible list only when its state changes, so an
        /// output is never listed twice.
        /// </summary>
        private void UpdateVisibility(EditorOutput output)
        {
            bool isVisible = _visibleOutputs.Contains(output);
            bool shouldBeVisible = IsVisibleOnCanvas(output);
            if (!isVisible && shouldBeVisible)
                _visibleOutputs.Add(output);
            else if (isVisible && !shouldBeVisible)
            {
                // A hidden output is deselected so that no selection remains on something no
                // longer shown.
                output.IsSelected = false;
                _visibleOutputs.Remove(output);
            }
        }

        #region PixelSpaceClipBounding 

        /// <summary>
        /// If no canvas has the output's FrameId, the clip bounds are left as they were.
        /// </summary>
        private void UpdatePixelSpaceClipBounds(IVisualizedRectangle output)
        {
            IVisualizedRectangle outputFrame = _canvases.FirstOrDefault(x => ((EditorCanvas)x).Id == ((EditorOutput)output).FrameId)!;
            if (outputFrame is EditorCanvas canvas)
            {
                // Only pixel spaces that intersect the frame canvas contribute.
                List<Rect> clipBounds = _pixelSpaces.Where(x => canvas.Bounds.IntersectsWith(x.Bounds)).Select(x => x.Bounds).ToList();
                Rect newBounds = Rect.Empty;
                if (clipBounds.Count > 0)
                {
                    // Folds the bounds with Rect.Union, so the result is the smallest rectangle
                    // covering every contributing pixel space.
                    newBounds = clipBounds.Count > 1 ? clipBounds.GetRange(1, clipBounds.Count - 1).Aggregate(clipBounds.First(), (total, next) => Rect.Union(total, next)) : clipBounds.First();
                }
                // For example, a canvas at (0,0,100,100) and a union at (-20,10,50,200): the width
                // drops to 30 and X moves to 0, then the height is capped at 100+0-10=90, giving
                // (0,10,30,90).
                if (newBounds != Rect.Empty) //clip to canvas bounds in case a pixelspace is out of bounds
                {
                    if (newBounds.X < canvas.Bounds.X)
                    {
                        newBounds.Width -= (canvas.Bounds.X - newBounds.X);
                        newBounds.X = Math.Max(newBounds.X, canvas.Bounds.X);
                    }
                    if (newBounds.Y < canvas.Bounds.Y)
                    {
                        newBounds.Height -= (canvas.Bounds.Y - newBounds.Y);
                        newBounds.Y = Math.Max(newBounds.Y, canvas.Bounds.Y);
                    }
                    newBounds.Width = Math.Min(newBounds.Width, canvas.Bounds.Width + canvas.Bounds.X - newBounds.X);
                    newBounds.Height = Math.Min(newBounds.Height, canvas.Bounds.Height + canvas.Bounds.Y - newBounds.Y);
                }
                // Rect.Empty has negative-infinite width, so "no pixel spaces" lands in the else
                // branch, as does a union that lies wholly outside the canvas after trimming.
                if (newBounds.Width > 0 && newBounds.Height > 0)
                {
                    output.PixelSpaceClipBounds = new Rect(newBounds.X, newBounds.Y, newBounds.Width, newBounds.Height);
                }
                else
                {
                    UpdateToDefaultClipBounds(output);
                }
            }
        }

        /// <summary>
        /// Falls back to the output's frame canvas bounds, or to CanvasBounds when no canvas
        /// matches.
        /// </summary>
        private void UpdateToDefaultClipBounds(IVisualizedRectangle output)
        {
            Rect defaultBounds = _canvases.Cast<EditorCanvas>().FirstOrDefault(x => x.Id == ((EditorOutput)output).FrameId)?.Bounds ?? CanvasBounds;
            output.PixelSpaceClipBounds = defaultBounds;
        }

        #endregion PixelSpaceClipBounding 

        #endregion Visibility etc

        /// <summary>
        /// The add, update and remove lists are built with ToList before anything changes, because
        /// the lazy set operations read _pixelSpaces, which the loops modify.
        /// </summary>
        private void UpdatePixelSpaces(IEnumerable<IPixelSpaceSetupModel> pixelSpaceDataItems)
        {
            IEnumerable<SimulationPixelSpace> pixelSpaces = _pixelSpaces.Cast<SimulationPixelSpace>();
            // Except returns items of its first sequence, typed by the comparer's common
            // interface, hence the Cast back.
            List<IPixelSpaceSetupModel> pixelSpacesToAdd = pixelSpaceDataItems.Except(pixelSpaces, _identityComparer).Cast<IPixelSpaceSetupModel>().ToList();
            List<SimulationPixelSpace> pixelSpacesToUpdate = pixelSpaces.Intersect(pixelSpaceDataItems, _identityComparer).Cast<SimulationPixelSpace>().ToList();
            List<SimulationPixelSpace> pixelSpacesToRemove = pixelSpaces.Except(pixelSpaceDataItems, _identityComparer).Cast<SimulationPixelSpace>().ToList();
            foreach (SimulationPixelSpace pixelSpaceDataToUpdate in pixelSpacesToUpdate)
            {
                IPixelSpaceSetupModel newValues = pixelSpaceDataItems.FirstOrDefault(x => x.Id == pixelSpaceDataToUpdate.Id)!;
                if (newValues != null)
                    pixelSpaceDataToUpdate.CopyFrom(newValues);
            }
            foreach (IPixelSpaceSetupModel pixelSpaceDataToAdd in pixelSpacesToAdd)
            {
                _pixelSpaces.Add(new SimulationPixelSpace(pixelSpaceDataToAdd, this));
            }
            // Removed pixel spaces are detached from this owner.
            foreach (SimulationPixelSpace pixelSpace in pixelSpacesToRemove)
            {
                _pixelSpaces.Remove(pixelSpace);
                pixelSpace.DataSourceOwner = null;
            }
            // Clip bounds depend on the pixel spaces, so every output is re-clipped after the
            // change.
            foreach (IVisualizedRectangle output in _outputs)
                UpdatePixelSpaceClipBounds(output);
        }

        private void UpdateFrames(IEnumerable<IFrameModel>? frameModels)
        {
            // The helper pairs old canvases and new frame models by identity. The three callbacks
            // below remove, update and add canvases, in that order.
            UpdateListInPlaceArgs<IIdentifiable<int>> args = UpdateListInPlaceArgs.Create(_canvases.Cast<EditorCanvas>(), frameModels, _identityComparer);
            UpdateListInPlaceHelper.RemoveItemsNotInNewList(args,
                (itemToRemove, items) =>
                {
                    EditorCanvas canvas = _canvases.Cast<EditorCanvas>().FirstOrDefault(c => c.Id == itemToRemove.Id);
                    if (canvas != null)
                        _canvases.Remove(canvas);
                } );
            UpdateListInPlaceHelper.UpdateOldItemsIfInBothLists(args,
                (updatedItem, items) =>
                {
                    if (_canvases.Cast<EditorCanvas>().FirstOrDefault(p => p.Id == updatedItem.Id) is EditorCanvas canvasToUpdate
                        && updatedItem is IFrameModel updatedCanvas)
                        canvasToUpdate.CopyFrom(updatedCanvas);
                });

            // A new canvas picks up the current offset and scale through the collection-changed
            // handler.
            UpdateListInPlaceHelper.AddItemsNotInOldList(args, 
                (itemToAdd, items) =>
                {
                    if (itemToAdd is IFrameModel frameModel)
                        _canvases.Add(new EditorCanvas(frameModel));
                });

            // Clip bounds also depend on the canvas bounds, so every output is re-clipped after
            // frames change.
            foreach (IVisualizedRectangle output in _outputs)
                UpdatePixelSpaceClipBounds(output);
        }
        #endregion This

        #region Visibility

        /// <summary>
        /// An output is shown only if it has a positive width and height and a mode that draws on
        /// the canvas. A DualStaggered output is shown only while it has no linked partner.
        /// </summary>
        private bool IsVisibleOnCanvas(EditorOutput output)
            => output.Bounds.Width > 0
            && output.Bounds.Height > 0
            && (output.Mode is Data.OutputMode.Bonded or Data.OutputMode.Dual or Data.OutputMode.Overlay or Data.OutputMode.OverlayStaggered
            || (output.Mode == Data.OutputMode.DualStaggered && output.LinkedOutput == null));
        #endregion Visibility
    }
}
