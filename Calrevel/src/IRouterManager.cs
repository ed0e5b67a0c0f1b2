/*
 * Exposes the known routers as an enumerable of router data.
 */
using System.Collections.Generic;

namespace Calrevel
{
	public interface IRouterManager
	{
		IEnumerable<Calrevel.Common.RouterData> GetRouters ();
	}
}
