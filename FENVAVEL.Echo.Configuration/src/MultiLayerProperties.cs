using System;
using Calrevel.Drawing;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.Configuration;

namespace FENVAVEL.Echo.Configuration
{
    [Serializable]
    /// <summary>
    /// Objective here is to define the properties of a projected image mapped onto a canvas absolute relative to the projectors screen resolution
    /// then the layout to be placed on this Projection Rect
    /// </summary>
    public class MultiLayerProperties : MultiChannelProperties, IAllocation
    {
        private double _bandwidth;
        private int _inputChannels;
        private int _outputChannels;

        public MultiLayerProperties(int id) : base(id)
        {
        }

        public MultiLayerProperties ( MultiLayerProperties copyFrom ) : base(copyFrom)
        {
            if (copyFrom != null)
            {
                this.Name = copyFrom.Name;
                // Copies the allocation totals so a copy reports the same figures through
                // IAllocation.
                this._bandwidth = copyFrom._bandwidth;
                this._inputChannels = copyFrom._inputChannels;
                this._outputChannels = copyFrom._outputChannels;
            }
        }

        /// <summary>
        /// The public Bandwidth always reads zero; the stored value is reachable only through
        /// IAllocation.
        /// </summary>
        public double Bandwidth { get => 0.00d; }

        double IAllocation.Bandwidth { get => _bandwidth; set => _bandwidth = value; }

        int IAllocation.InputChannels { get => _inputChannels; set => _inputChannels = value; }

        int IAllocation.OutputChannels { get => _outputChannels; set => _outputChannels = value; }

        public bool Allocate(Configurator sys)
        {
            return false;
        }

        public override string ToString() => this.GetLogicalName();

    }
}
