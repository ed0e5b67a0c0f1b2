using System;

namespace Calrevel.FunctionKeys
{
    /// <summary>
    /// Per-press parameters handed to FunctionKey.Execute.
    /// </summary>
    [Serializable]
	public class FunctionKeyArgs
	{
		#region XMLELEMENT: Layers(int[])
		protected int[] layers;
		/// <summary>
		/// <para>Gets/Sets an array of zero-based layer ids for the currently selected destination(s).</para>
		/// </summary>
		public int[] SelectedLayers
		{
			// The getter returns the stored array itself, and the setter stores the given
			// reference without copying.
			get { return layers; }
			set { layers = value; }
		}
		#endregion

		#region XMLELEMENT: Reverse(bool)
		protected bool reverse;
		/// <summary>
		/// <para>Gets, sets a value indicating whether or not layers are arranged in reverse order.</para>
		/// </summary>
		public bool Reverse
		{
			get { return reverse; }
			set { reverse = value; }
		}
		#endregion

		/// <summary>
		/// <para>Initializes a new instance of the FunctionKeyArgs class.</para>
		/// </summary>
		public FunctionKeyArgs()
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the FunctionKeyArgs class.</para>
		/// <param name="selectedLayers"><para>An array of zero-based layer ids where selections are to take place.</para></param>
		/// </summary>
		public FunctionKeyArgs(params int[] selectedLayers)
			: this(false, selectedLayers)
		{
		}

		/// <summary>
		/// <para>Initializes a new instance of the FunctionKeyArgs class.</para>
		/// </summary>
		/// <param name="reverse"><para>A boolean value indicating if layers are arranged in reverse order.</para></param>
		/// <param name="selectedLayers"><para>An array of zero-based layer ids where selections are to take place.</para></param>
		public FunctionKeyArgs(bool reverse, params int[] selectedLayers)
		{
			// Copies the caller's array, so later edits to it do not reach these args. An explicit
			// null array throws here.
			layers = (int[])selectedLayers.Clone();
			this.reverse = reverse;
        }

        /// <summary>
        /// Shared instance with zero layers, so layer keys run no iterations over it.
        /// </summary>
        public static FunctionKeyArgs Empty = new FunctionKeyArgs(new int[0]);
    }
}
