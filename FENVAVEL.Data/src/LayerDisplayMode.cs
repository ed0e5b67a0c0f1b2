/*
 * Layer content kinds, which repeat ContentType's Input and Still and add Treatment.
 */
namespace FENVAVEL.Data
{
	public enum LayerDisplayMode
	{
		Input,
		Still,
        Treatment
	}
}
