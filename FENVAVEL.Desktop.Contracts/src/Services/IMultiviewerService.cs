/*
 * Declares the multiviewer editing contract. Three observables publish multiviewer, preset and
 * available-view collections. Task-returning methods add, update, remove, align, stack, swap and
 * size views, set the background color and manage presets. Most edits name their target by
 * multiviewer id or model plus a collection of view ids, so bulk operations pass ids rather than
 * view objects.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Drawing;
using Calrevel.Controls;

namespace FENVAVEL.Desktop.Contracts.Services
{
    public interface IMultiviewerService : IDesktopService, IControlPropertyInfoProvider, IControl
    {
        IObservable<IEnumerable<IMultiviewerModel>> MultiviewersUpdated { get; }

        IObservable<IEnumerable<IMultiviewerModel>> MultiviewerPresetsUpdated { get; }

        IObservable<IEnumerable<IMultiviewerViewDataModel>> AvailableMultiviewerViewsUpdated { get; }

        Task AddViewToMultiviewer(IMultiviewerModel targetMultiviewer, IMultiviewerViewDataModel droppedOutputView);

        Task UpdateViews(int multiviewerId, IEnumerable<IMultiviewerViewDataModel> updatedViews);

        Task UpdateView(int multiviewerId, IMultiviewerViewDataModel updatedMultiviewerView);

        Task RemoveViews(IMultiviewerModel targetMultiviewer, IEnumerable<int> viewsToRemove);

        Task SetBackgroundColorOnMultiviewer(IMultiviewerModel targetMultiviewer);

        #region Move/Size

        // Move
        Task AlignLeft(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign);
        /// <summary>
        /// Each Align method takes the same three arguments: the rectangle to align against, the
        /// multiviewer id and the ids of the views to move.
        /// </summary>
        Task AlignTop(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign);
        Task AlignRight(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign);
        Task AlignBottom(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign);
        Task AlignVerticalCenter(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign);
        Task AlignHorizontalCenter(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign);
        Task AlignCenter(Rect rectToAlignTo, int multiviewerId, IEnumerable<int> viewsToAlign);

        // Stack
        Task StackGrid(int multiviewerId, IEnumerable<int> viewsToAlign, LayoutOptions layoutOptions);
        /// <summary>
        /// Unlike StackGrid, the vertical and horizontal stacks take no LayoutOptions.
        /// </summary>
        Task StackVertical(int multiviewerId, IEnumerable<int> viewsToAlign);
        Task StackHorizontal(int multiviewerId, IEnumerable<int> viewsToAlign);

        // Swap
        Task SwapWindows(int multiviewerId, int viewId1, int viewId2);

        // Size
        Task SizeToDisplayWidth(Rect displayBounds, int multiviewerId, IEnumerable<int> views);
        /// <summary>
        /// The SizeToDisplay methods take a Rect of display bounds, while MakeSameWidth and
        /// MakeSameHeight take a plain int to match.
        /// </summary>
        Task SizeToDisplayHeight(Rect displayBounds, int multiviewerId, IEnumerable<int> views);
        Task MakeSameWidth(int widthToMatch, int multiviewerId, IEnumerable<int> views);
        Task MakeSameHeight(int heightToMatch, int multiviewerId, IEnumerable<int> views);
        Task AdjustHorizontalSpacing(int referenceX, int spacingAmount, int multiviewerId, IEnumerable<int> views);
        Task AdjustVerticalSpacing(int referenceY, int spacingAmount, int multiviewerId, IEnumerable<int> views);

        #endregion Move/Size

        Task AddPreset(int multiviewerId, string newPresetName);
        Task DeletePreset(int multiviewerId);
        Task UpdatePreset(int multiviewerId, string updatedPresetName);
        Task LoadPreset(int targetMultiviewerId, int presetId);
        /// <summary>
        /// This overload differs from the one above only in taking an int preset id instead of a
        /// string name, so the type of the second argument picks which overload is called.
        /// </summary>
        Task UpdatePreset(int targetMultiviewerId, int targetPresetId);
        Task LoadOpMon(int targetMultiviewerId);
        Task LoadSourceMon(int targetMultiviewerId);
        /// <summary>
        /// This is the only synchronous method here; it derives an int from the given view list.
        /// </summary>
        int GetUniqueId(IList<IMultiviewerViewDataModel> multiviewerViews);
    }
}
