using Calrevel.Common;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;

namespace Calrevel.SystemManager
{
	/// <summary>
	/// This is the internal surface of the system manager, for devices and services rather than
	/// outside clients.
	/// </summary>
	public interface ISystemManagerInternal
	{
		/// <summary>
		/// This is exposed internally to Device so that LoadPowerUpKeyFrame
		/// from the Device Manager can call this to restore input configs
		/// during the startup/restore.
		/// </summary>
		/// <param name="layer">The layer that will receive the input config.</param>
		/// <param name="ic">The input config to apply.</param>
		/// <param name="updateInput"><see langword="true"/> to refresh the current input source config; otherwise, <see langword="false"/>.</param>
		/// <param name="updateAlternateEyeIfApplicable">If the InputConfig needs to be copied to the alternate eye,
		/// this option will allow you to shut that off.</param>
		/// <param name="applyBorderAndShadow"><see langword="true"/> to apply the border and shadow; <see langword="false"/> otherwise.</param>
		void ApplyInputConfig(Calrevel.Common.LayerBase layer, Calrevel.Common.InputConfig ic, bool updateInput = true, bool updateAlternateEyeIfApplicable = true, bool applyBorderAndShadow = true);
		/// <summary>
		/// There are no defaults here, so every caller must decide whether the element is updated.
		/// </summary>
		void ApplyKeyFrame(Calrevel.Common.LayerBase layer, Calrevel.Common.KeyFrame kf, bool updateElement);
		/// <summary>
		/// Defaults leave the element alone, keep config mode and show messages; a non-null
		/// systemLayerModeOverride replaces the layer mode for this call only.
		/// </summary>
		SourceSelectionResult SelectSource(string name, Calrevel.Common.LayerBase layer, bool updateElement = false, bool clearConfigMode = false, bool suppressMessages = false, bool applyBorderAndShadow = true, Action complete = null, SystemLayerMode? systemLayerModeOverride = null);
		/// <summary>
		/// The complete callback is optional, so callers must not rely on it being called when they
		/// pass null.
		/// </summary>
		void SwapContent(Calrevel.Common.LayerBase layer, string contentName, bool isStillContent, Action complete = null);
		/// <summary>
		/// Crosspoints in additionalReservedCrosspoints count as taken while the route is chosen,
		/// in addition to those the layer already holds.
		/// </summary>
		bool SwitchToLayer(Calrevel.Common.Source source, Calrevel.Common.LayerBase layer, List<Calrevel.Peripherals.Routers.RouterCrosspoint> additionalReservedCrosspoints = null);
		/// <summary>
		/// The ref list collects the crosspoints this call switches, so the caller can see or
		/// release them afterwards; the other overload takes no such list.
		/// </summary>
		bool SwitchToLayer(Calrevel.Common.Source source, Calrevel.Common.LayerBase layer, ref List<Calrevel.Peripherals.Routers.RouterCrosspoint> crosspointsSwitched, List<Calrevel.Peripherals.Routers.RouterCrosspoint> additionalReservedCrosspoints, bool suppressMessages);
		/// <summary>
		/// The outputID is a hardware output number, not a layer index.
		/// </summary>
		OutputBase GetHardwareOutput(int outputID);
		/// <summary>
		/// This needs to be exposed to support legacy networked programs
		///
		/// Return the layer with the specified index. Defaults to PrimaryLayer.
		/// </summary>
		LayerBase GetLayer(int index);
		/// <summary>
		/// Return the layer with the specified <see cref="FENVAVEL.Data.MixerBus"/> and index. Defaults to PrimaryLayer.
		/// </summary>
		LayerBase GetLayer(FENVAVEL.Data.MixerBus bus, int index);
		/// <summary>
		/// This returns only visible layers, unlike GetLayer, which falls back to the primary
		/// layer.
		/// </summary>
		IList<LayerBase> GetVisibleLayers();
		/// <summary>
		/// Given a server ID returns a struct with information on that server, which
		/// is useful in services.
		/// </summary>
		/// <param name="guid">The ID associated with the server.</param>
		/// <returns>Information about the server</returns>
		Net.ServerInfo GetServerInfo(Guid guid);
		/// <summary>
		/// Given an IP address returns a struct with information on that server, which
		/// is useful in services.
		/// </summary>
		/// <param name="ipAddress">The ip address of the server.</param>
		/// <returns>Information about the server</returns>
		Net.ServerInfo GetServerInfo(string ipAddress);
	}
}
