/*
 * Holds the editable settings for one blend edge as a bindable model: edge location, calculation
 * type, enable flags, curve controls, blend size and a black-level ramp. Every setter goes through
 * Prism's SetProperty, which stores the value and raises change notification only when the value
 * differs. The curve-control and ramp-round setters then refresh their matching slider view model.
 * The default constructor wires seven slider view models to those properties, while the copy
 * constructor and Copy fill a new instance through CopyFrom. Ramp End and Width keep each other
 * consistent with Start through their setters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Controls.ViewModels;
using Prism.Mvvm;

namespace FENVAVEL.Desktop.Data
{
    public class BlendEdgeModel : BindableBase, IBlendEdgeModel
    {
        #region Members

        /// <summary>
        /// Built once per instance from every value of the enum and turned into a list, so a
        /// binding can enumerate it repeatedly without reading the enum again.
        /// </summary>
        private IEnumerable<BlendCalculationType> _availableBlendCalculationTypes = Enum.GetValues(typeof(BlendCalculationType)).Cast<BlendCalculationType>().ToList();

        private BlendEdgeLocation _edgeLocation;
        private BlendCalculationType _blendCalculationType;
        private bool _isBlendEnabled;
        private float _bezierControl1;
        private float _bezierControl2;
        private float _gammaControl1;
        private float _velocityControl1;
        private float _velocityControl2;
        private int _blendSize;
        private bool _isBlackLevelEnabled;
        private int _blackLevelRampStart;
        private int _blackLevelRampEnd;
        private int _blackLevelRampWidth;
        private float _blackLevelRampRound1;
        private float _blackLevelRampRound2;

        #endregion

        #region Constructors
        /// <summary>
        /// Each slider gets a getter that reads its property and a setter that ignores a null
        /// slider value, so an empty slider never writes into the model; each property setter in
        /// turn refreshes its slider when the value really changes.
        /// </summary>
        public BlendEdgeModel()
        {
            BlendVelocity1SliderViewModel = new FENVAVELSliderViewModel(() => VelocityControl1,
                value => { if (value.HasValue) VelocityControl1 = value.Value; }, false)
                { SmallChange = 0.01, Minimum = 0.00, Maximum = 1.00 };
            BlendVelocity2SliderViewModel = new FENVAVELSliderViewModel(() => VelocityControl2,
                value => { if (value.HasValue) VelocityControl2 = value.Value; }, false)
                { SmallChange = 0.01, Minimum = 0.00, Maximum = 1.00 };
            BlendBezier1SliderViewModel = new FENVAVELSliderViewModel(() => BezierControl1,
                value => { if (value.HasValue) BezierControl1 = value.Value; }, false)
                { SmallChange = 0.01, Minimum = 0.00, Maximum = 1.00 };
            BlendBezier2SliderViewModel = new FENVAVELSliderViewModel(() => BezierControl2,
                value => { if (value.HasValue) BezierControl2 = value.Value; }, false)
                { SmallChange = 0.01, Minimum = 0.00, Maximum = 1.00 };
            // Gamma is the one slider not ranged 0 to 1: it runs from 0.30 to 4.00 in steps of
            // 0.01.
            BlendGammaSliderViewModel = new FENVAVELSliderViewModel(() => GammaControl1,
                value => { if (value.HasValue) GammaControl1 = value.Value; }, false)
                { SmallChange = 0.01, Minimum = 0.30f, Maximum = 4.00 };
            BlackLevelRampRound1SliderViewModel = new FENVAVELSliderViewModel(() => BlackLevelRampRound1,
                value => { if (value.HasValue) BlackLevelRampRound1 = value.Value; },
                false)
                { SmallChange = 0.01, Minimum = 0.00, Maximum = 1.00 };
            BlackLevelRampRound2SliderViewModel = new FENVAVELSliderViewModel(() => BlackLevelRampRound2,
                value => { if (value.HasValue) BlackLevelRampRound2 = value.Value; },
                false)
                { SmallChange = 0.01, Minimum = 0.00, Maximum = 1.00 };
        }

        /// <summary>
        /// Builds no slider view models, so all seven slider properties stay null in a model made
        /// this way; the null-conditional refresh calls in the setters let CopyFrom run here
        /// without throwing.
        /// </summary>
        public BlendEdgeModel(IBlendEdgeModel otherModel) => CopyFrom(otherModel);

        #endregion
        
        #region IBlendEdgeModel
        public BlendEdgeLocation EdgeLocation
        {
            get => _edgeLocation;
            set => SetProperty(ref _edgeLocation, value);
        }

        public BlendCalculationType BlendCalculationType
        {
            get => _blendCalculationType;
            set => SetProperty(ref _blendCalculationType, value);
        }

        public bool IsBlendEnabled
        {
            get => _isBlendEnabled;
            set => SetProperty(ref _isBlendEnabled, value);
        }

        /// <summary>
        /// The refresh runs only when SetProperty reports a change, so writing 0.5 over 0.5 raises
        /// nothing and leaves the slider alone; the other curve controls and both ramp rounds
        /// follow the same pattern.
        /// </summary>
        public float BezierControl1 
        {
            get => _bezierControl1;
            set { if (SetProperty(ref _bezierControl1, value)) BlendBezier1SliderViewModel?.RefreshProperties(); }
        }

        public float BezierControl2
        {
            get => _bezierControl2;
            set { if (SetProperty(ref _bezierControl2, value)) BlendBezier2SliderViewModel?.RefreshProperties(); }
        }

        public float GammaControl1
        {
            get => _gammaControl1;
            set { if (SetProperty(ref _gammaControl1, value)) BlendGammaSliderViewModel?.RefreshProperties(); }
        }

        public float VelocityControl1 
        {
            get => _velocityControl1;
            set { if (SetProperty(ref _velocityControl1, value)) BlendVelocity1SliderViewModel?.RefreshProperties(); }
        }

        public float VelocityControl2
        {
            get => _velocityControl2;
            set { if (SetProperty(ref _velocityControl2, value)) BlendVelocity2SliderViewModel?.RefreshProperties(); }
        }

        public int BlendSize
        {
            get => _blendSize;
            set => SetProperty(ref _blendSize, value);
        }

        public bool IsBlackLevelEnabled
        {
            get => _isBlackLevelEnabled;
            set => SetProperty(ref _isBlackLevelEnabled, value);
        }

        /// <summary>
        /// Setting Start alone moves neither End nor Width; Width changes only through End, a
        /// direct write, or the recomputation in CopyFrom.
        /// </summary>
        public int BlackLevelRampStart
        {
            get => _blackLevelRampStart;
            set => SetProperty(ref _blackLevelRampStart, value);
        }

        public int BlackLevelRampEnd 
        {
            get => _blackLevelRampEnd;
            set
            {
                // End and Width update each other, and the recursion stops once a write finds its
                // value already stored: with Start 10, setting End to 30 sets Width to 20, whose
                // setter sets End to 10 + 20 = 30, unchanged, so SetProperty returns false.
                if (SetProperty(ref _blackLevelRampEnd, value))
                    BlackLevelRampWidth = BlackLevelRampEnd - BlackLevelRampStart;
            }
        }

        public int BlackLevelRampWidth
        {
            get => _blackLevelRampWidth;
            set
            {
                // The mirror case: with Start 10, setting Width to 5 sets End to 15, whose setter
                // computes Width 15 - 10 = 5, already stored, and stops.
                if (SetProperty(ref _blackLevelRampWidth, value))
                    BlackLevelRampEnd = BlackLevelRampStart + BlackLevelRampWidth;
            }
        }

        public float BlackLevelRampRound1
        {
            get => _blackLevelRampRound1;
            set
            {
                if (SetProperty(ref _blackLevelRampRound1, value))
                    BlackLevelRampRound1SliderViewModel?.RefreshProperties();
            }
        }

        public float BlackLevelRampRound2
        {
            get => _blackLevelRampRound2;
            set
            {
                if (SetProperty(ref _blackLevelRampRound2, value))
                    BlackLevelRampRound2SliderViewModel?.RefreshProperties();
            }
        }

        public IEnumerable<BlendCalculationType> AvailableBlendCalculationTypes => _availableBlendCalculationTypes;

        public FENVAVELSliderViewModel BlendVelocity1SliderViewModel { get; private set; }
        public FENVAVELSliderViewModel BlendVelocity2SliderViewModel { get; private set; }
        public FENVAVELSliderViewModel BlendBezier1SliderViewModel { get; private set; }
        public FENVAVELSliderViewModel BlendBezier2SliderViewModel { get; private set; }
        public FENVAVELSliderViewModel BlendGammaSliderViewModel { get; private set; }
        public FENVAVELSliderViewModel BlackLevelRampRound1SliderViewModel { get; private set; }
        public FENVAVELSliderViewModel BlackLevelRampRound2SliderViewModel { get; private set; }

        #endregion


        #region ICopyable
        /// <summary>
        /// Goes through the copy constructor, so the copy carries the settings but has no slider
        /// view models.
        /// </summary>
        public IBlendEdgeModel Copy() => new BlendEdgeModel(this);

        /// <summary>
        /// Order matters: Start is copied before End so the derived Width is computed from the new
        /// Start. Width is not copied directly; it is recomputed from the copied Start and End.
        /// </summary>
        public void CopyFrom(IBlendEdgeModel otherModel)
        {
            // A null otherModel throws on this first read, before anything is written.
            EdgeLocation = otherModel.EdgeLocation; 
            BlendCalculationType = otherModel.BlendCalculationType; 
            IsBlendEnabled = otherModel.IsBlendEnabled; 
            BezierControl1 = otherModel.BezierControl1; 
            BezierControl2 = otherModel.BezierControl2; 
            GammaControl1 = otherModel.GammaControl1; 
            VelocityControl1 = otherModel.VelocityControl1; 
            VelocityControl2 = otherModel.VelocityControl2; 
            BlendSize = otherModel.BlendSize; 
            IsBlackLevelEnabled = otherModel.IsBlackLevelEnabled; 
            BlackLevelRampStart = otherModel.BlackLevelRampStart; 
            BlackLevelRampEnd = otherModel.BlackLevelRampEnd; 
            // Needed when End stays the same but Start moves: with current Start 0, End 20 and
            // source Start 5, End 20, the End write is a no-op, so only this line brings Width to
            // 15; its setter then sets End to 5 + 15 = 20, already in place.
            BlackLevelRampWidth = BlackLevelRampEnd - BlackLevelRampStart;
            BlackLevelRampRound1 = otherModel.BlackLevelRampRound1; 
            BlackLevelRampRound2 = otherModel.BlackLevelRampRound2; 
        }

        #endregion

    }
}
