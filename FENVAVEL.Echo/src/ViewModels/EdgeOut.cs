/*
 * View models for a diagnostics output record and the thumbnail composites it lists, built in the
 * same style as the other view models. Backing fields sit behind properties set through
 * UpdateProperty, with CopyFrom, CopyTo and Equals working against the data models.
 * DiagnosticsOutputViewModel exposes one bool, IsConnected, as a bit of Flags, and its Flags
 * setter raises that bool's notification when the bit flips. The thumbnail list is handled element
 * by element. When both sides have the same count, existing objects are updated in place;
 * otherwise a new array replaces the list. ThumbnailCompositeViewModel supplies the copy and
 * compare for each element.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Extensions;
using FENVAVEL.Echo.DataModels;
using System.Linq;
using ReactiveUI;
using Port = System.UInt16;
using Colorspace = FENVAVEL.Echo.DataModels.Colorspace;

namespace FENVAVEL.Echo.ViewModels
{
    public class DiagnosticsOutputViewModel : ViewModelBase
    {
        protected DiagnosticsOutputFlagsViewModel _flags;
        protected VideoModeViewModel _vVideoMode;
        protected ushort _vWidth;
        protected ushort _vHeight;
        protected BitDepthViewModel _vDepth;
        protected float _vExactFrameRate;
        protected ColorspaceViewModel _vColorspace;
        protected ChromaViewModel _vChroma;
        /// <summary>
        /// CopyFrom stores a new array here when the counts differ. Otherwise it updates the
        /// existing elements in place, which raises no notification for this property itself.
        /// </summary>
        protected IList<ThumbnailCompositeViewModel> _thumbnailComposites;
        /// <summary>
        /// Port aliases UInt16, so this field matches the ushort KPort property.
        /// </summary>
        protected Port _kPort;

        public DiagnosticsOutputViewModel() { }
        public DiagnosticsOutputViewModel(DiagnosticsOutput model) => CopyFrom(model);

        public virtual DiagnosticsOutputFlagsViewModel Flags
        {
            get => _flags;
            // Raises Flags on any change, then raises IsConnected only when that bit differs
            // between the old and new values.
            set
            {
                if (_flags != value)
                {
                    var previous = _flags;
                    _flags = value;
                    this.RaisePropertyChanged();
                    if (previous.HasFlag(DiagnosticsOutputFlagsViewModel.IsConnected) != value.HasFlag(DiagnosticsOutputFlagsViewModel.IsConnected)) this.RaisePropertyChanged(nameof(IsConnected));
                }
            }
        }
        public virtual VideoModeViewModel VVideoMode
        {
            get => _vVideoMode;
            set => this.UpdateProperty(ref _vVideoMode, value);
        }
        public virtual ushort VWidth
        {
            get => _vWidth;
            set => this.UpdateProperty(ref _vWidth, value);
        }
        public virtual ushort VHeight
        {
            get => _vHeight;
            set => this.UpdateProperty(ref _vHeight, value);
        }
        public virtual BitDepthViewModel VDepth
        {
            get => _vDepth;
            set => this.UpdateProperty(ref _vDepth, value);
        }
        public virtual float VExactFrameRate
        {
            get => _vExactFrameRate;
            set => this.UpdateProperty(ref _vExactFrameRate, value);
        }
        public virtual ColorspaceViewModel VColorspace
        {
            get => _vColorspace;
            set => this.UpdateProperty(ref _vColorspace, value);
        }
        public virtual ChromaViewModel VChroma
        {
            get => _vChroma;
            set => this.UpdateProperty(ref _vChroma, value);
        }
        public virtual IList<ThumbnailCompositeViewModel> ThumbnailComposites
        {
            get => _thumbnailComposites;
            set => this.UpdateProperty(ref _thumbnailComposites, value);
        }
        public virtual ushort KPort
        {
            get => _kPort;
            set => this.UpdateProperty(ref _kPort, value);
        }

        /// <summary>
        /// Reading tests the IsConnected bit; writing goes through the Flags setter, so the
        /// notification above fires.
        /// </summary>
        public virtual bool IsConnected
        {
            get => Flags.HasFlag(DiagnosticsOutputFlagsViewModel.IsConnected);
            set => Flags = Flags.SetFlag(DiagnosticsOutputFlagsViewModel.IsConnected, value);
        }

        /// <summary>
        /// Compares fields in order and stops at the first difference. VExactFrameRate uses float
        /// inequality, so the values must match exactly, and NaN on either side counts as a
        /// difference.
        /// </summary>
        public virtual bool Equals(DiagnosticsOutput model)
        {
            if (model == null)
                return false;
            if ((DiagnosticsOutputFlags)Flags != model.Flags)
                return false;
            if ((VideoMode)VVideoMode != model.VVideoMode)
                return false;
            if (VWidth != model.VWidth)
                return false;
            if (VHeight != model.VHeight)
                return false;
            if ((BitDepth)VDepth != model.VDepth)
                return false;
            if (VExactFrameRate != model.VExactFrameRate)
                return false;
            if ((Colorspace)VColorspace != model.VColorspace)
                return false;
            if ((Chroma)VChroma != model.VChroma)
                return false;
            // Lists are equal when both are null, or when they have the same count and each pair
            // matches; two null elements match. A null list on either side with a non-null list on
            // the other gives unequal counts.
            if (ThumbnailComposites?.Count != model.ThumbnailComposites?.Count || Enumerable.Range(0, ThumbnailComposites?.Count ?? 0).Any(i => !(ThumbnailComposites[i]?.Equals(model.ThumbnailComposites[i]) ?? model.ThumbnailComposites[i] == null)))
                return false;
            if (KPort != model.KPort)
                return false;
            return true;
        }
        public virtual void CopyFrom(DiagnosticsOutput model)
        {
            if (model == null)
                return;
            Flags = (DiagnosticsOutputFlagsViewModel)model.Flags;
            VVideoMode = (VideoModeViewModel)model.VVideoMode;
            VWidth = model.VWidth;
            VHeight = model.VHeight;
            VDepth = (BitDepthViewModel)model.VDepth;
            VExactFrameRate = model.VExactFrameRate;
            VColorspace = (ColorspaceViewModel)model.VColorspace;
            VChroma = (ChromaViewModel)model.VChroma;
            // A null model list leaves the view-model list untouched. With equal counts, each
            // existing element view model copies from the model element at the same index, and a
            // null view-model element stays null even when the model element is not. With any
            // other count, including a null view-model list, a new array replaces the list,
            // holding a new view model per element and keeping nulls. Example: 3 view models
            // against 3 model entries are updated in place; against 4 entries they are all
            // replaced.
            if (model.ThumbnailComposites != null) 
                if (_thumbnailComposites?.Count == model.ThumbnailComposites.Count)
                    Enumerable.Range(0, _thumbnailComposites?.Count ?? 0).ForEach(i => _thumbnailComposites[i]?.CopyFrom(model.ThumbnailComposites[i]));
                else ThumbnailComposites = model.ThumbnailComposites.Select(x => (x == null) ? null : new ThumbnailCompositeViewModel(x)).ToArray();
            KPort = model.KPort;
        }
        public virtual void CopyTo(DiagnosticsOutput model)
        {
            if (model == null)
                return;
            model.Flags = (DiagnosticsOutputFlags)Flags;
            model.VVideoMode = (VideoMode)VVideoMode;
            model.VWidth = VWidth;
            model.VHeight = VHeight;
            model.VDepth = (BitDepth)VDepth;
            model.VExactFrameRate = VExactFrameRate;
            model.VColorspace = (Colorspace)VColorspace;
            model.VChroma = (Chroma)VChroma;
            // Works the same way toward the model: a null view-model list leaves
            // model.ThumbnailComposites as it is. With equal counts, each non-null view-model
            // element copies into the model element at the same index, and a null model element
            // stays null because CopyTo returns on null. Otherwise the model gets a new array of
            // new ThumbnailComposite objects, each filled by CopyTo, with nulls kept.
            if (_thumbnailComposites != null)
                if (_thumbnailComposites.Count == model.ThumbnailComposites?.Count)
                    Enumerable.Range(0, _thumbnailComposites.Count).ForEach(i => _thumbnailComposites[i]?.CopyTo(model.ThumbnailComposites[i]));
                else model.ThumbnailComposites = _thumbnailComposites.Select(x => { if (x == null) return null; ThumbnailComposite _ = new ThumbnailComposite(); x.CopyTo(_); return _; }).ToArray();
            model.KPort = KPort;
        }
    }

    /// <summary>
    /// Six plain fields of one thumbnail entry, copied and compared field by field.
    /// </summary>
    public class ThumbnailCompositeViewModel : ViewModelBase
    {
        protected byte _tnId;
        protected bool _visible;
        protected ushort _left;
        protected ushort _top;
        protected ushort _width;
        protected ushort _height;

        public ThumbnailCompositeViewModel() { }
        /// <summary>
        /// DiagnosticsOutputViewModel.CopyFrom uses this constructor to wrap each non-null model
        /// element when it rebuilds its list.
        /// </summary>
        public ThumbnailCompositeViewModel(ThumbnailComposite model) => CopyFrom(model);

        public virtual byte TnId
        {
            get => _tnId;
            set => this.UpdateProperty(ref _tnId, value);
        }
        public virtual bool Visible
        {
            get => _visible;
            set => this.UpdateProperty(ref _visible, value);
        }
        public virtual ushort Left
        {
            get => _left;
            set => this.UpdateProperty(ref _left, value);
        }
        public virtual ushort Top
        {
            get => _top;
            set => this.UpdateProperty(ref _top, value);
        }
        public virtual ushort Width
        {
            get => _width;
            set => this.UpdateProperty(ref _width, value);
        }
        public virtual ushort Height
        {
            get => _height;
            set => this.UpdateProperty(ref _height, value);
        }

        /// <summary>
        /// DiagnosticsOutputViewModel.Equals calls this for each list element; it stops at the
        /// first field that differs.
        /// </summary>
        public virtual bool Equals(ThumbnailComposite model)
        {
            if (model == null)
                return false;
            if (TnId != model.TnId)
                return false;
            if (Visible != model.Visible)
                return false;
            if (Left != model.Left)
                return false;
            if (Top != model.Top)
                return false;
            if (Width != model.Width)
                return false;
            if (Height != model.Height)
                return false;
            return true;
        }
        public virtual void CopyFrom(ThumbnailComposite model)
        {
            if (model == null)
                return;
            TnId = model.TnId;
            Visible = model.Visible;
            Left = model.Left;
            Top = model.Top;
            Width = model.Width;
            Height = model.Height;
        }
        public virtual void CopyTo(ThumbnailComposite model)
        {
            if (model == null)
                return;
            model.TnId = TnId;
            model.Visible = Visible;
            model.Left = Left;
            model.Top = Top;
            model.Width = Width;
            model.Height = Height;
        }
    }
}
