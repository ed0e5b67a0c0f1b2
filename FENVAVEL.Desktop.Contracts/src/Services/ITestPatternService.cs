using System;
using System.Threading.Tasks;
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;

namespace FENVAVEL.Desktop.Contracts.Services
{
    /// <summary>
    /// Generates and clears test patterns on outputs, pixel spaces or layers.
    /// </summary>
    public interface ITestPatternService : IDesktopService
    {
        Task<Byte[]> GetTestPatternThumbnail(ITestPatternModel testPatternModel);

        /// <summary>
        /// Supplies a file name that can be passed as requestedFileName.
        /// </summary>
        Task<string> GetNewFileName();

        /// <param name="requestedFileName">The load argument is the name of the file that will be loaded if successful</param>
        Task GenerateTestPatternForOutput(ITestPatternModel model, int outputId, bool load, bool persistImage, string requestedFileName = null);

        /// <param name="requestedFileName">The load argument is the name of the file that will be loaded if successful</param>
        Task GenerateTestPatternForPixelSpace(ITestPatternModel model, int pixelSpaceId, bool load, bool persistImage, string requestedFileName = null);

        /// <param name="requestedFileName">The load argument is the name of the file that will be loaded if successful</param>
        Task GenerateTestPatternForLayer(ITestPatternModel model, MixerBus mixerBus, int layerId, bool load, bool persistImage, string requestedFileName = null);

        /// <summary>
        /// Clear calls use the same target ids as the matching Generate calls.
        /// </summary>
        Task ClearTestPatternOnOutput(int outputId);

        Task ClearTestPatternOnPixelSpace(int pixelSpaceId);

        /// <summary>
        /// A layer is identified by both mixer bus and layer id, since the layer id alone is not
        /// used as a key here.
        /// </summary>
        Task ClearTestPatternOnLayer(MixerBus mixerBus, int layerId);
    }
}
