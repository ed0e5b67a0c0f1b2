/*
 * Compares port-identifiable items by their Id alone, and hashes that same Id, so items that are
 * equal always share a hash.
 */
using FENVAVEL.Desktop.Contracts.Data;

using System.Collections.Generic;

namespace FENVAVEL.Desktop.Core
{
	public class OutputIdentifiableComparer : IEqualityComparer<IVideoPortIdentfiable>
	{
		#region IEqualityComparer<IVideoPortIdentfiable> Members
		public bool Equals(IVideoPortIdentfiable x, IVideoPortIdentfiable y)
		{
			// Neither argument may be null, since Id is read from both.
			return x.Id.Equals(y.Id);
		}
		public int GetHashCode(IVideoPortIdentfiable obj)
		{
			return obj.Id.GetHashCode();
		}
		#endregion
	}
}
