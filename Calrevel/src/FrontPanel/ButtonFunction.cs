namespace Calrevel.FrontPanel
{
	/// <summary>
	/// An enumeration of possible functions that a front panel button can perform.
	/// </summary>
	public class ButtonFunction
	{
      /// <summary>
      /// Protected constructor, so the only values are the static fields below or ones a subclass
      /// defines. They are compared by reference.
      /// </summary>
      protected ButtonFunction()
      {
      }
			/// <summary>
			/// Value for a button with no function assigned.
			/// </summary>
			public static readonly ButtonFunction None = new ButtonFunction();

			/// <summary>
			/// Selects a source to a layer.
			/// </summary>
			public static readonly ButtonFunction Source = new ButtonFunction();

			/// <summary>
			/// Enters the learn mode for the fader selected layer or channel.
			/// </summary>
			public static readonly ButtonFunction Learn = new ButtonFunction();

			/// <summary>
			/// Clears an abort state on a layer.
			/// </summary>
			public static readonly ButtonFunction Clear = new ButtonFunction();

			/// <summary>
			/// Shows a keyboard. Used mainly in Router mode, but may be used in
			/// processing mode.
			/// </summary>
			public static readonly ButtonFunction Keyboard = new ButtonFunction();

			/// <summary>
			/// Increases and decreases a property assigned to the fader of the button.
			/// </summary>
			public static readonly ButtonFunction PropertyPanelValueAdjust = new ButtonFunction();

	}
}
