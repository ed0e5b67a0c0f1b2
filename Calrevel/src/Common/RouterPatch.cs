using System;
using FENVAVEL;

namespace Calrevel.Common
{
	/// <summary>
	/// Where one router output is wired: the downstream router and its input it feeds. A
	/// DownstreamRouterID of -1 means the output feeds no router.
	/// </summary>
	[Serializable]
	public class RouterPatch : ICloneable<RouterPatch>
	{
		public int RouterOutput;
		public int DownstreamRouterID = -1;
		public int DownstreamRouterInput;

		public RouterPatch Clone() => new RouterPatch { RouterOutput = RouterOutput, DownstreamRouterID = DownstreamRouterID, DownstreamRouterInput = DownstreamRouterInput };

		public void CopyFrom(RouterPatch other)
		{
			RouterOutput = other.RouterOutput;
			DownstreamRouterID = other.DownstreamRouterID;
			DownstreamRouterInput = other.DownstreamRouterInput;
		}
	}
}
