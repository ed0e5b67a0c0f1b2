/*
 * Exposes the build version and application path from the shared Utils helper.
 */
using System;

using FENVAVEL.Echo.Common;

#nullable enable

namespace Calrevel.Common {
	public class VersionPathUtility {
		public static Version GetLocalVersion() {
			return Utils.GetBuildVersion();
		}

		public static string GetLocalVersionText() {
			Version ver = Utils.GetBuildVersion();
			int fields = ver.Build == -1 ? 2 : 3;
			return ver.ToString(fields);
		}

		public static string GetFullVersionText() {
			Version ver = Utils.GetBuildVersion();
			int fields = ver.Build == -1 ? 2 : 3;
			return ver.ToString(fields);
		}

		public static string? GetApplicationPath() {
			return Utils.GetApplicationPath();
		}
	}
}
