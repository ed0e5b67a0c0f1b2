/*
 * A layer entry with lock and background-layer flags, both false by default.
 */
using System;

namespace FENVAVEL.Echo.Configuration
{
    [Serializable]
    public class LayerProperties : PropertyBase
    {
        public bool IsLocked { get; set; } = false;
        public bool IsBackgroundLayer { get; set; } = false;

        public LayerProperties(int id) : base(id)
        {
        }
    }
}
