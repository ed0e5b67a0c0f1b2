using System.Collections.Generic;
using System.IO;

namespace FENVAVEL.Serialization
{
	/// <summary>
	/// Read "NAME=VALUE" pairs from a variables file.
	/// </summary>
	public class VariablesFileReader
	{
		// List of variables read from the file
		private Dictionary<string, string> _variables = new Dictionary<string, string>();

		/// <summary>
		/// Allow looking up by indexed notation: JS["NAME"]
		/// </summary>
		public string this[string variable] => _variables.TryGetValue(variable, out var value) ? value : null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="file">Location of file to read variables from</param>
		public VariablesFileReader(string file)
		{
			// Read the file line by line, and store the variables/values in a list
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.IndexOf('=');
					// Lines without '=', starting with '=', or ending with '=' are skipped, so an
					// empty value is never stored.
					if (eq < 1 || eq == line.Length - 1)
						continue;

					string key = line.Substring(0, eq).Trim(' ', '"');
					// The first occurrence of a key wins; later duplicates are ignored. Keys are
					// case-sensitive.
					if (key.Length > 0 && !_variables.ContainsKey(key))
					{
						// Spaces and double quotes are trimmed from both ends, so "a b" becomes a
						// b.
						string value = line.Substring(eq + 1).Trim(' ', '"');
						_variables.Add(key, value);
					}
				}
			}
		}
	}
}
