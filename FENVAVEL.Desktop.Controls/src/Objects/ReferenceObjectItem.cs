/*
 * Bindable entry for a list of reference objects, with name, id, enabled and divider flags.
 * GetReferenceType sorts an id into layer, all-pixel-spaces or single pixel space by comparing it
 * with two fixed Guids.
 */
using FENVAVEL.Desktop.Contracts.Services.VideoProcessing;
using Prism.Mvvm;
using System;

namespace FENVAVEL.Desktop.Controls.Objects {
    public class ReferenceObjectItem: BindableBase {
        private string _name;
        private Guid _id;
        private bool _isEnabled = false;
        private bool _isDivider;

        public string Name { get => _name; set => SetProperty(ref _name, value); }
        public Guid Id { get => _id; set => SetProperty(ref _id, value); }
        public bool IsEnabled { get => _isEnabled; set => SetProperty(ref _isEnabled, value); }
        public bool IsDivider { get => _isDivider; set => SetProperty(ref _isDivider, value); }

        public static readonly Guid LayerID = new Guid("1C0C0541-A566-481E-8B3E-2C7EC23EEA80");
        public static readonly Guid AllPixelSpacesID = new Guid("53E51131-E8FC-4359-81E4-8F0DCDA786EE");

        /// <summary>
        /// Any id other than the two fixed ones, Guid.Empty included, maps to PixelSpace, so None
        /// is never returned.
        /// </summary>
        public static ReferenceObjectType GetReferenceType(Guid id) {
            ReferenceObjectType r = ReferenceObjectType.None;
            if (id == LayerID) r = ReferenceObjectType.Layer;
            else if (id == AllPixelSpacesID) r = ReferenceObjectType.AllPixelSpaces;
            else r = ReferenceObjectType.PixelSpace;
            return r;
        }
    }
}
