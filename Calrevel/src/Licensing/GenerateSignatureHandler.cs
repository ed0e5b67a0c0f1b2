/*
 * Callback signature producing signature bytes from the given data bytes.
 */
namespace Calrevel.Licensing {
	public delegate byte[] GenerateSignatureHandler(byte[] data);
}
