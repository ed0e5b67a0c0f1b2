/*
 * Carries one data I/O request: an action, a channel, a file name and a page, plus flags. The
 * constructor sets all of these except FlipByteOrdering and AllowStillServerUse, which keep their
 * defaults of false and true.
 */
namespace Calrevel.Hardware.DataIO
{
    public class DataIOMessage
    {
        public DataIOAction Action;
        public object Channel;
        public string FileName;
        public bool DeleteFileWhenCompleted;
        public int Page;
        public bool FlipByteOrdering;
        public bool AllowStillServerUse = true;

        public DataIOMessage(DataIOAction action, object channel, string fileName, int page, bool deleteFileWhenCompleted = false)
        {
            Action = action;
            Channel = channel;
            FileName = fileName;
            Page = page;
            DeleteFileWhenCompleted = deleteFileWhenCompleted;
        }
    }
}
