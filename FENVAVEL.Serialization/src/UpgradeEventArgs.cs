using System;
using System.Xml.Linq;

namespace FENVAVEL.Serialization
{
    /// <summary>
    /// Arguments from an Upgrade Event.
    /// </summary>
    public class UpgradeEventArgs
    {
        /// <summary>
        /// Which class is being upgraded.
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// The version of the serializer used to write this XML document.
        /// </summary>
        public int FromVersion { get; set; }

        /// <summary>
        /// The current version of the serializer .
        /// </summary>
        public int ToVersion { get; set; }

        /// <summary>
        /// The current data.
        /// </summary>
        public XElement CurrentData { get; set; }

        /// <summary>
        /// The data after being upgraded to the new schema.
        /// </summary>
        public XElement UpgradedData { get; set; }

    }
}
