using System.ComponentModel;
using System.Configuration;

namespace FENVAVEL.Sys.Configuration
{
	/// <summary>
	/// Reads a typed value from the application's appSettings; a missing value gives the default.
	/// </summary>
	public static class ConfigurationManagerReader
	{
		public static T LoadSetting<T>(string name, T defaultValue)
		{
			string text = ConfigurationManager.AppSettings[name];
			if (text == null) return defaultValue;
			return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
		}
	}
}
