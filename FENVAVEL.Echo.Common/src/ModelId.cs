/*
 * Parses a dash-separated model ID string into product, application, optional interface, counts
 * and revision, and rebuilds that string from those fields. The string constructor uppercases and
 * splits the text, takes Product and Application from the first two parts, decides whether the
 * third part is an interface or a count, then scans all parts for a REV prefix. ToString writes
 * the fields back in the same order. Equals and GetHashCode let instances act as values, and the
 * hash is cached because the private setters are only used inside constructors.
 */
using System;
using System.Linq;
using System.Text;
using FENVAVEL.Extensions;

namespace FENVAVEL.Echo.Common
{
    public class ModelId
    {
        /// <summary>
        /// Cached hash where zero means not yet computed, so a hash that really is zero is
        /// recomputed on every call.
        /// </summary>
        private int _hashCode;

        #region Public Properties

        /// <summary>
        /// Stays "Unknown" for null, empty or single-part strings, because the string constructor
        /// returns before assigning it.
        /// </summary>
        public string Product { get; private set; } = "Unknown";
        public string Application { get; private set; }
        public string IOInterface { get; private set; }
        public byte Inputs { get; private set; }
        public byte Outputs { get; private set; }
        public byte Channels { get; private set; }
        public byte Rev { get; private set; }

        #endregion Public Properties

        #region Constructors and Destructor

        /// <summary>
        ///     Default parameterless constructor.
        /// </summary>
        public ModelId()
        {
        }

        /// <summary>
        ///     Base8 model ID constructor.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="application"></param>
        /// <param name="ioInterface"></param>
        /// <param name="inputs"></param>
        /// <param name="outputs"></param>
        /// <param name="rev"></param>
        public ModelId(string product, string application, string ioInterface, byte inputs, byte outputs, byte rev)
        {
            Product = product;
            Application = application;
            IOInterface = ioInterface;
            Inputs = inputs;
            Outputs = outputs;
            Rev = rev;
        }

        /// <summary>
        ///     Encode16 model ID constructor.
        /// </summary>
        /// <param name="product"></param>
        /// <param name="application"></param>
        /// <param name="ioInterface"></param>
        /// <param name="channels"></param>
        /// <param name="rev"></param>
        public ModelId(string product, string application, string ioInterface, byte channels, byte rev)
        {
            Product = product;
            Application = application;
            IOInterface = ioInterface;
            Channels = channels;
            Rev = rev;
        }

        /// <summary>
        ///     Constructs a <see cref="ModelId" /> using a properly formatted <see cref="String" />. All parameters are separated
        ///     by the dash symbol.
        /// </summary>
        /// <param name="modelId">e.g. EPG-BASE16-100G-D0</param>
        public ModelId(string modelId)
        {
            if (modelId.IsNullOrEmpty())
            {
                return;
            }

            // Uppercasing lets the REV and X matches work on any casing, and RemoveEmptyEntries
            // drops the empty parts left by doubled or trailing dashes, which shifts the later
            // indexes.
            var components = modelId.ToUpper().Split(new[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length < 2)
            {
                return;
            }

            Product = components[0];
            Application = components[1];
            // Counts default to the fourth part, after an interface; e.g. EPG-BASE16-100G-D0 sets
            // IOInterface to 100G, then finds no number in D0, so all counts stay zero.
            var countIndex = 3;
            if (components.Length > 2)
            {
                // A third part that is a revision or a count means there is no interface, so
                // counts are read from that part instead; e.g. EPG-ENCODE16-16-REV1 gives Channels
                // 16 and Rev 1.
                if (components[2].StartsWith("REV") || IsCount(components[2]))
                {
                    countIndex = 2;
                }
                else
                {
                    IOInterface = components[2];
                }
            }
            
            if (components.Length > countIndex)
            {
                // An X marks an inputs-by-outputs pair; e.g. 4X2 gives Inputs 4 and Outputs 2, and
                // if either half doesn't fit in a byte, neither is set.
                if (components[countIndex].Contains("X"))
                {
                    var inputsOutputs = components[countIndex].Split(new[] { 'X' }, StringSplitOptions.RemoveEmptyEntries);
                    if (inputsOutputs.Length > 1 && byte.TryParse(inputsOutputs[0], out var inputs) && byte.TryParse(inputsOutputs[1], out var outputs))
                    {
                        Inputs = inputs;
                        Outputs = outputs;
                    }
                }
                else if (byte.TryParse(components[countIndex], out var channelCount))
                {
                    Channels = channelCount;
                }
            }

            // The revision is found by prefix at any position, and text after REV that isn't a
            // byte number leaves Rev at zero.
            var revComponent = components.FirstOrDefault(a => a.StartsWith("REV"));
            if (revComponent.IsNotNullOrEmpty() && byte.TryParse(revComponent.Substring(3), out var revNumber))
            {
                Rev = revNumber;
            }
        }

        #endregion Constructors and Destructor

        #region Public Methods and Operators

        /// <summary>
        /// Inputs and outputs take precedence over Channels and zero values are left out, so
        /// EPG-BASE8-100G-4X2-REV3 comes back as EPG-BASE8-100G-4X2-Rev3.
        /// </summary>
        public override string ToString()
        {
            var modelId = new StringBuilder(Product);
            if (Application.IsNullOrEmpty())
            {
                return modelId.ToString();
            }

            modelId.Append("-" + Application);
            if (IOInterface.IsNotNullOrEmpty())
            {
                modelId.Append("-" + IOInterface);
            }

            if (Inputs > 0 || Outputs > 0)
            {
                modelId.Append($"-{Inputs}X{Outputs}");
            }
            else if (Channels > 0)
            {
                modelId.Append($"-{Channels}");
            }

            if (Rev > 0)
            {
                modelId.Append($"-Rev{Rev}");
            }

            return modelId.ToString();
        }

        /// <summary>
        /// Rev is not compared, so models that differ only in revision are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is ModelId modelId && Product == modelId.Product && Application == modelId.Application && IOInterface == modelId.IOInterface && Inputs == modelId.Inputs && Outputs == modelId.Outputs &&
                   Channels == modelId.Channels;
        }

        public override int GetHashCode()
        {
            if (_hashCode == 0)
            {
                _hashCode = this.GenerateHashCode();
            }

            return _hashCode;
        }

        /// <summary>
        /// True for a single byte number or for two byte numbers joined by X; e.g. 16 and 4X2 are
        /// true, while 100G and 4X are false.
        /// </summary>
        private static bool IsCount(string component)
        {
            var parts = component.Split(new[] { 'X' }, StringSplitOptions.RemoveEmptyEntries);
            return byte.TryParse(component, out _) || (parts.Length == 2 && byte.TryParse(parts[0], out _) && byte.TryParse(parts[1], out _));
        }

        #endregion Public Methods and Operators
    }
}
