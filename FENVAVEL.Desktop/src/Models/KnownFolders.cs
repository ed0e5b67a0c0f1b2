/*
 * Returns the user's Downloads folder path by calling the shell's SHGetKnownFolderPath with the
 * GUID held in DownloadsFolderGuid. A nonzero HRESULT is thrown as an ExternalException carrying
 * that code. On success the returned Unicode string is copied and its native buffer is freed.
 */
using System;
using System.Runtime.InteropServices;

namespace FENVAVEL.Desktop.Models;

public static class KnownFolders
{
  private static readonly Guid DownloadsFolderGuid = new Guid("374DE290-123F-4565-9164-39C4925E467B");

  public static string GetDownloadsFolderPath()
  {
    var result = SHGetKnownFolderPath(DownloadsFolderGuid, 0, IntPtr.Zero, out var path);
    if (result != 0)
    {
      throw new ExternalException("Failed to get Downloads folder path", result);
    }

    var downloadsPath = Marshal.PtrToStringUni(path);
    Marshal.FreeCoTaskMem(path);
    return downloadsPath;
  }

  // ReSharper disable once InconsistentNaming
  [DllImport("shell32.dll", EntryPoint = "SHGetKnownFolderPath")]
  private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr ppszPath);
}
