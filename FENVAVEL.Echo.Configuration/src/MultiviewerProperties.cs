using System;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// Virtual or physical - this info applies
    /// </summary>
    [Serializable]
    public class MultiviewerProperties : ChannelProperties
    {
        /// <summary>
        /// Used for both virtual and physical multiviewers; the location label is "Mv-" plus the
        /// one-based id.
        /// </summary>
        public MultiviewerProperties ( int id ) : base ( id )
        {
        }
    }
}
