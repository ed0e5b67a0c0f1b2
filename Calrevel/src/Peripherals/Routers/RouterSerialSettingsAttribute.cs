using System;
using Calrevel.Peripherals.Transports;
using FENVAVEL.Reflection;

namespace Calrevel.Peripherals.Routers
{
    /// <summary>
    /// Provides a mechanism for indicating what serial settings should be used
    /// for communicating with a specific 3rd party device.
    /// </summary>
    public class RouterSerialSettingsAttribute : Attribute
    {
        /// <summary>
        /// Initializes an instance of this type.
        /// </summary>
        public RouterSerialSettingsAttribute() : base()
        {
            // These defaults are 9600 baud, no parity and one stop bit; a driver overrides them
            // through named arguments, for example BaudRate = 38400.
            BaudRate = 9600;
            Parity = Parity.None;
            StopBits = 1;
        }

        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int StopBits { get; set; }
    }
}
