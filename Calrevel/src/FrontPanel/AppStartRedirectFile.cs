using System;
using System.IO;

namespace Calrevel.FrontPanel
{
  /// <summary>
  /// The file the start-up launcher reads to know which application to run: one line holding the
  /// application path.
  /// </summary>
  public class AppStartRedirectFile
  {
    public static string DefaultFile
    {
      get { return Constants.PathCombine(null, Constants.ConfigRoot, "AppStart.redirect"); }
    }

    public string ApplicationPath { get; set; } = string.Empty;

    public bool Load(string file)
    {
      try
      {
        ApplicationPath = File.ReadAllText(file).Trim();
        return true;
      }
      catch(Exception)
      {
        return false;
      }
    }

    /// <summary>
    /// Points the launcher at the server application.
    /// </summary>
    public void SetServerPathString()
    {
      ApplicationPath = Constants.ServerPath;
    }

    public bool Save(string file)
    {
      try
      {
        File.WriteAllText(file, ApplicationPath + Environment.NewLine);
        return true;
      }
      catch(Exception)
      {
        return false;
      }
    }
  }
}
