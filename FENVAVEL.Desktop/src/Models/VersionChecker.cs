/*
 * Checks for application updates over HTTP and downloads them. GetLatestVersionAsync puts a
 * channel name into a fixed URL template and reads the JSON into VersionInfo, whose LatestVersion
 * carries a version string, a download URL and a release date. IsUpdateAvailable compares that
 * version with the current one. DownloadUpdate saves the file from the URL into a folder, under a
 * name that does not collide with existing files. Network and parse failures are logged and
 * returned as null rather than thrown, and a single HttpClient serves every call on an instance.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using FENVAVEL.Logging;

namespace FENVAVEL.Desktop.Models;

public class VersionInfo

{
  public LatestVersion LatestVersion { get; set; }

  public static VersionInfo FromStream(Stream stream)
  {
    // Case-insensitive matching lets JSON keys such as "latestVersion" bind to the PascalCase
    // properties.
    var options = new JsonSerializerOptions
    {
      PropertyNameCaseInsensitive = true
    };

    var result = JsonSerializer.Deserialize<VersionInfo>(stream, options);

    // Deserialize yields null when the JSON is the literal null. That case throws here, so
    // FromStream never returns null.
    if (result == null)
    {
      throw new InvalidOperationException("Failed to deserialize version info.");
    }

    return result;
  }
}

public class LatestVersion
{
  public string Version { get; set; }

  public string Url { get; set; }

  public DateTime ReleaseDate { get; set; }
}

public class VersionChecker
{
  private const string urlFormat = "https://updates.example/public/version-{0}.json";

  public async Task<VersionInfo> GetLatestVersionAsync(string channel)
  {
    // The channel replaces {0} in the file name, so "beta" requests version-beta.json.
    var url = string.Format(urlFormat, channel);
    try
    {
      using var stream = await httpClient.GetStreamAsync(url);
      return VersionInfo.FromStream(stream);
    }
    catch (Exception e)
    {
      TraceQueue.Warn(this, $"{e.GetType().Name} occurred while downloading/parsing version file: {e.Message}");
      return null;
    }
  }

  public static bool IsUpdateAvailable(string currentVersion, string latestVersion)
  {
    // Version throws on null or on strings that are not two to four numeric parts, such as
    // "1.2-beta"; only the Version overload accepts null.
    var currentVersionParsed = new Version(currentVersion);
    var latestVersionParsed = new Version(latestVersion);
    return IsUpdateAvailable(currentVersionParsed, latestVersionParsed);
  }

  public static bool IsUpdateAvailable(Version currentVersion, Version latestVersion)
  {
    if (currentVersion == null || latestVersion == null)
    {
      return false;
    }

    // Version compares part by part, so 1.10.0 is newer than 1.9.5. An unset part counts as lower,
    // so 1.2.0 is newer than 1.2.
    return latestVersion > currentVersion;
  }

  public async Task<string> DownloadUpdate(string url, string downloadPath)
  {
    if (string.IsNullOrWhiteSpace(url))
    {
      throw new ArgumentException("URL cannot be null or empty", nameof(url));
    }

    if (string.IsNullOrWhiteSpace(downloadPath))
    {
      throw new ArgumentException("Download path cannot be null or empty", nameof(downloadPath));
    }

    // The escaped URI is used only to take the last path segment as the file name. The request
    // itself uses the original URL with its spaces encoded.
    var uri = new Uri(Uri.EscapeUriString(url));

    // The name is chosen before the request, so the delete in the catch below only touches a path
    // that did not exist when this download began.
    var fileName = GetUniqueFileName(downloadPath, Path.GetFileName(uri.LocalPath));

    var fullPath = Path.Combine(downloadPath, fileName);

    try
    {
      var formattedUrl = url.Replace(" ", "%20");
      // ResponseHeadersRead returns as soon as the headers arrive, so the body is streamed to disk
      // instead of being buffered in memory first.
      using var response = await httpClient.GetAsync(formattedUrl, HttpCompletionOption.ResponseHeadersRead);
      response.EnsureSuccessStatusCode();

      using var contentStream = await response.Content.ReadAsStreamAsync();
      using var fileStream = File.Create(fullPath);
      await contentStream.CopyToAsync(fileStream);

      return fullPath;
    }
    catch (Exception e)
    {
      TraceQueue.Warn(this, $"{e.GetType().Name} occurred while downloading update from '{url}': {e.Message}");

      try
      {
        if (File.Exists(fullPath))
        {
          File.Delete(fullPath);
          TraceQueue.Info(this, $"Cleaned up partial download file: {fullPath}");
        }
      }
      catch (Exception cleanupEx)
      {
        TraceQueue.Warn(this, $"Failed to clean up partial download file '{fullPath}': {cleanupEx.Message}");
      }

      return null;
    }
  }

  public string GetUniqueFileName(string path, string desiredFileName)
  {
    var filename     = Path.GetFileNameWithoutExtension(desiredFileName);
    var extension    = Path.GetExtension(desiredFileName);
    var fullFilename = Path.Combine(path, desiredFileName);
    var count        = 1;

    while (File.Exists(fullFilename))
    {
      // If "setup.msi" and "setup (1).msi" exist, the loop goes on to "setup (2).msi" and returns
      // that name.
      var filenameWithCount = $"{filename} ({count++}){extension}";
      fullFilename = Path.Combine(path, filenameWithCount);
    }

    // Only the file name is returned; callers combine it with the folder again.
    return Path.GetFileName(fullFilename);
  }

  private readonly HttpClient httpClient = new();
}
