/*
 * Stores objects as XML text through IFileIo using XmlSerializer. Save serializes into a memory
 * stream, reads it back as a string and writes that text. Load reads the text, encodes it as UTF-8
 * and deserializes from a memory stream.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using FENVAVEL.Sys.FileIo;

namespace FENVAVEL.Sys.FileSerializer
{
    public class XmlFileSerializer : IFileSerializer
    {
        private IFileIo FileIO { get; set; }

        public XmlFileSerializer(IFileIo fileIo)
        {
            FileIO = fileIo;
        }

        public bool DoesFileExist(FullFile filename)
        {
            return FileIO.DoesFileExist(filename);
        }

        public void Save<T>(FullFile filename, T item)
        {
            using (var ms = new MemoryStream())
            {
                GetSerializer<T>().Serialize(ms, item);

                // Rewinding is needed. Otherwise ReadToEnd would start at the end of what was
                // serialized and read nothing.
                ms.Seek(0, SeekOrigin.Begin);
                using (var sr = new StreamReader(ms))
                {
                    var content = sr.ReadToEnd();
                    FileIO.Write(filename, content);
                }
            }
        }

        public T Load<T>(FullFile filename)
        {
            // The whole file is read as text and re-encoded as UTF-8 bytes for the deserializer.
            var fileContent = FileIO.Read(filename);
            using (
                var ms =
                    new MemoryStream(Encoding.UTF8.GetBytes(fileContent)))
            {
                // Errors from malformed XML propagate to the caller, which
                // BackupCreatingFileSerializer relies on to trigger a restore.
                return (T) GetSerializer<T>().Deserialize(ms);
            }
        }

        private XmlSerializer GetSerializer<T>()
        {
            // A new serializer is built on every call for the requested type.
            return new XmlSerializer(typeof(T));
        }
    }
}
