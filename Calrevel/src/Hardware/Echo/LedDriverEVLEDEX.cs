/*
 * Maps inputs and outputs to functional LED categories and holds a color value for each category.
 * An output's category follows from its mode. An input counts as a background input when any
 * BackgroundSource in the system lists its ID; otherwise it is a plain input. LedColorValue turns
 * a dimmed color into a packed 16-bit word.
 */
using System.Collections.Generic;
using System.Linq;

using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Echo.DataModels;

using Calrevel.Common;
using Calrevel.SystemManager;
using FENVAVEL.Echo.Discovery;

namespace Calrevel.Hardware.Echo
{
	public class LedDriverEVLEDEX
	{
		private readonly SystemMgr _sys;

		/// <summary>
		/// None and Unconfigured both map to black, and the multiviewer and op-monitor outputs
		/// share gray.
		/// </summary>
		public Dictionary<LedColorFunctional, LedColorValue> LedFunctional = new Dictionary<LedColorFunctional, LedColorValue>
		{
			{LedColorFunctional.None,               new LedColorValue{Color = Color.Black}},
			{LedColorFunctional.Unconfigured,       new LedColorValue{Color = Color.Black}},
			{LedColorFunctional.BackgroundInput,    new LedColorValue{Color = Color.Blue}},
			{LedColorFunctional.Input,              new LedColorValue{Color = Color.Green}},
			{LedColorFunctional.OutputAux,          new LedColorValue{Color = Color.Yellow}},
			{LedColorFunctional.OutputCanvas,       new LedColorValue{Color = Color.Red}},
			{LedColorFunctional.OutputMultiviewer,  new LedColorValue{Color = Color.Gray}},
			{LedColorFunctional.OutputOpMonitor,    new LedColorValue{Color = Color.Gray}},
		};

		public LedDriverEVLEDEX(SystemMgr sys)
		{
			_sys = sys;
		}

		internal LedColorFunctional ConvertToLedColorFunctional(OutputEVLEDEX output)
		{
			if (output == null) return LedColorFunctional.None;

			if (output.Mode == OutputMode.OpMon) return LedColorFunctional.OutputOpMonitor;
			else if (output.Mode == OutputMode.Multiviewer) return LedColorFunctional.OutputMultiviewer;
			else if (output.Mode == OutputMode.Normal) return LedColorFunctional.OutputCanvas;
			else if (output.Mode == OutputMode.Aux) return LedColorFunctional.OutputAux;

			// Any output mode not tested above falls back to None, which is black in the table.
			return LedColorFunctional.None;
		}

		internal LedColorFunctional ConvertToLedColorFunctional(InputEVLEDEX input)
		{
			if (_sys.BackgroundContents.OfType<BackgroundSource>().Any(s => s.BackgroundInputs.ContainsKey(input.Id)))
			{
				return LedColorFunctional.BackgroundInput;
			}

			return LedColorFunctional.Input;
		}
	}

	public class LedColorValue
	{
		public Color Color;
		public byte DimPercent;

		public ushort ColorWord
		{
			get
			{
				int r = Color.R * (100 - DimPercent) / 100;
				int g = Color.G * (100 - DimPercent) / 100;
				int b = Color.B * (100 - DimPercent) / 100;

				// Each channel is dimmed by DimPercent and cut to its top 4 bits, with red in bits
				// 0–3, green in bits 4–7 and blue in bits 8–11; for example, pure red at 50
				// percent gives r = 127 and the word 0x0007, and yellow undimmed gives 0x00FF.
				return (ushort)(((r & 0xF0) >> 4) | (g & 0xF0) | ((b & 0xF0) << 4));
			}
		}
	}
}
