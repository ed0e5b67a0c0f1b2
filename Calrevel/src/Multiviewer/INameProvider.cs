/*
 * Name lookups for a pixel space ID, an output number and an input ID's source.
 */
namespace Calrevel.Multiviewer
{
	public interface INameProvider
	{
		string GetPixelSpaceName(int pixelSpaceId);
		string GetOutputName(int outputNumber);
		string GetSourceNameFromInputId(int inputId);
	}
}
