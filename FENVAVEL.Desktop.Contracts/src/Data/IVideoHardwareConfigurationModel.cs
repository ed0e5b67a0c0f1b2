/*
 * Records a hardware video configuration as input and output port ids plus a number of layers. It
 * can copy those values from another instance.
 */
using System.Collections.Generic;
using FENVAVEL.Data;

// ReSharper disable once CheckNamespace
namespace FENVAVEL.Desktop.Contracts.Data
{
    public interface IVideoHardwareConfigurationModel
    {
        IEnumerable<VideoPortId> Inputs { get; set; }

        int NumberOfLayers { get; set; }

        IEnumerable<VideoPortId> Outputs { get; set; }


        void CopyFrom(IVideoHardwareConfigurationModel otherVideoHardwareConfigurationModel);
    }
}
