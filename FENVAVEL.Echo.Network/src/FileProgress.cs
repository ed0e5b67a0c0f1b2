/*
 * Callback signature for reporting a file transfer's byte progress by name.
 */
namespace FENVAVEL.Echo.Network;

public delegate void FileProgressDelegate(long bytes, long totalBytes, string fileName);
