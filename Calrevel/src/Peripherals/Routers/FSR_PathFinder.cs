/*
 * Drives an FSR Pathfinder router with text commands, using 0-based ports in code and 1-based
 * ports on the wire. SetOutput stores the tie in the base cache and then sends a CON command.
 * QueryOutput sends STA O for one output and stores the parsed input through the base setter, so
 * nothing is sent back to the router. Both raise fireOutputChanged when the cached tie changes.
 */
using System;
using Calrevel.Peripherals.Transports;
using FENVAVEL.Logging;

namespace Calrevel.Peripherals.Routers
{
	/// <summary>
	/// FSR Pathfinder router
	/// </summary>
	[RouterDescription(Manufacturer="FSR")]
	[RouterSerialSettings(BaudRate=38400)]
	public class FSR_PathFinder : SerialRouterBase
	{
		#region constructors

		public FSR_PathFinder()
		{
			baudRate = 38400;
			msDelayAfterCommand = 20;
			RxTimeout = 200;
		}

		#endregion

		#region methods

		public override bool QueryOutput(int Output)
		{
			// Outputs outside 0 to 2048 are refused without contacting the router or firing a
			// failure.
			if (Output < 0 || Output > 2048)
				return false;
			string Command = "STA O " + (Output + 1).ToString() + "\r";
			byte[] RxData = new byte[RX_BUFF_SIZE];
			// 41 is ')', which ends the status line, e.g. "STA O 5 (1,3)".
			if (!this.Retrieve(GetByteArray(Command), TerminationType.Value, 41, RxTimeout, ref RxData))
			{
				fireCommunicationFailure();
				return false;
			}
			string RxString = GetString(RxData, false);
			// Upper-casing lets the "STA O" check match whatever case the router replied in.
			RxString = RxString.ToUpper();
			try
			{
				if (RxString.IndexOf("STA O") > -1)
				{
					string[] Tokenized = RxString.Split(",".ToCharArray());
					if ((Tokenized != null) && (Tokenized.Length > 0))
					{
						// The input is the last comma-separated field, cut at ')'.
						string IStr = Tokenized[Tokenized.Length - 1];
						int Index = IStr.IndexOf(")");
						// Trace "STA O 5 (1,3)": the last field is "3)", which gives input 3 and
						// then cache value 2; a reply with no comma leaves the whole line, which
						// fails the int parse.
						if (Index > 0)
						{
							IStr = IStr.Substring(0, Index);
							int Input;
							if (int.TryParse(IStr, out Input))
							{
								Input--;
								int prevTie = GetOutput(Output);
								base.SetOutput(Output, Input);    //don't want to drive the router here so execute base version and fire event
								if (prevTie != GetOutput(Output))
									fireOutputChanged(Output, Input);
								return true;
							}
						}
					}
				}
				// Reached for any unparsable reply; unlike a failed retrieve, this does not fire
				// fireCommunicationFailure.
				TraceQueue.Warn(this, "Unexpected response: " + RxString);
				return false;
			}
			catch (Exception e)
			{
				string debugMsg = string.Format("Exception parsing response ({0}): {1}", RxString, e.Message);
				TraceQueue.Error(this, e, debugMsg);
				return false;
			}
		}

		public override void SetOutput(int Output, int Input)
		{
			int prevTie = GetOutput(Output);
			base.SetOutput(Output, Input);
			if (isVirtual)
				return;
			bool success = false;
			byte[] RxData = new byte[RX_BUFF_SIZE];
			// Input 2 to output 4 sends "CON 3 (5)\r".
			string Command = "CON " + (Input + 1).ToString() + " (" + (Output + 1).ToString() + ")\r";
			// The tie reply is read as a fixed 6 bytes and must contain "Ok", case-sensitive.
			if (this.Retrieve(GetByteArray(Command), TerminationType.Length, 6, RxTimeout, ref RxData))
			{
				string RxString = GetString(RxData, false);
				if (RxString.IndexOf("Ok") > -1)
					success = true;
				else
					TraceQueue.Warn(this, "Unexpected response on set output: " + RxString);
			}
			// Because the cache changed before sending, the change event and the failure event can
			// both fire for one rejected tie.
			if (prevTie != GetOutput(Output))
				fireOutputChanged(Output, Input);
			if (!success)
				fireCommunicationFailure();
		}

		#endregion
	}
}
