using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using FENVAVEL.Data;
using FENVAVEL.Logging;
using Calrevel.CommandProcessor;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Elements
{
	[Serializable]
	public class ElementMixEffect : ElementBase
	{
		#region Properties

		public int MixEffectID {get;set;} = -1;

		#endregion

		#region Initialization/Cloning

		/// <summary>
		/// Initializes a new instance of the ElementMixEffect class.
		/// </summary>
		public ElementMixEffect() : base(ElementType.MixEffect)
		{
		}

		public ElementMixEffect(LayerBase layer) : base(ElementType.MixEffect)
		{
			KeyFrames.Add(0,layer.KeyFrame);
			IVideoContent video = layer.UnwrapCurrentContent();
			FENVAVEL.Data.ContentType type = video is Still ? FENVAVEL.Data.ContentType.Still : FENVAVEL.Data.ContentType.Input;
			Contents[0] = new ContentData(type,video?.Name);
			MixEffectID = (layer.CurrentContent as MixEffectBase)?.Id ?? -1;
			StartLayer = (ushort)layer.LayerID;
			if (layer.PixelSpace!=null) PixelSpaceID = layer.PixelSpace.Id;
			layer.LastElement = this;
		}

		/// <summary>
		/// Initializes a new instance of the ElementMixEffect class.
		/// </summary>
		public ElementMixEffect(ElementBase copyFrom) : base(ElementType.MixEffect)
		{
			CopyFrom(copyFrom);
		}

		#endregion

		#region ElementBase Overrides

		public override string ToString()
		{
			// Shows the name of the first content, or nothing when there is none.
			return base.ToString()+" ("+Contents?.FirstOrDefault().Value+")";
		}

		public override void CopyFrom(ElementBase e)
		{
			// The ID is copied only from another mix effect element; the base data is copied in
			// every case.
			if (e as ElementMixEffect is ElementMixEffect me)
			{
				MixEffectID = me.MixEffectID;
			}
			base.CopyFrom(e);
			// This element always drives a single layer.
			NumLayers = 1;
		}

		public override ElementBase Clone() => new ElementMixEffect(this);

		public override bool IsValid(ISystemManager sys)
		{
			// Make sure MixEffect still exists
			MixEffectBase me = sys.GetMixEffect(MixEffectID);
			if (me==null) return false;

			// Make sure there's at least one content and one keyframe
			if (Contents.Count==0 || KeyFrames.Count==0) return false;

			// Make sure content still exists
			if (Contents.Values.Any(item=>item.Type==FENVAVEL.Data.ContentType.Input ? sys.GetSource(item.Name)==null : (item.Type==FENVAVEL.Data.ContentType.Still ? sys.GetStillByName(item.Name)==null : false))) return false;

			// If element is valid return TRUE
			return true;
		}

		public override void ForceValid(ISystemManager sys)
		{
			if (!IsValid(sys))
			{
				// Make sure all the content still exists
				for (int i=0;i<Contents.Count;)
				{
					int key = Contents.Keys[i];
					ContentData content = Contents[key];
					if (content.Type==FENVAVEL.Data.ContentType.Input && sys.GetSource(content.Name)==null)
					{
						Contents.Remove(key);
					}
					else if (content.Type==FENVAVEL.Data.ContentType.Still && sys.GetStillByName(content.Name)==null)
					{
						Contents.Remove(key);
					}
					else i++;
				}
				// With no content left, fall back to the first system source, creating one when
				// the system has none.
				if (Contents.Count==0)
				{
					Source source = sys.Sources.FirstOrDefault();
					if (source==null)
					{
						source = new Source("Source 1",-1,-1,-1);
						sys.Sources.Add(source);
					}
					Contents.Add(0,new ContentData(FENVAVEL.Data.ContentType.Input,source.Name));
				}

				// Make sure there's at least one keyframe in the key frames
				if (KeyFrames.Count==0)
				{
					KeyFrame keyFrame = new KeyFrame();
					keyFrame.HSize = 600;
					AddKeyFrame(0,keyFrame);
				}
			}
		}

		#endregion

		#region Object Overrides

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Two elements are equal only if both are mix effect elements with the same ID and the
			// base comparison also holds.
			if (obj as ElementMixEffect is ElementMixEffect me)
			{
				if (me.MixEffectID != MixEffectID) return false;
				return base.Equals(obj);
			}
			return false;
		}

		#endregion

		#region Element Running Methods

		/// <summary>
		/// Runs an element on a layer.
		/// </summary>
		/// <param name="masterLayer">The layer the element was run on.</param>
		/// <param name="cueOffset">The offset in cues from when the element was selected.</param>
		/// <remarks>
		/// Basically, the way this works is it is meant to be sent cues from the point of view
		/// of when the element was selected.  So the first cue would be 0 (ie. the cue when content
		/// was selected), and it increments from there.  Exiting the element we will pass a cue
		/// of -1 to let it know it's leaving and what to do about it.  Upon selecting an element
		/// you should call Run() once with the OnCue parameter set with a -1.  That will take it
		/// off air while it loads the new content and cue the layer to it.  Then call Run() again
		/// once with a 0, which will take the commands again to put it on-air with the OnEffect.
		/// When cuing to a new content you basically do the same thing as you would entering the
		/// element except you need to pass in the correct value for StartFromCurrentLayer.
		/// Auto-run-on is what happens when the element auto-starts on when inserted into a script.
		/// This typically happens when the script is already running and auto-starts elements will
		/// be started.  Outside of this case you will generally call this method twice when running
		/// an element.  First time you will pass in -1, and the element will load in the content
		/// and cue it to a position ready to run it on.  Then the next time you should pass in a 0.
		/// </remarks>
		public override void Run(SystemMgr sys, LayerBase masterLayer, int scriptID, int cueOffset)
		{
			// Duration of the fast mix-off used before the layer is re-cued.
			int OFF_TIME = 60;
			this.sys = sys;

			if (Disabled || masterLayer==null)
			{
				// A zero timeout only samples the handle and does not block.
				WaitHandle?.WaitOne(0);
				return;
			}

			// Get applicable global settings, if applicable
			int onRate = MixOnRate;
			int offRate = MixOffRate;
			if (!OverrideGlobalSettings && sys.FrameConfiguration.EnableElementsGlobalSettings)
			{
				onRate = sys.FrameConfiguration.ElementsGlobalMixOnRate;
				offRate = sys.FrameConfiguration.ElementsGlobalMixOffRate;
			}

			// Preview-only scripting treats every layer as a preview layer, so slaves are taken
			// from the preview bus.
			bool previewRun = masterLayer.IsPreviewLayer || sys.PreviewOnlyScriptingEnabled;

			// Figure out the driving source from the cue offset
			IVideoContent source = sys.GetVideoContent(GetDrivingSourceNameAtCueOffset(sys,cueOffset));
			if (source==null)
			{
				TraceQueue.Warn(this,"Failed to get driving source for cue offset {0} on layer {1}.  Exiting element run.",cueOffset,StartLayer+1);
				return;
			}

			// Remove the master layer from the slave layers if it's there
			if (Slaves.ContainsID(masterLayer.LayerID)) Slaves.Remove(masterLayer.LayerID);

			// Build a list of layers to work on
			SortedList<Calrevel.Common.LayerBase,SlaveLayerConfig> layers = new SortedList<Calrevel.Common.LayerBase,SlaveLayerConfig>();
			layers.Add(masterLayer,null);
			foreach (int layerID in Slaves.Keys)
			{
				Calrevel.Common.LayerBase layer = sys.GetLayer(previewRun ? MixerBus.Preview : masterLayer.Bus,layerID);
				if (layer!=null && !layers.ContainsKey(layer)) layers.Add(layer,Slaves[layerID]);
			}

			bool visible = true;
			bool position = true;
			bool content = true;
			bool preResidence = true;
			// Each check turns false as soon as any layer in the group fails it, and later layers
			// no longer test it.
			foreach (LayerBase layer in layers.Keys)
			{
				SlaveLayerConfig config = layers[layer];

				// Check visible
				if (visible)
				{
					if (!layer.IsVisible)
					{
						visible = false;
					}
					else
					{
						PixelSpace pixelSpace = sys.GetPixelSpace(PixelSpaceID);
						if (config!=null && config.IsOverrideFlagSet(SlaveLayerFlags.PixelSpace)) pixelSpace = sys.GetPixelSpace(config.PixelSpaceID);
						if (pixelSpace!=null)
						{
							// On cue 0 and in preview runs the layer is expected to be in the
							// preview pixel space, so it is compared against that space instead.
							if (cueOffset==0 || previewRun) pixelSpace = sys.GetPreviewPixelSpace(pixelSpace.Id);
							if (layer.PixelSpace==null || layer.PixelSpace!=pixelSpace) visible = false;
						}
					}
				}

				// Check position
				if (position)
				{
					KeyFrame keyFrame = GetDrivingKeyFrameAtCueOffset(cueOffset);
					if (config!=null && config.IsOverrideFlagSet(SlaveLayerFlags.SizePos))
					{
						keyFrame = new KeyFrame(keyFrame);
						keyFrame.HPos += config.HOffset;
						keyFrame.VPos += config.VOffset;
					}
					if (!layer.KeyFrame.Equals(keyFrame)) position = false;
				}

				// Check residence
				if (preResidence)
				{
					MixEffectBase me = layer.CurrentContent as MixEffectBase;
					if (me==null || me.Id!=MixEffectID)
					{
						preResidence = false;
					}
					else
					{
						while (me.IsMixing) Thread.Sleep(16);
					}
				}

				// Check content
				if (content)
				{
					if (layer==masterLayer)
					{
						if (!isContentMatched(sys,layer,source,cueOffset)) content = false;
					}
				}
			}

			// Exit if needed
			if (cueOffset==0 && !masterLayer.IsPreviewLayer && masterLayer.PixelSpace!=null && masterLayer.PixelSpace.IsProgram && preResidence)
			{
				WaitHandle?.WaitOne(0);
				return;
			}

			PixelSpace pxs = previewRun ? sys.GetPreviewPixelSpace(PixelSpaceID) : sys.GetPixelSpace(PixelSpaceID);
			PixelSpace prxs = sys.GetPreviewPixelSpace(PixelSpaceID);
			KeyFrame keyFrame2 = GetDrivingKeyFrameAtCueOffset(cueOffset);
			if (pxs==null)
			{
				WaitHandle?.WaitOne(0);
				return;
			}

			TraceQueue.Info(this,"Running Element at Cue Offset "+cueOffset);
			if (!visible)
			{
				// A layer that has to move into another pixel space must have its keyframe applied
				// again.
				position = false;

				// Remove elements from all running layers before mixing off
				foreach (LayerBase layer in layers.Keys)
				{
					layer.LastElement = null;
					// Program layers mix off; layers in other spaces are hidden at once.
					if (layer.IsVisible && layer.PixelSpace!=null && layer.PixelSpace.IsProgram)
					{
						layer.MixOff(OFF_TIME);
					}
					else if (layer.IsVisible)
					{
						layer.IsVisible = false;
					}
				}
				foreach (LayerBase layer in layers.Keys)
				{
					while (layer.IsMixingOff) Sleep(16);
				}

				// Change to the correct pixel space
				foreach (LayerBase layer in layers.Keys)
				{
					PixelSpace tpxs = pxs;
					SlaveLayerConfig config = layers[layer];
					if (config!=null && config.IsOverrideFlagSet(SlaveLayerFlags.PixelSpace)) tpxs = sys.GetPixelSpace(config.PixelSpaceID);
					if (tpxs!=null && cueOffset==0) tpxs = sys.GetPreviewPixelSpace(tpxs.Id);
					if (tpxs!=null) layer.ApplyPixelSpace(tpxs);
				}
			}

			// Setup the layer state information
			masterLayer.LastScript = scriptID;
			masterLayer.LastCueOffset = cueOffset;
			masterLayer.LastElement = this;
			
			// A smooth content swap only happens on a later cue that has its own keyframe, while
			// the master already shows this effect on its ME bus and is not mixing off.
			bool smoothContentTransition = cueOffset>0 && KeyFrames.ContainsKey(cueOffset) && content && masterLayer.IsVisible && !masterLayer.IsMixingOff && masterLayer.ActiveBus==MixerBus.ME;
			// Set when the layer is off position and cannot morph there from its current keyframe,
			// so it has to jump to the keyframe instead of moving.
			bool smoothPositionTransition = !position && !masterLayer.CanSmoothTransitionToKeyFrame(keyFrame2);
			// Mix the layer off unless it already holds this effect and can move to the keyframe
			// in place; a pixel space that differs from the element's also forces the mix off.
			if (!(!smoothPositionTransition && preResidence) || (masterLayer.PixelSpace!=null && masterLayer.PixelSpace.Id!=PixelSpaceID))
			{
				if (masterLayer.IsVisible)
				{
					if (masterLayer.PixelSpace?.IsProgram??false) masterLayer.MixOff(OFF_TIME);
					else masterLayer.IsVisible = false;
				}
			}
			while (masterLayer.IsMixingOff) Sleep(16);

			// Get a reference to the mix effect
			MixEffectBase effect = sys.GetMixEffect(MixEffectID);
			if (effect==null)
			{
				TraceQueue.Warn(this,"Failed to get reference to mix effect ID {0} on layer {1}.  Exiting element run.",MixEffectID,StartLayer+1);
				return;
			}
			
			if (!preResidence)
			{
				foreach (LayerBase layer in layers.Keys)
				{
					// Put the mix effect on every layer in the group so that its buses drive them.
					layer.ApplyContent(effect,false,false);
				}
			}

			// Cue the layer to the correct content
			if (!content)
			{
				while (effect.IsMixing) Thread.Sleep(16);
				if (masterLayer.IsPreviewLayer)
				{
					effect.ApplyContent(MixEffectBus.Bottom,source);
				}
				else
				{
					// On the target pixel space, a visible layer gets the new source on the bottom
					// bus and mixes to it over the keyframe duration; a hidden layer gets it on
					// the top bus with no mix.
					if (masterLayer.PixelSpace==pxs)
					{
						if (masterLayer.IsVisible)
						{
							effect.ApplyContent(MixEffectBus.Bottom,source);
							effect.Mix(keyFrame2.Duration);
						}
						else
						{
							effect.ApplyContent(MixEffectBus.Top,source);
						}
					}
					else if (masterLayer.PixelSpace==prxs)
					{
						// On the preview pixel space, cue 0 and preview runs load the bottom bus;
						// later cues load the top bus.
						MixEffectBus bus = cueOffset==0 || previewRun ? MixEffectBus.Bottom : MixEffectBus.Top;
						effect.ApplyContent(bus,source);
					}
				}
				// New content always forces the keyframe to be applied again below.
				position = false;
			}

			// Cue the mix effect
			bool morphAfterContent = false;

			// Check if layer is visible.  If so, this run is a content swap
			if (!masterLayer.IsVisible)
			{
				// A hidden layer can jump straight to the keyframe, unless a smooth content
				// transition will handle the move.
				if (!position && !smoothContentTransition)
				{
					masterLayer.ApplyKeyFrame(keyFrame2);
					masterLayer.ApplyBorderSettings(true);
				}
			}
			// Check if swapping content on a preview layer or into the mix effect's other bus
			else if (masterLayer.PixelSpace==pxs && pxs!=prxs)
			{
				// Change content top/bottom on ME, if necessary
				morphAfterContent = !position;
			}
			// Check if swapping content on a preview
			else if (masterLayer.PixelSpace==prxs && prxs!=null)
			{
				// If not fitting the rules it must mean content is getting swapped but keyframe is staying the same (ie. keeping content transition in place)
				if (!position)
				{
					masterLayer.ApplyKeyFrame(keyFrame2);
					masterLayer.ApplyBorderSettings(true);
				}
			}

			// Move the keyframe
			WaitHandle?.WaitOne(16);
			if (morphAfterContent) masterLayer.MorphToKeyFrame(keyFrame2,keyFrame2.Duration);
			// Move to the keyframe
			if (cueOffset==0)
			{
				// Cue to first frame
				if (prxs!=null)
				{
					masterLayer.IsVisible = true;
				}
			}
			else if (cueOffset==1 && !masterLayer.IsPreviewLayer)
			{
				// This is a bit of a hack right now, but what should happen is cuing from cue 0 -> 1, the effect comes out on air, then when we cue from
				// cue 1 -> 2 the transition to the new location will begin.  We need to take over this cue to get around the hardcoded cue forward to 1 -> 2.
				if (KeyFrames.ContainsKey(1) && !masterLayer.IsVisible)
				{
					masterLayer.ApplyKeyFrame(KeyFrames[0]);
					masterLayer.ApplyBorderSettings(true);

					KeyFrame keyFrame = KeyFrames[1];
					masterLayer.MorphToKeyFrame(keyFrame,keyFrame.Duration);
					masterLayer.MixOn(onRate);
				}
				else if (!masterLayer.IsVisible)
				{
					int rate = onRate;
					if (OnEffectType!=Net.SlideTransitionType.Cut)
					{
						// Build a slide from off into position
						SlideEffectBuilder builder = new SlideEffectBuilder();
						SlideTargetDefinition target = SlideTargetDefinition.BuildForSource(sys,Contents[0]?.Name,PixelSpaceID,GetDrivingKeyFrameAtCueOffset(0));
						target.TransitionType = OnEffectType;
						target.MixDuration = onRate;
						target.TransitionDuration = onRate;
						Effect fx = builder.BuildEffect(sys,target);
						if (fx!=null)
						{
							// The builder may change the mix duration, so the mix-on rate is taken
							// back from the target.
							rate = target.MixDuration;
							masterLayer.RunEffect(fx);
						}
					}
					else if (OnEffectID>=0)
					{
						// Run an effect on-air
						Effect onEffect = sys.GetEffect(OnEffectID);
						if (onEffect!=null) masterLayer.RunEffect(onEffect);
					}
					masterLayer.MixOn(rate);
				}
				else if (masterLayer.Transparency!=keyFrame2.Transparency)
				{
					masterLayer.MixTo(keyFrame2.Duration,keyFrame2.Transparency);
				}
			}
			else if (cueOffset<NumCues || (masterLayer.IsPreviewLayer && cueOffset==NumCues))
			{
				if (masterLayer.IsPreviewLayer)
				{
					// Preview
					if (KeyFrames.ContainsKey(cueOffset))
					{
						masterLayer.ApplyKeyFrame(KeyFrames[cueOffset]);
						masterLayer.ApplyBorderSettings(true);
					}
					if (!masterLayer.IsVisible) masterLayer.IsVisible = true;
				}
				else if (KeyFrames.ContainsKey(cueOffset))
				{
					KeyFrame keyFrame = KeyFrames[cueOffset];
					if (smoothPositionTransition)
					{
						masterLayer.ApplyKeyFrame(keyFrame,false);
						masterLayer.ApplyBorderSettings(true);
						masterLayer.MixOn(onRate);
					}
					else
					{
						masterLayer.MorphToKeyFrame(keyFrame,keyFrame.Duration);
						// Mix on even when hidden, so the element can keep running while off air.
						if (!masterLayer.IsVisible) masterLayer.MixOn(onRate); // Needed for being able to continue running while off-air
						else if (masterLayer.Transparency!=keyFrame.Transparency) masterLayer.MixTo(keyFrame.Duration,keyFrame.Transparency);
					}
				}
				else
				{
					if (!masterLayer.IsVisible) masterLayer.MixOn(onRate); // Needed for being able to continue running while off-air
					else if (masterLayer.Transparency!=keyFrame2.Transparency) masterLayer.MixTo(keyFrame2.Duration,keyFrame2.Transparency);
				}
			}
			else if (cueOffset==NumCues)
			{
				if (masterLayer.IsVisible)
				{
					// On the final cue a missing keyframe gives null here, which selects the slide
					// or stored off effect below.
					KeyFrame keyFrame = KeyFrames[cueOffset];
					if (keyFrame!=null)
					{
						// Mix off and reverse morph at the same time, making sure they're syncronized at the end
						int mixOffDuration = offRate;
						int moveBackDuration = keyFrame.Duration;
						int sleepDiff = Math.Abs(mixOffDuration-moveBackDuration);
						if (smoothPositionTransition)
						{
							masterLayer.MixOff(mixOffDuration);
						}
						else if (mixOffDuration>moveBackDuration)
						{
							masterLayer.MixOff(mixOffDuration);
							Sleep(sleepDiff*16);
							masterLayer.MorphToKeyFrame(keyFrame,moveBackDuration);
						}
						else
						{
							masterLayer.MorphToKeyFrame(keyFrame,moveBackDuration);
							Sleep(sleepDiff*16);
							masterLayer.MixOff(mixOffDuration);
						}
					}
					else
					{
						int rate = offRate;
						if (!masterLayer.IsPreviewLayer)
						{
							if (OffEffectType!=Net.SlideTransitionType.Cut)
							{
								// Build a slide from position to off
								SlideEffectBuilder builder = new SlideEffectBuilder();
								SlideTargetDefinition target = SlideTargetDefinition.BuildForSource(sys,GetDrivingSourceNameAtCueOffset(sys,cueOffset)?.Name,PixelSpaceID,new KeyFrame(GetDrivingKeyFrameAtCueOffset(cueOffset)));
								target.TransitionType = OffEffectType;
								target.MixDuration = offRate;
								target.TransitionDuration = offRate;
								Effect fx = builder.BuildReverseEffect(sys,target);
								if (fx!=null)
								{
									rate = target.MixDuration;
									masterLayer.RunEffect(fx);
								}
							}
							else if (OffEffectID>=0)
							{
								Effect offEffect = sys.GetEffect(OffEffectID);
								if (offEffect!=null) masterLayer.RunEffect(sys.GetEffect(OffEffectID));
							}

							masterLayer.MixOff(rate);
						}
					}
				}
			}
			else if (cueOffset>NumCues)
			{
				if (masterLayer.IsVisible)
				{
					if (masterLayer.IsPreviewLayer) masterLayer.IsVisible = false;
					else masterLayer.MixOff(offRate);
				}
			}
		}

		#endregion

		#region Methods

		protected bool isContentMatched(SystemMgr sys,LayerBase layer,IVideoContent content,int cueOffset)
		{
			if (content==null) return false;
			MixEffectBase me = layer.CurrentContent as MixEffectBase;
			if (me==null || me.Id!=MixEffectID) return false;
			IVideoContent driving = layer.UnwrapCurrentContent();
			// A source set to use its backup matches when the layer shows the backup by name; any
			// other content must be the same instance.
			if (content as Source is Source source)
			{
				if (source.UseBackup)
				{
					if (driving?.Name!=source.BackupSource) return false;
				}
				else if (driving!=source)
				{
					return false;
				}
			}
			else if (driving!=content)
			{
				return false;
			}
			return true;
		}

		#endregion
	}
}
