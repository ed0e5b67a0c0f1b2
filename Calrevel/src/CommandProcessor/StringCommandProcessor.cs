/*
 * Turns text commands into calls on the SystemMgr passed to Startup by adding handlers, keyed by
 * command code, to the table the base class fills. ProcessCommand first replaces any device token
 * such as <DVCE2:PGM> with a layer number, then lets the base class parse and dispatch the result.
 * Startup must run before commands arrive, because the token rewrite and the handlers shown all
 * call through sys. Startup also subscribes to script-run events so the cue of the tracked script
 * stays current, and Shutdown removes that subscription and drops sys. In the handlers shown,
 * toks[0] holds the command code and the arguments start at index 1.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Calrevel.Net;
using Calrevel.BasicPresets;
using Calrevel.Common;
using Calrevel.Elements;
using Calrevel.Licensing;
using Calrevel.SystemManager;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;

namespace Calrevel.CommandProcessor
{
	public partial class StringCommandProcessor : StringCommandProcessorBase
	{
		#region String Command Processing

		bool _wakeupRequestIsReady = false;

		/// <summary>
		/// used for legacy support 
		/// </summary>
		protected bool UseLegacyApi
		{
			get
			{
				// With no system or no frame configuration, for example before Startup or after
				// Shutdown, the current API is assumed.
				if ((sys == null) || (sys.FrameConfiguration == null))
				{
					return false;
				}
				return sys.FrameConfiguration.UseLegacyApi;
			}
		}

		protected int LayerIdOffset
		{
			// processEncodedDevices subtracts this value from a device layer. Under the legacy API
			// a layer of 3 becomes 3 - (-2) = 5; otherwise it stays 3.
			get {
				if (UseLegacyApi)
				{
					return -2;
				}
				return 0;
			}
		}


		/// <summary>
		/// cache the last used slides to support re-apply slide commands 
		/// </summary>
		protected SortedList<int, SlideLayoutEntry> lastUsedSlideLayers = new SortedList<int, SlideLayoutEntry>();


		/// <summary>
		/// Maps numeric alignment codes 0 to 26 onto AlignmentEffect values. The constructor
		/// replaces the instance created here and fills it, which a readonly field allows inside a
		/// constructor.
		/// </summary>
		protected readonly SortedList<int, AlignmentEffect> alignmentEffectLookup = new SortedList<int, AlignmentEffect>();

		/// <summary>
		/// used for slide command processing
		/// </summary>
		protected SlideEffectBuilder slideBuilder = new SlideEffectBuilder();

		/// <summary>
		/// used for request command processing
		/// </summary>
		protected SystemMgr sys = null;
		/// <summary>
		/// -1 means no script is tracked. sys_ScriptRun compares incoming script events against
		/// this id.
		/// </summary>
		protected int lastScriptID = -1;
		/// <summary>
		/// Holds the latest cue reported for lastScriptID, and -1 until such an event arrives.
		/// </summary>
		protected int lastCueID = -1;

		/// <summary>
		/// Fills the alignment table. The codes follow the alphabetical order of the effect names.
		/// SortedList.Add throws on a duplicate key, so each code may appear only once.
		/// </summary>
		public StringCommandProcessor()
		{
			alignmentEffectLookup = new SortedList<int, AlignmentEffect>();
			alignmentEffectLookup.Add(0, AlignmentEffect.AlignBottom);
			alignmentEffectLookup.Add(1, AlignmentEffect.AlignCenter);
			alignmentEffectLookup.Add(2, AlignmentEffect.AlignLeft);
			alignmentEffectLookup.Add(3, AlignmentEffect.AlignMiddle);
			alignmentEffectLookup.Add(4, AlignmentEffect.AlignRight);
			alignmentEffectLookup.Add(5, AlignmentEffect.AlignTop);
			alignmentEffectLookup.Add(6, AlignmentEffect.CenterHorizontal);
			alignmentEffectLookup.Add(7, AlignmentEffect.CenterVertical);
			alignmentEffectLookup.Add(8, AlignmentEffect.HorizontalDecrement);
			alignmentEffectLookup.Add(9, AlignmentEffect.HorizontalIncrement);
			alignmentEffectLookup.Add(10, AlignmentEffect.MakeHorizontalEqual);
			alignmentEffectLookup.Add(11, AlignmentEffect.MakeSameHeight);
			alignmentEffectLookup.Add(12, AlignmentEffect.MakeSameWidth);
			alignmentEffectLookup.Add(13, AlignmentEffect.MakeVerticallyEqual);
			alignmentEffectLookup.Add(14, AlignmentEffect.RemoveHorizontalSpacing);
			alignmentEffectLookup.Add(15, AlignmentEffect.RemoveVerticalSpacing);
			alignmentEffectLookup.Add(16, AlignmentEffect.SizeToDisplayHeight);
			alignmentEffectLookup.Add(17, AlignmentEffect.SizeToDisplayWidth);
			alignmentEffectLookup.Add(18, AlignmentEffect.SnapBottom);
			alignmentEffectLookup.Add(19, AlignmentEffect.SnapLeft);
			alignmentEffectLookup.Add(20, AlignmentEffect.SnapRight);
			alignmentEffectLookup.Add(21, AlignmentEffect.SnapTop);
			alignmentEffectLookup.Add(22, AlignmentEffect.StackHorizontal);
			alignmentEffectLookup.Add(23, AlignmentEffect.StackVertical);
			alignmentEffectLookup.Add(24, AlignmentEffect.SwapWindows);
			alignmentEffectLookup.Add(25, AlignmentEffect.VerticalDecrement);
			alignmentEffectLookup.Add(26, AlignmentEffect.VerticalIncrement);
		}

		/// <summary>
		/// The base handlers are registered first. SortedList.Add throws ArgumentException when a
		/// code is already present, so a new code must not repeat one added here or by the base
		/// class. The text passed with each handler is its description, not part of the command
		/// syntax.
		/// </summary>
		protected override void setCommandHandlers(SortedList<string, StringCommand> handlers)
		{
			base.setCommandHandlers(handlers);

			handlers.Add("BPL", new StringCommand(bpl_Handler, "Basic Preset Learn"));
			handlers.Add("BPR", new StringCommand(bpr_Handler, "Basic Preset Recall"));
			handlers.Add("ICR", new StringCommand(icr_Handler, "Input Config Recall"));
			handlers.Add("ICL", new StringCommand(icl_Handler, "Input Config Learn"));
			handlers.Add("ICS", new StringCommand(ics_Handler, "Input Config Raster Size"));
			handlers.Add("SIP", new StringCommand(sip_Handler, "Set Input Properties"));
			handlers.Add("SAV", new StringCommand(sav_Handler, "Force Server Save"));
			handlers.Add("RSC", new StringCommand(rsc_Handler, "Recall Script Cue"));
			handlers.Add("ASC", new StringCommand(asc_Handler, "Advance Script Cue"));
			handlers.Add("TRN", new StringCommand(trn_Handler, "Transition Layer(s)"));
			handlers.Add("KSZ", new StringCommand(ksz_Handler, "Keyframe Size"));
			handlers.Add("KPS", new StringCommand(kps_Handler, "Keyframe Position"));
			handlers.Add("KTL", new StringCommand(ktl_Handler, "Keyframe Learn Treatment"));
			handlers.Add("KTR", new StringCommand(ktr_Handler, "Keyframe Recall Treatment"));
			handlers.Add("SLD", new StringCommand(sld_Handler, "Still Load"));
			handlers.Add("SCL", new StringCommand(scl_Handler, "Still Clear"));
			handlers.Add("BTR", new StringCommand(btr_Handler, "Background Transition"));
			handlers.Add("BLD", new StringCommand(bld_Handler, "Background Load Image"));
			handlers.Add("KBD", new StringCommand(kbd_Handler, "Keyframe Border Adjust"));
			handlers.Add("KSH", new StringCommand(ksh_Handler, "Keyframe Shadow Adjust"));
			handlers.Add("KTP", new StringCommand(ktp_Handler, "Keyframe Transparency Adjust"));
			handlers.Add("CRP", new StringCommand(crp_Handler, "Crop Adjustment"));
			handlers.Add("SRA", new StringCommand(sra_Handler, "Source Apply to Layer(s)"));
			handlers.Add("RCR", new StringCommand(rcr_Handler, "Router Crosspoint Recall"));
			handlers.Add("QRC", new StringCommand(qrc_Handler, "Query Router Crosspoint(s)"));
			handlers.Add("FKR", new StringCommand(fkr_Handler, "Function Key Recall"));
			handlers.Add("ARO", new StringCommand(aro_Handler, "Aspect Ratio Offset"));
			handlers.Add("ILA", new StringCommand(ila_Handler, "Input Level Adjust"));
			handlers.Add("ILK", new StringCommand(ilk_Handler, "Input Luminance Key"));
			handlers.Add("ICK", new StringCommand(ick_Handler, "Input Color Key"));
			handlers.Add("LAP", new StringCommand(lap_Handler, "Layer Assign PixelSpace"));
			handlers.Add("RSN", new StringCommand(rsn_Handler, "Request Source Names"));
			handlers.Add("RAS", new StringCommand(ras_Handler, "Request Active Sources"));
			handlers.Add("RLC", new StringCommand(rlc_handler, "Request Layer Count"));
			handlers.Add("RAR", new StringCommand(rar_handler, "Request AspectRatio"));
			handlers.Add("FRZ", new StringCommand(frz_handler, "Freeze Layer(s)"));
			handlers.Add("SLR", new StringCommand(slr_handler, "Slide Layout Recall"));
			handlers.Add("PPE", new StringCommand(ppe_Handler, "Parallel PixelSpace Expansion"));
			handlers.Add("SCR", new StringCommand(scr_Handler, "Script Cue Request"));
			handlers.Add("RRC", new StringCommand(rrc_Handler, "Request Register Count"));
			handlers.Add("RRL", new StringCommand(rrl_Handler, "Request Register List"));
			handlers.Add("ARL", new StringCommand(arl_handler, "Apply Register to Layer"));
			handlers.Add("RBL", new StringCommand(rbl_Handler, "Request Basic Preset List"));
			handlers.Add("CSO", new StringCommand(cso_Handler, "Clear Still on Output"));
			handlers.Add("LSO", new StringCommand(lso_Handler, "Load Still on Output"));
			handlers.Add("RPS", new StringCommand(rps_Handler, "Request I/O Processor Status"));
			handlers.Add("ZPA", new StringCommand(zpa_handler, "Zoom / Pan Adjust"));
			handlers.Add("LAC", new StringCommand(lac_handler, "Layer Alignment Control"));
			handlers.Add("RPD", new StringCommand(rpd_Handler, "Request PixelSpace Definitions"));
			handlers.Add("LCK", new StringCommand(lck_Handler, "Learn Command Key"));
			handlers.Add("LCC", new StringCommand(lcc_Handler, "Layer Clone Control"));
			handlers.Add("RLK", new StringCommand(rlk_Handler, "Request Layer Keyframe"));
			handlers.Add("RLS", new StringCommand(rls_Handler, "Request Layer Source"));
			handlers.Add("DCK", new StringCommand(dck_Handler, "Delete Command Key"));
			handlers.Add("RCS", new StringCommand(rcs_Handler, "Request Connection Status"));
			handlers.Add("DSL", new StringCommand(dsl_Handler, "Detailed Source List"));
			handlers.Add("SRS", new StringCommand(srs_Handler, "Stop Running Scripts"));
			handlers.Add("RPN", new StringCommand(rpn_Handler, "Request Page Names"));
			handlers.Add("IRA", new StringCommand(ira_Handler,"Input Raster Adjustment"));
			handlers.Add("OFZ", new StringCommand(ofz_Handler,"Output Freeze"));
			handlers.Add("LSP", new StringCommand(lsp_Handler,"Layer Size and Position"));
			handlers.Add("OCS", new StringCommand(ocs_Handler, "Output Config Save"));
			handlers.Add("OCU", new StringCommand(ocu_Handler, "Output Config Undo/Cancel"));
			handlers.Add("OSP", new StringCommand(osp_Handler,"Output Set Property"));
	    	handlers.Add("OGP", new StringCommand(ogp_Handler,"Output Get Properties"));
	    	handlers.Add("ISP", new StringCommand(isp_Handler,"InputConfig Set Property"));
	    	handlers.Add("IGP", new StringCommand(igp_Handler,"InputConfig Get Properties"));
	    	handlers.Add("KSP", new StringCommand(ksp_Handler,"KeyFrame Set Property"));
	    	handlers.Add("KGP", new StringCommand(kgp_Handler,"KeyFrame Get Properties"));
			handlers.Add("OCR", new StringCommand(ocr_Handler, "Output Config Rotation"));
			handlers.Add("OCF", new StringCommand(ocf_Handler, "Output Config Format"));
			handlers.Add("OCM", new StringCommand(ocm_Handler, "Output Config Mode"));
			handlers.Add("OCB", new StringCommand(ocb_Handler, "Output Config Blend"));
			handlers.Add("OCC", new StringCommand(occ_Handler, "Output Config Connection"));
			handlers.Add("DMT", new StringCommand(dmt_Hanlder, "Device Mixer Transition"));
			handlers.Add("DMB", new StringCommand(dmb_Hanlder, "Device Mixer Bus Select"));
			handlers.Add("RSF", new StringCommand(rsf_Handler, "Request System FrameRate"));
			handlers.Add("SWA", new StringCommand(swa_Handler, "Swap Layers"));
			handlers.Add("RPM", new StringCommand(rpm_Handler, "Request PixelSpace Mappings"));
			handlers.Add("RRD", new StringCommand(rrd_Handler, "Request Register Details"));
			handlers.Add("AIR", new StringCommand(air_Handler, "Aspect Insensitive Resize"));
			handlers.Add("RIF", new StringCommand(rif_Handler, "Request Image File"));
			handlers.Add("TPL", new StringCommand(tpl_Handler, "Test Pattern Load"));
			handlers.Add("TPC", new StringCommand(tpc_Handler, "Test Pattern Clear"));
			handlers.Add("RSCC", new StringCommand(rscc_Handler, "Request Script CueData Count"));
			handlers.Add("RSCD", new StringCommand(rscd_Handler, "Request Script CueData Details"));
			handlers.Add("RSEC", new StringCommand(rsec_Handler, "Request Script Element Count"));
			handlers.Add("ESSC", new StringCommand(essc_Handler, "Execute Special System Command"));
			handlers.Add("COI", new StringCommand(coi_Handler,"Capture Output Image"));
			handlers.Add("CII", new StringCommand(cii_Handler,"Capture Input Image"));
			handlers.Add("CLI", new StringCommand(cli_Handler,"Capture Layer Image"));
			handlers.Add("RSS", new StringCommand(rss_Handler,"Reset Stereo Signal"));
			handlers.Add("RFI", new StringCommand(rfi_handler, "Request Frame Info"));
			handlers.Add("MVCA", new StringCommand(mvca_Handler, "Multi-Viewer Clear All"));
			handlers.Add("MVAS", new StringCommand(mvas_Handler, "Multi-Viewer Add Single (PGM / PVW / Input / Output)"));
			handlers.Add("MVAC", new StringCommand(mvac_Handler, "Multi-Viewer Assign Content"));
			handlers.Add("MVKF", new StringCommand(mvkf_Handler, "Multi-Viewer Set Keyframe properties"));
			handlers.Add("MVPL", new StringCommand(mvpl_Handler, "Multi-Viewer Preset Learn"));
			handlers.Add("MVPR", new StringCommand(mvpr_Handler, "Multi-Viewer Preset Recall"));
			handlers.Add("MVST", new StringCommand(mvst_Handler, "Multi-Viewer Titling"));
			handlers.Add("MVQO", new StringCommand(mvqo_Handler, "Multi-Viewer Query Output"));
			handlers.Add("SRAT", new StringCommand(srat_Handler, "Source Apply to Tile"));
			handlers.Add("SRAG", new StringCommand(srag_Handler, "Source Apply to Tile Group"));
			handlers.Add("ATO", new StringCommand(ato_Handler, "Apply Theme to Output Tile"));
			handlers.Add("RHWC", new StringCommand(rhwc_Handler, "Request Hardware Config Data Dump"));
			handlers.Add("RHWS", new StringCommand(rhws_Handler, "Request Hardware Status Data Dump"));
			handlers.Add("OMSL", new StringCommand(omsl_Handler, "OpMon Set Large Tile"));
			handlers.Add("OMSS", new StringCommand(omss_Handler, "OpMon Set Small Tile"));
			handlers.Add("OMSD", new StringCommand(omsd_Handler, "OpMon Set Dimensions"));
		}

		/// <summary>
		/// Processes command.
		/// </summary>
		/// <param name="cmd">CMD.</param>
		public override StringCommandError ProcessCommand(string cmd, out string response)
		{
			// Any exception from the device-token rewrite or from dispatch ends up here, for
			// example when sys is null. It is logged as a warning, the out parameter is set to an
			// empty string, and Execution is returned.
			try
			{
				// The rewrite happens before the base class parses the command, so handlers only
				// ever see plain layer numbers where device tokens were.
				string newCmd = processEncodedDevices(cmd);
				return base.ProcessCommand(newCmd, out response);
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, ex.Message);
				response = string.Empty;
				return StringCommandError.Execution;
			}
		}



		/// <summary>
		/// The regex is case-sensitive: it matches only "&lt;DVCE", one digit, a colon and
		/// "PGM&gt;" or "PVW&gt;". Only device indexes 0 to 9 can be encoded. A token whose device
		/// does not exist is left in the string unchanged. Example: "&lt;DVCE2:PGM&gt;" splits into
		/// "&lt;DVCE2" and "PGM&gt;", which gives device 2 on the Program bus.
		/// </summary>
		protected string processEncodedDevices(string cmd)
		{
			string result = cmd;
			// A Regex is built on every call. Each match is an exact token, so Replace below swaps
			// every occurrence of that token in the command at once.
			Regex reg = new Regex("<DVCE[0-9]:(PGM>|PVW>)");
            foreach (Match m in reg.Matches(cmd))
            {
				string[] toks = m.Value.Split(new char[] { ':'});
				// The device index is the last character of the first part, which the pattern
				// guarantees is a single digit.
				int index = int.Parse(toks[0].Substring(toks[0].Length - 1));
				MixerBus bus = MixerBus.Preview;
				// Any match that is not PGM falls through to the Preview default. The
				// case-insensitive compare does not widen what the regex accepts.
				if(string.Compare(toks[1],"pgm>",true) == 0)
				{
					bus = MixerBus.Program;
				}
				// Needs sys from Startup. If sys is null this throws, and ProcessCommand reports
				// Execution.
				ControlDevice dvce = sys.GetDevice(index);
				if (dvce == null)
					continue;

				// make sure the device is normalized
				dvce.NormalizeDevice(sys);

				// The Program bus maps to the device's top layer and Preview to its bottom layer.
				// NormalizeDevice runs just before, so both values come from a normalized device.
				int layer = ((bus == MixerBus.Program) ? dvce.TopLayer : dvce.BotLayer);
				layer -= this.LayerIdOffset;

               // Example: device 2 with TopLayer 4 under the legacy API turns "<DVCE2:PGM>" into
               // "6" everywhere in the command.
               result = result.Replace(m.Value, layer.ToString());
            }
			return result;
		}

		/// <summary>
		/// The licensing signature is built from the current system manager.
		/// </summary>
		protected override LicenseHardwareInformation GetHardwareInformation()
		{
			return LicensedOptions.GenerateHardwareSignature(sys);
		}

		/// <summary>
		/// Keeps the manager for all later handler calls and subscribes to its script-run event. A
		/// null manager is stored but not subscribed to.
		/// </summary>
		public void Startup(SystemMgr sys)
		{
			base.Startup(sys);
			this.sys = sys;
            if (sys != null)
                sys.ScriptRun += sys_ScriptRun;
		}

		/// <summary>
		/// Unsubscribes before clearing sys, so sys_ScriptRun is not called afterwards. Commands
		/// that reach sys after this throw and are reported as errors.
		/// </summary>
		public override void Shutdown()
		{
            if (sys != null)
            {
                sys.ScriptRun -= sys_ScriptRun;
                this.sys = null;
            }
		}

        /// <summary>
        /// Events for scripts other than the tracked one are ignored. The completion flag plays no
        /// part here.
        /// </summary>
        private void sys_ScriptRun(object sender, int scriptID, int cue, bool complete)
        {
            if (scriptID == this.lastScriptID)
            {
                this.lastCueID = cue;
            }

        }

		/// <summary>
		/// Token layout: [3] pattern type, [4] outline, [5] center circle, [6] X, [7] grid, [8..10]
		/// background RGB, [9..13] continuing with [11..13] foreground RGB, and [14] animation.
		/// Every field after the type is optional. Flags count as on only when they parse to a
		/// value above zero. Colors must parse as 0 to 255, or byte.Parse throws.
		/// </summary>
		private TestPatternData ParseTestPatternData(string cmd)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);

			// The type is read before the length check below. The caller tpl_Handler already
			// requires at least four tokens, so index 3 exists.
			TestPatternType type = (TestPatternType)int.Parse(toks[3]);

			// check for sufficient arguments
			if(toks.Length >= 4)
			{
				bool outlineEnable = false;
				bool centerCircleEnabled = false;
				bool xEnable = false;
				bool gridEnable = false;
                // animation setting (non-zero: start animation / 0: stop animation)
                bool animationEnable = false;

				// initialize color to white if not specified
				byte bgR = 0;
				byte bgG = 0;
				byte bgB = 0;
				byte fgR = byte.MaxValue;
				byte fgG = byte.MaxValue;
				byte fgB = byte.MaxValue;

				// check for outline
				if (toks.Length > 4)
					outlineEnable = (int.Parse(toks[4]) > 0);

				// check for center circle
				if (toks.Length > 5)
					centerCircleEnabled = (int.Parse(toks[5]) > 0);

				// check for X
				if (toks.Length > 6)
					xEnable = (int.Parse(toks[6]) > 0);

				// check for Grid
				if (toks.Length > 7)
					gridEnable = (int.Parse(toks[7]) > 0);

				// process background color
				if (toks.Length > 8)
					bgR = byte.Parse(toks[8]);
				if (toks.Length > 9)
					bgG = byte.Parse(toks[9]);
				if (toks.Length > 10)
					bgB = byte.Parse(toks[10]);

				// process foreground color
				if (toks.Length > 11)
					fgR = byte.Parse(toks[11]);
				if (toks.Length > 12)
					fgG = byte.Parse(toks[12]);
				if (toks.Length > 13)
					fgB = byte.Parse(toks[13]);

				// process animation setting
                if (toks.Length > 14)
				{
					// Unlike the other fields, a non-numeric animation value does not throw. It
					// just leaves animation off.
					int iTmp;
				    bool bRet = int.TryParse(toks[14],out iTmp);
					animationEnable = bRet && (iTmp != 0);
				}
			    

				Color background = new Color(bgR, bgG, bgB);
				Color foreground = new Color(fgR, fgG, fgB);

				// Example tokens [TPL, 2, 1, 3, 1, 0, 0, 1, 0, 0, 255] give pattern type 3 with
				// outline and grid on and a blue background on a white foreground. The
				// multiple-circles option is always off here.
				TestPatternData data = new TestPatternData()
				{
					Type = type,
					BackgroundColor = (uint)background,
					ForegroundColor = (uint)foreground,
					IsXEnabled = xEnable,
					IsCirclesEnabled = false,
					IsCenterCircleEnabled = centerCircleEnabled,
					IsOutlineEnabled = outlineEnable,
					IsGridEnabled = gridEnable,
                    IsAnimationEnabled = animationEnable
				};

				return data;
			}
			else
			{
				TraceQueue.Error(this, "Not enough Args.");
				return null;
			}
		}

		/// <summary>
		/// Arguments are target type, target index and pattern type, then the optional fields read
		/// by ParseTestPatternData. A target type of 0 means a PixelSpace, 1 a layer on the Program
		/// bus, 2 an output and 3 an input.
		/// </summary>
		private StringCommandError tpl_Handler(string cmd, ref string responseData)
		{
			TraceQueue.Info(this, "Test Pattern Load cmd：　" + cmd);
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks == null || toks.Length == 0)
				return StringCommandError.ArgCount;
			// A parse failure, including an out-of-range color inside ParseTestPatternData, is
			// caught below and reported as Execution rather than ArgValue.
			try
			{
				// at least 3 arguments required
				if(toks.Length < 4)
				{
					TraceQueue.Error(this, "Not enough Args ");
					return StringCommandError.ArgCount;
				}

				// evaluate command type
				int tgtType = int.Parse(toks[1]);
				int tgtIndex = int.Parse(toks[2]);
				
				// The helper splits the original command again instead of reusing toks.
				TestPatternData data = ParseTestPatternData(cmd);
				if (data == null)
				{
					TraceQueue.Error(this, "Test pattern args are wrong.");
					return StringCommandError.ArgValue;
				}

				// An unknown target type is the only case in this handler that returns ArgValue
				// after parsing succeeds.
				switch (tgtType)
				{
					case 0:
						sys.GenerateTestPatternForPixelSpace(data, tgtIndex, true, true);
						break;

					case 1:
						sys.GenerateTestPatternForLayer(data, MixerBus.Program, tgtIndex, true, true );
						break;

					case 2:
						sys.GenerateTestPatternForOutput(data, tgtIndex, true, true );
						break;

					case 3:
						sys.GenerateTestPatternForInput(data, tgtIndex, true, true );
						break;

					default:
						TraceQueue.Error(this, "Error at target value: " + tgtType.ToString());
						return StringCommandError.ArgValue;
				}

				return StringCommandError.Success;
			}
			catch
			{
				TraceQueue.Error(this, "Error during Execution ");
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// Uses the same target types and index layout as tpl_Handler and needs no pattern
		/// arguments. Clearing always acts on the Program bus when the target is a layer.
		/// </summary>
		private StringCommandError tpc_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks == null || toks.Length == 0)
				return StringCommandError.ArgCount;
			// A non-numeric type or index throws and is reported as Execution.
			try
			{
				// at least 2 arguments required
				if(toks.Length < 3)
				{
					TraceQueue.Error(this, "Not enough Args.");
					return StringCommandError.ArgCount;
				}

				// evaluate command type
				int tgtType = int.Parse(toks[1]);
				int tgtIndex = int.Parse(toks[2]);

				switch (tgtType)
				{
					case 0:
						sys.ClearTestPatternOnPixelSpace(tgtIndex);
						break;

					case 1:
						sys.ClearTestPatternOnLayer(MixerBus.Program, tgtIndex);
						break;

					case 2:
						sys.ClearTestPatternOnOutput(tgtIndex);
						break;

					case 3:
						sys.ClearTestPatternOnInput(tgtIndex);
						break;

					default:
						TraceQueue.Error(this, "Error at target value: " + tgtType.ToString());
						return StringCommandError.ArgValue;
				}

				return StringCommandError.Success;
			}
			catch
			{
				TraceQueue.Error(this, "Error during Execution ");
				return StringCommandError.Execution;
			}
		}

		/// <summary>
		/// The nested try separates two failures. A bad preset id is caught by the outer block as
		/// ArgValue, and a failure inside LearnBasicPreset is caught by the inner block as
		/// Execution.
		/// </summary>
		private StringCommandError bpl_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks == null || toks.Length == 0)
				return StringCommandError.ArgCount;
			try
			{
				// at least 1 argument required
				if(toks.Length < 2)
				{
					TraceQueue.Error(this, "Not enough Args ");
					return StringCommandError.ArgCount;
				}

				// evaluate target
				int ID = int.Parse(toks[1]);

				// Only the learn call is inside this inner try, so its exceptions are reported as
				// Execution and never reach the outer ArgValue catch.
				try
				{
					sys.LearnBasicPreset(ID);
				}
				catch
				{
					TraceQueue.Error(this, "Error during Execution ");
					return StringCommandError.Execution;
				}
			}
			catch
			{
				return StringCommandError.ArgValue;
			}

			return StringCommandError.Success;
		}

		/// <summary>
		/// Arguments are the preset id and an optional duration. As in bpl_Handler, parse errors
		/// return ArgValue and failures during recall return Execution.
		/// </summary>
		private StringCommandError bpr_Handler(string cmd, ref string responseData)
		{
			string[] toks = cmd.Split(cmdDelimiter, MAX_VALUES_IN_COMMAND_STRING);
			if (toks == null || toks.Length == 0)
				return StringCommandError.ArgCount;
			try
			{
				// at least 1 argument required
				if(toks.Length < 2)
				{
					TraceQueue.Error(this, "Not enough Args ");
					return StringCommandError.ArgCount;
				}

				// evaluate target
				int ID = int.Parse(toks[1]);

				// When no third token is given, the duration is 60. A third token that is not a
				// number throws and is reported as ArgValue.
				int duration = 60;
				if (toks.Length >= 3)
					duration = int.Parse(toks[2]);


				try
				{
					// The lookup only serves to log a missing preset. The recall still goes ahead,
					// so what happens for an unknown id depends on ApplyBasicPreset.
					BasicPreset preset = sys.GetBasicPreset(ID);
					if (preset == null)
						TraceQueue.Error(this, "Preset not present");

					sys.ApplyBasicPreset(ID, duration);
				}
				catch
				{
					TraceQueue.Error(this, "Error Executing Basic Preset Recall ");
					return StringCommandError.Execution;
				}
			}
			catch
			{
				return StringCommandError.ArgValue;
			}

			return StringCommandError.Success;
		}
		#endregion		
	}
}
