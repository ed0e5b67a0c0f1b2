using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.BasicPresets
{
    /// <summary>
    /// BasicPreset class
    /// </summary>
    [Serializable()]
    public class BasicPreset : FENVAVEL.IIdentifiable<Int32>, FENVAVEL.ICloneable<BasicPreset>
    {

        #region Private Members

        private List<BasicPresetElement> _elements = new List<BasicPresetElement>();

        #endregion Private Members

        #region Constructor
        /// <summary>
        /// Constructor learns a preset from a system manager
        /// </summary>
        /// <param name="sys"></param>
        public BasicPreset(Calrevel.SystemManager.SystemMgr sys)
        {
            // Only the elements are set here. Id keeps its initial -1 and Name stays null.
            LearnPreset(sys);
        }

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public BasicPreset()
            : this(string.Empty, -1)
        {


        }

        /// <summary>
        /// String basic preset constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="id"></param>
        public BasicPreset(string name, Int32 id)
        {
            Name = name;
            Id = id;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="src"></param>
        public BasicPreset(BasicPreset src)
        {
            CopyFrom(src);
        }
        #endregion Constructor

        #region IIdentifiable Members

        /// <summary>
        /// Identifiable Ids
        /// </summary>
        public Int32 Id { get; set; } = -1;

        /// <summary>
        /// Elements of the preset
        /// </summary>
        public List<BasicPresetElement> Elements
        {
            get { return _elements; }
        }
        #endregion FENVAVEL.IIdentifiable<Int32>  Members

        #region FENVAVEL.ICloneable<PresetBasic> Members

        /// <summary>
        /// Clone preset
        /// </summary>
        /// <returns></returns>
        public BasicPreset Clone()
        {
            return new BasicPreset(this);
        }

        /// <summary>
        /// Copy from preset
        /// </summary>
        /// <param name="other"></param>
        public void CopyFrom(BasicPreset other)
        {
            Id = other.Id;
            Name = other.Name;
            // Elements are appended, not cloned, so the copy shares the same element objects as
            // the source. Calling this on a preset that already has elements adds to them.
            foreach (BasicPresetElement elem in other.Elements)
                _elements.Add(elem);
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Cut to the preset.
        /// </summary>
        public void ApplyPreset(Calrevel.SystemManager.SystemMgr sys)
        {
            //-- Validate
            if (sys == null) return;

            //-- Apply each preset
            foreach (BasicPresetElement elem in _elements)
            {
                //-- Skip unassigned ids.
                Common.LayerBase layer = sys.HAL.Layers[elem.LayerID];
                // Elements whose layer or pixel space cannot be found are skipped, leaving that
                // layer untouched.
                if (layer == null)
                    continue;

                //-- Skip if pixel space not found.
                Common.PixelSpace pixelSpace = sys.PixelSpaces[elem.PixelSpaceID];
                if (pixelSpace == null)
                    continue;

                //-- Reset layer and apply pixel space
                layer.ClearTransparencyHandlers();
                // The layer is hidden while its pixel space and key frame are replaced, then takes
                // the stored visibility.
                layer.IsVisible = false;
                layer.ApplyPixelSpace(pixelSpace);
                layer.ApplyKeyFrame(elem.KeyFrame);
                layer.IsVisible = elem.IsVisible;
            }
        }

        /// <summary>
        /// Apply this preset with a mix of the passed duration
        /// </summary>
        public void ApplyPreset(Calrevel.SystemManager.SystemMgr sys, int dur)
        {
            // Zero means an instant cut. Any other duration mixes with a full mask, so every layer
            // is included.
            if (dur == 0)
                ApplyPreset(sys);
            else
                ApplyPreset(sys, dur, UInt64.MaxValue);
        }


        /// <summary>
        /// Apply this preset with a mix of the passed duration - uses the mask to 
        /// determine which layers to include.
        /// </summary>
        public void ApplyPreset(Calrevel.SystemManager.SystemMgr sys, int dur, UInt64 mask)
        {
            // A zero duration falls back to the instant cut, which applies every element whatever
            // the mask.
            if (dur == 0)
            {
                ApplyPreset(sys);
                return;
            }

            //-- Apply each preset
            foreach (BasicPresetElement elem in _elements)
            {
                //-- Skip unassigned ids.
                Common.LayerBase layer = sys.HAL.Layers[elem.LayerID];
                // The mask is tested against the live layer's LayerID. UInt64.MaxValue skips the
                // bit test, so every layer is included. For example, a mask of 0b101 keeps only
                // layers 0 and 2.
                if ((layer == null) || ((mask < UInt64.MaxValue) && ((mask & ((UInt64)1 << layer.LayerID)) == 0)))
                    continue;

                //-- Reset layer.
                layer.ClearTransparencyHandlers();

                //-- Get Pixelspace
                Common.PixelSpace pixelSpace = sys.GetPixelSpace(elem.PixelSpaceID);
                // A changed pixel space hides the layer and snaps it to the stored key frame.
                // IsVisible is then false, so an element marked visible always takes the mix-on
                // branch below.
                if (layer.PixelSpace != pixelSpace)
                {
                    layer.IsVisible = false;
                    layer.ApplyPixelSpace(pixelSpace);
                    layer.ApplyKeyFrame(elem.KeyFrame);
                }

                //-- Off: visible is false
                if (!elem.IsVisible)
                {
                    // A layer that is already hidden is left as it is. Only a visible one is mixed
                    // off.
                    if (layer.IsVisible)
                        layer.MixOff(dur);
                    continue;
                }

                //-- On, Case 1 (Move to preset), Case 2 (Mix up), and Case 3 (Mix down).
                if (layer.IsVisible)
                {
                    // An already visible layer moves over the same duration. Its transparency is
                    // only mixed when it differs from the stored value.
                    layer.MorphToKeyFrame(elem.KeyFrame, dur);
                    if (layer.Transparency != elem.KeyFrame.Transparency)
                        layer.MixTo(dur, elem.KeyFrame.Transparency);
                }
                else
                {
                    // A hidden layer with transparency below 255 morphs into place. Otherwise it
                    // jumps straight to the key frame before mixing on.
                    if (layer.Transparency < 255)
                        layer.MorphToKeyFrame(elem.KeyFrame, dur);
                    else
                        layer.ApplyKeyFrame(elem.KeyFrame);

                    layer.MixOn(dur);
                }

            }
        }


        /// <summary>
        /// Learn this preset from a system manager
        /// </summary>
        /// <param name="sys"></param>
        public void LearnPreset(Calrevel.SystemManager.SystemMgr sys)
        {
            // 0xFFFFFFFF sets bits 0 to 31, so only layers 0 through 31 are candidates.
            LearnPreset(sys, 0xFFFFFFFFUL);
        }

        /// <summary>
        /// Learn this preset from a system manager using the layer mask supplied.
        /// </summary>
        /// <param name="sys"></param>
        public void LearnPreset(Calrevel.SystemManager.SystemMgr sys, UInt64 mask)
        {
            //-- Clear out all elements
            _elements.Clear();

            //-- Pull in each layer and add to the Basic Preset.
            Int32 numLayers = sys.HAL.Layers.Count;
            for (Int32 i = 0; i < numLayers; ++i)
            {
                if ((mask & ((UInt64)1 << i)) == 0)
                    continue;

                Common.LayerBase layer = sys.HAL.Layers[i];
                if (layer == null)
                    continue;

                // Layers with no pixel space, or showing a preview pixel space, are not recorded.
                if ((layer.PixelSpace == null) || (layer.PixelSpace.IsPreview))
                    continue;

                _elements.Add(new BasicPresetElement(layer));
            }
        }

        /// <summary>
        /// Naming
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Override equality.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            //-- Compare types
            BasicPreset preset = obj as BasicPreset;
            // Equal presets need the same Id, Name and elements in the same order, each compared
            // with BasicPresetElement.Equals.
            if (preset == null)
                return false;

            //-- Id must be equal
            if (Id != preset.Id)
                return false;

            //-- Name
            if (Name != preset.Name)
                return false;

            //-- Element counts
            if (_elements.Count != preset._elements.Count)
                return false;

            //-- Check layers
            if (!_elements.SequenceEqual(preset._elements))
                return false;

            //-- Same
            return true;
        }

        /// <summary>
        /// Reference-based hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Public Methods

        #region Public members

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        #endregion Public Members

    }

    /// <summary>
    /// Basic Preset Element for uses with BasicPreset.
    /// </summary>
    [Serializable()]
    public class BasicPresetElement : ICloneable
    {
        #region Public Members

        /// <summary>
        /// LayerID
        /// </summary>
        public Int32 LayerID
        {
            get { return layerID; }
            set { layerID = value; }
        }

        /// <summary>
        /// KeyFrame
        /// </summary>
        public Common.KeyFrame KeyFrame
        {
            get
            {
                return keyFrame;
            }
            set
            {
                // A null assignment is ignored. A non-null value is copied into the existing key
                // frame, so the held reference never changes.
                if (value != null)
                    keyFrame.CopyFrom(value);

            }
        }

        /// <summary>
        /// Is this layer normally visible?
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return isVisible;
            }
            set
            {
                isVisible = value;
            }
        }

        /// <summary>
        /// Pixel Space Id to use
        /// </summary>
        public Int32 PixelSpaceID
        {
            get { return pixelSpaceID; }
            set { pixelSpaceID = value; }
        }

        #endregion Public Members

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public BasicPresetElement()
        {
            // The key frame is created here so the KeyFrame setter always has an instance to copy
            // into.
            keyFrame = new Common.KeyFrame();
        }

        /// <summary>
        /// Constructor builds from a layer base.
        /// </summary>
        /// <param name="layer"></param>
        public BasicPresetElement(Common.LayerBase layer)
        {
            // The key frame is cloned so later changes to the live layer do not alter the preset.
            keyFrame = layer.KeyFrame.Clone();
            isVisible = layer.IsVisible;
            layerID = layer.LayerID;
            // A layer without a pixel space is recorded with pixel space id 0.
            pixelSpaceID = layer.PixelSpace != null ? layer.PixelSpace.Id : 0;
        }

        /// <summary>
        /// Constructor has all the parameters of the Basic Preset Element.
        /// </summary>
        /// <param name="layerID"></param>
        /// <param name="isVisible"></param>
        /// <param name="keyFrame"></param>
        /// <param name="pixelSpaceID"></param>
        public BasicPresetElement(Int32 layerID, bool isVisible, Common.KeyFrame keyFrame, Int32 pixelSpaceID)
        {
            // The caller's key frame is cloned, so the caller can change it afterwards without
            // affecting this element.
            this.keyFrame = keyFrame.Clone();
            this.isVisible = isVisible;
            this.layerID = layerID;
            this.pixelSpaceID = pixelSpaceID;
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="element"></param>
        public BasicPresetElement(BasicPresetElement element)
        {
            // The copy gets its own key frame, unlike BasicPreset.CopyFrom, which shares elements.
            keyFrame = element.keyFrame.Clone();
            layerID = element.LayerID;
            isVisible = element.IsVisible;
            pixelSpaceID = element.PixelSpaceID;
        }
        #endregion Constructors

        #region ICloneable Members

        /// <summary>
        /// Clone the Basic Preset Element
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return new BasicPresetElement(this);
        }



        #endregion

        #region Overrides

        /// <summary>
        /// Override equality.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            //-- Compare types
            BasicPresetElement elem = obj as BasicPresetElement;
            if (elem == null)
                return false;

            //-- Visible
            if (isVisible != elem.isVisible)
                return false;

            //-- KeyFrame
            if (!keyFrame.Equals(elem.keyFrame))
                return false;

            //-- Layer id
            if (layerID != elem.layerID)
                return false;

            //-- Pixel Space Id 
            if (pixelSpaceID != elem.pixelSpaceID)
                return false;


            //-- Same
            return true;
        }

        /// <summary>
        /// Reference-based hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Overrides

        #region Private Members
        private Common.KeyFrame keyFrame;
        private Boolean isVisible;
        private Int32 layerID;
        private Int32 pixelSpaceID;
        #endregion Private Members
    }


}
