/*
 * Serializable value that holds the outcome of configuring a source: layer, mixer bus, output, a
 * success flag and details text.
 */
using FENVAVEL.Data;

namespace Calrevel.Common
{
    [System.Serializable]
    public struct SourceConfigurationResult
    {
        public int LayerID { get; set; }
        public MixerBus Bus { get; set; }
        public int OutputID { get; set; }
        public bool Success { get; set; }
        public string Details { get; set; }
    }
}
