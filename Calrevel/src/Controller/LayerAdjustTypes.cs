/*
 * Lists five layer adjustment categories, numbered 0 to 4 in declaration order.
 */
namespace Calrevel.Controller
{
	public enum LayerAdjustTypes
	{
		SizePosition	= 0,
		BorderSizeColor,
		BorderStyle,
		Shadow,
		Crop
	}
}
