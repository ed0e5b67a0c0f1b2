/*
 * Base for configuration objects that carries an Id and a Name. When built with a negative id, the
 * constructor numbers the object from a static counter picked by its exact runtime type, so each
 * listed type counts 0, 1, 2 and so on independently of the others for the whole process.
 * ResetCounters sets every counter back to zero, so numbering restarts for objects built
 * afterward.
 */
namespace FENVAVEL.Echo.Configuration
{
    public class PropertyBase
    {
        private int _id;

        /// <summary>
        /// One counter per type, each holding the next number that type will receive.
        /// </summary>
        private static int idCounter = 0;
        private static int propertyBaseCounter = 0;
        private static int inputCounter = 0;
        private static int outputCounter = 0;
        private static int opMonCounter = 0;
        private static int multiViewerCounter = 0;
        private static int pixelSpaceCounter = 0;
        private static int backgroundSourceCounter = 0;
        private static int frameCounter = 0;
        private static int streamCounter = 0;
        private static int streamManagerCounter = 0;
        private static int channelCounter = 0;
        private static int multiChannelCounter = 0;
        private static int mixEffectCounter = 0;
        private static int mixEffectBusCounter = 0;
        private static int renewalGroupCounter = 0;
        public int Id
        {
            get { return _id; }
            // Id can be written only while it is zero or negative; once positive, later
            // assignments are silently ignored, so an object keeps the first positive Id it gets.
            set { if (!(_id > 0)) _id = value; }
        }
        public string Name { get; set; }

        public PropertyBase()
        {
        }
        /// <summary>
        /// Constructor that takes an existing instance and copies its properties.
        /// </summary>
        /// <param name="prop"></param>
        public PropertyBase(PropertyBase prop) : this(prop.Id)
        {
            if (prop is null)
                return;

            Name = prop.Name;
        }

        /// <summary>
        /// A non-negative id is used as given, so new PropertyBase(5) gets Id 5 without touching
        /// any counter.
        /// </summary>
        public PropertyBase(int id)
        {
            if (id >= 0)
            {
                Id = id;
            }
            else
            {

                // Matching uses the exact runtime type, so a subclass not named here falls to the
                // final branch and throws even when its base type has a counter. For example, the
                // first two OpMonitorProperties built with -1 get 0 and 1, while the first
                // PixelSpaceProperties still gets 0.
                System.Type type = this.GetType();
                if (type == typeof(OpMonitorProperties))
                {
                    this._id = opMonCounter++;
                }
                else if (type == typeof(PixelSpaceProperties))
                {
                    this._id = pixelSpaceCounter++;
                }
                else if (type == typeof(BackgroundSourceProperties))
                {
                    this._id = backgroundSourceCounter++;
                }
                else if (type == typeof(FrameProperties))
                {
                    this._id = frameCounter++;
                }
                else if (type == typeof(MultiviewerProperties))
                {
                    this._id = multiViewerCounter++;
                }
                else if (type == typeof(MixEffectProperties))
                {
                    this._id = mixEffectCounter++;
                }
                else if (type == typeof(MultiChannelProperties))
                {
                    this._id = multiChannelCounter++;
                }
                else if (type == typeof(InputProperties))
                {
                    this._id = inputCounter++;
                }
                else if (type == typeof(OutputProperties))
                {
                    this._id = outputCounter++;
                }
                else if (type == typeof(StreamProperties))
                {
                    this._id = streamCounter++;
                }
                else if (type == typeof(PropertyBase))
                {
                    this._id = propertyBaseCounter++;
                }
                else if (type == typeof(StreamManagerProperties))
                {
                    this._id = streamManagerCounter++;
                }
                else if (type == typeof(ChannelProperties))
                {
                    this._id = channelCounter++;
                }
                else if (type == typeof(MixEffectBus))
                {
                    this._id = mixEffectBusCounter++;
                }
                else
                {
                    throw new System.Exception($"Property Base counters missing {type.ToString()}");
                }
            }
            // Runs after the Id is settled in both branches.
            Name = this.GetLogicalName();
        }

        /// <summary>
        /// Existing objects keep their numbers; only objects constructed afterward start again at
        /// 0.
        /// </summary>
        public static void ResetCounters()
        {
            idCounter = 0;
            propertyBaseCounter = 0;
            inputCounter = 0;
            outputCounter = 0;
            opMonCounter = 0;
            multiViewerCounter = 0;
            pixelSpaceCounter = 0;
            backgroundSourceCounter = 0;
            frameCounter = 0;
            streamCounter = 0;
            streamManagerCounter = 0;
            channelCounter = 0;
            multiChannelCounter = 0;
            mixEffectCounter = 0;
            mixEffectBusCounter = 0;
            renewalGroupCounter = 0;
        }
        public override string ToString() => this.GetLogicalName();
    }
}
