/*
 * Byte-sized delivery levels from 0 to 2, with AtMostOnce as the default.
 */
namespace Calrevel.Net
{
	public enum QOS : byte { AtMostOnce = 0, AtLeastOnce = 1, ExactlyOnce = 2 }
}
