/*
 * Declares a serializer contract that turns objects into byte arrays or stream output and reads
 * them back, optionally with an explicit type.
 */
using System.IO;

namespace FENVAVEL.Serialization
{
	public interface ISerializer
	{
		byte[] Serialize(object item);
		byte[] Serialize(object item, System.Type type);

		void Serialize(Stream stream, object item);
		void Serialize(Stream stream, object item, System.Type type);

		object Deserialize(byte[] data, System.Type type);
		T Deserialize<T>(byte[] data);

		object Deserialize(Stream stream, System.Type type);
		T Deserialize<T>(Stream stream);
	}
}
