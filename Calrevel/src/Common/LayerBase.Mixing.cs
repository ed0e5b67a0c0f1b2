using System;

namespace Calrevel.Common
{
	/// <summary>
	/// The layer's transparency: 0 opaque .. 255 invisible, faded by a MixerBase one field per
	/// vertical interrupt.
	/// </summary>
	public partial class LayerBase : IHardware
	{
		private readonly MixerBase _mixer = new MixerBase(MaxTransparency);

		public event Action<LayerBase> MadeInVisible;
		public event Action<LayerBase> MadeOpaque;

		partial void InitMixer() => _mixer.AppInit();
		partial void StepMixer(ulong viCount) => _mixer.VerticalInterruptProcessing(viCount);

		// The mixer drops its handlers once they have run, so they are hooked again for each fade.
		private void OnMixerMadeInVisible(MixerBase m) { IsVisible = false; MadeInVisible?.Invoke(this); }
		private void OnMixerMadeOpaque(MixerBase m) => MadeOpaque?.Invoke(this);

		#region Transparency
		public byte Transparency => (byte)_mixer.Transparency;
		public bool IsMixing => _mixer.IsMixing;
		public bool IsMixingOn => _mixer.IsMixingOn;
		public bool IsMixingOff => _mixer.IsMixingOff;

		public void ApplyTransparency(byte transparency) => ApplyTransparency(transparency, false);

		/// <summary>
		/// Sets the transparency; with write the hardware is written at once.
		/// </summary>
		public void ApplyTransparency(byte transparency, bool write)
		{
			_mixer.Transparency = transparency;
			_frameNeedsUpdate = true;
			if (write) writeKeyFrame();
		}

		/// <summary>
		/// MixOn that runs complete once the layer is opaque.
		/// </summary>
		public void MixOn(int dur, Action complete)
		{
			if (complete != null) OnceMadeOpaque(complete);
			MixOn(dur);
		}

		/// <summary>
		/// MixOff that runs complete once the layer is hidden.
		/// </summary>
		public void MixOff(int dur, Action complete)
		{
			if (complete != null) OnceMadeInVisible(complete);
			MixOff(dur);
		}

		private void OnceMadeOpaque(Action complete)
		{
			Action<LayerBase> h = null;
			h = l => { MadeOpaque -= h; complete(); };
			MadeOpaque += h;
		}

		private void OnceMadeInVisible(Action complete)
		{
			Action<LayerBase> h = null;
			h = l => { MadeInVisible -= h; complete(); };
			MadeInVisible += h;
		}

		/// <summary>
		/// Shows the layer and fades it to opaque over dur fields.
		/// </summary>
		public void MixOn(int dur)
		{
			IsVisible = true;
			_mixer.MadeOpaque -= OnMixerMadeOpaque;
			_mixer.MadeOpaque += OnMixerMadeOpaque;
			_mixer.MixOn(dur);
		}

		/// <summary>
		/// Fades the layer out over dur fields; it is hidden when the fade ends.
		/// </summary>
		public void MixOff(int dur)
		{
			_mixer.MadeInVisible -= OnMixerMadeInVisible;
			_mixer.MadeInVisible += OnMixerMadeInVisible;
			_mixer.MixOff(dur);
		}

		public void MixTo(int dur, int endTransparency)
		{
			_mixer.MadeInVisible -= OnMixerMadeInVisible;
			_mixer.MadeInVisible += OnMixerMadeInVisible;
			_mixer.MadeOpaque -= OnMixerMadeOpaque;
			_mixer.MadeOpaque += OnMixerMadeOpaque;
			_mixer.MixTo(dur, endTransparency);
		}

		/// <summary>
		/// Drops every handler waiting for the end of a fade or of an effect.
		/// </summary>
		public void ClearTransparencyHandlers()
		{
			MadeInVisible = null;
			MadeOpaque = null;
			ClearEffectCompleted();
		}
		#endregion

		#region IHardware
		public virtual void Startup() => _mixer.Startup();
		public virtual void AppInit() => _mixer.AppInit();
		public virtual void Shutdown() => _mixer.Shutdown();
		#endregion
	}
}
