using System;

namespace Calrevel.Common
{
	/// <summary>
	/// EventArgs of <see cref="LayerEventHandler"/>.
	/// </summary>
	public class LayerEventArgs : EventArgs
	{
	}
}
