/// <summary>
/// Values follow Linux open(2) flags; O_SYNC includes the 0x800 bit shared with O_NONBLOCK.
/// </summary>
enum FileOpenFlags
{
    O_RDONLY   = 0x0000, /* open for reading only */
    O_RDWR     = 0x0002, /* open for reading and writing */
    O_NONBLOCK = 0x0800, /* non blocking - POSIX */
    O_SYNC     = 0x100800, /* SYNC I/O */
}
