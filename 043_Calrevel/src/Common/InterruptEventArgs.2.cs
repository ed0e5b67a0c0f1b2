namespace Calrevel.Common
{
	/// <summary>
	/// EventArgs to support <see cref="InterruptEventHandler"/>.
	/// </summary>
	public class InterruptEventArgs : System.EventArgs
	{	
		#region Constructors
		/// <summary>
		/// Instantiate an InterruptEventArgs object.
		/// </summary>
		public InterruptEventArgs (byte iData)
		{
			InterruptData = iData;
		}
		#endregion
		
		/// <summary>
		/// InterruptData encoding information.
		/// </summary>
		public byte	InterruptData	{ get { return _iData; } set { _iData = value; } }

		#region Data and Events
		/// <summary>
		/// The zero initializer is always replaced by the constructor argument.
		/// </summary>
		private byte			_iData			= 0;
		#endregion
	}
}
