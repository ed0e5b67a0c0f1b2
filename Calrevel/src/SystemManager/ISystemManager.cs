using System;
using System.Collections.Generic;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Edid;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.Common.Tiling;
using Calrevel.Elements;
using Calrevel.Hardware.Diagnostics;
using Calrevel.Peripherals.MachineControl;
using Calrevel.Peripherals.Routers;
using Calrevel.Edids;
using Calrevel.FunctionKeys;
using System.ServiceModel;
using FENVAVEL.Data.Multiviewer;

namespace Calrevel.SystemManager 
{

	/// <summary>
	/// This is the main public interface for the Systems Manager
	/// </summary>
	public interface ISystemManager : Testing.ITestManager
	{
		#region Events
		event EventHandler VerticalInterval;
		event EventHandler TimeChanged;
		event EventHandler Progress;
		event EventHandler EffectComplete;
		/// <summary>
		/// Raised with an int argument rather than EventArgs, so handlers receive the ID directly
		/// and cannot be attached as plain EventHandler delegates.
		/// </summary>
		event Action<int> InputConfigLoaded;
		/// <summary>
		/// Carries an int argument like InputConfigLoaded, so both need Action&lt;int&gt; handlers
		/// rather than EventHandler.
		/// </summary>
		event Action<int> InputSourceChanged;
		event EventHandler OutputConfigLoaded;
		event EventHandler PixelSpacesChanged;
		/// <summary>
		/// Uses its own delegate type, so handlers must match DataObjectChangeHandler rather than
		/// the EventHandler pattern used by most events here.
		/// </summary>
		event DataObjectChangeHandler DataObjectChanged;
		event Net.DrawingDataUpdateHandler DrawingDataChanged;
		event FrontPanel.FrontPanelRefreshHandler FrontPanelChanged;
		event EventHandler StillLoaded;
		event EventHandler SourceOnLayerChanged;
		event EventHandler ShutdownApp;
		event ScriptExecutionHandler ScriptRun;
		event ScriptModifiedHandler ScriptModified;
		event FunctionKeyExecutedHandler FunctionKeyExecuted;
		event QFT.FileChangedHandler FileChanged;
		event EventHandler UserDiagnosticDataRefreshed;
		event EventHandler FrameInformationUpdated;
		event EventHandler ServerSettingsUpdated;
		event EventHandler FrameConfigsChanged;
		event EventHandler RoutersChanged;
		event EventHandler StartRemotingInterfaceFailed;
		event EventHandler RestartServerRequired;
		event EventHandler NetworkGeneralErrorReported;
		event EventHandler NetworkConnectionRecovered;
		event EventHandler InputStatusUpdated;
		event EventHandler UserEdidsChanged;
		event EventHandler InputEdidsChanged;
		#endregion

		#region Member Properties
		bool IsVirtualServer { get; }
		/// <summary>
		/// Settable, so the value seen through this property may be replaced at run time; callers
		/// should not cache the instance across a reconfiguration.
		/// </summary>
		FrameConfiguration FrameConfiguration { get; set; }
		bool PreviewOnlyScriptingEnabled { get; set; }
		FrontPanel.InteractiveFrontPanel FrontPanelInterface { get; }
		HardwareType HardwareType { get; }
		Licensing.SyrovioLicensedOptions License { get; }
		bool LiveUpdatesEnabled { get; set; }
		bool LiveUpdatesTemporaryDisabled { get; set; }
		CommandProcessor.SerialCommandProcessor SerialCommandProcessor { get; set; }
		/// <summary>
		/// Exposed as a mutable List with no setter, so callers can add or remove entries directly
		/// without going through LayerAlwaysRelative.
		/// </summary>
		List<int> AlwaysRelativeLayers { get; }
		/// <summary>
		/// Mutable List with no setter, like AlwaysRelativeLayers; edits made here bypass
		/// SetLayerLock.
		/// </summary>
		List<int> LockedLayers { get; }
		/// <summary>
		/// Settable as a whole and also reachable through GetFunctionKeyPages, SetFunctionKeyPage
		/// and RemoveFunctionKeyPage, so there are two routes to the same page list.
		/// </summary>
		SortedList<int, string> FunctionKeyPages { get; set; }
		HALBase HAL { get; set; }
		RouterHAL RouterHAL { get; set; }
		MachineHAL MachineHAL { get; set; }
		SortedCollection<FunctionKeys.FunctionKey> FunctionKeys { get; }
		TreatmentList Treatments { get; set; }
		SortedCollection<FrameConfig> FrameConfigs { get; set; }
		SortedCollection<PlayItem> PlayItems { get; }
		SortedCollection<Effect> Effects { get; }
		SortedCollection<OutputConfig> OutputConfigs { get; }
		SortedCollection<InputConfig> InputConfigs { get; }
		SourceList Sources { get; }
		SortedCollection<BackgroundContent> BackgroundContents { get; }
		SortedCollection<PixelSpace> PixelSpaces { get; }
		PreviewPixelSpaceList PreviewPixelSpaces { get; }
		VideoFormatSortedList FactoryFormats { get; }
		/// <summary>
		/// A method placed among the properties; it takes a connector type, so the list it returns
		/// depends on that argument rather than being one fixed list like FactoryFormats.
		/// </summary>
		OutputFormatFactorySortedList GetFactoryOutputFormats(ConnectorType connector);
		SortedCollection<BasicPresets.BasicPreset> BasicPresets { get; }
		SystemSettings SystemSettings { get; }
		/// <summary>
		/// Settable; paired with DataObjectLastChangeType and the version argument of
		/// SetSystemConfiguration.
		/// </summary>
		int DataObjectVersion { get; set; }
		DataTypes DataObjectLastChangeType { get; set; }
		string MasterIPAddress { get; set; }
		RegisterDataMap RegDataMap { get; set; }
		TimeCode SystemTime { get; }
		ScriptManager ScriptManager { get; set; }
		bool IsSimulatingInterrupt { get; set; }
		/// <summary>
		/// Unsigned 64-bit, so the count cannot go negative.
		/// </summary>
		ulong MicroSecondsSinceBoot { get; }
		bool IsGenlocked { get; }
		bool IsGenlockEnabled { get; set; }
		FrameRate VIFieldRate { get; }
		BitDepth VIBitDepth { get; }
		StereoMode StereoMode { get; }
		OutputConfig SourceConfigurationReturn { get; }
		int LastConfigurationOutput { get; }
		int LastConfigurationLayer { get; }
		string LastConfigurationSource { get; }
		bool IsConfiguringSource { get; }
		string FrameName { get; set; }
		int FrameId { get; }
		bool IsNeedToRestartServer { get; set; }
		SortedCollection<TiledOutputPreset> TiledOutputPresets { get; }
		SortedCollection<MixEffectBase> MixEffects{ get; }
		#endregion

		#region Methods
		bool ResetUserDiagnosticErrorCounters();
		bool RunUserDiagnosticsNow();
		ServerDiagnosticsData GetUserDiagnosticData();

		#region System Services
		/// <summary>  Saves the system to the datafile</summary>
		bool Save();
		void Load();
		void LoadFrameConfiguration();
		void SaveConfigFile();
		string GetApplicationPath();
		void EnsureDirectories();

		/// <summary>Clears all data types in the system</summary>
		void ClearAll();

		/// <summary>Clears the data for the selected data types</summary>
		/// <param name="clearTypes"> Data Types to clear </param>
		void ClearData(DataTypes clearTypes);

		/// <summary>Clears unused image files from the media directory</summary>
		void ClearUnusedImageFiles(string directory);
		void Post();
		#endregion



		#region SystemInit 
		/// <summary> Initializes the core hardware of the module. Must be called before anything else or it will throw
		/// an exception in many cases </summary>
		int AppInit();

		/// <summary> Configures the app to the standard default option </summary>
		int Config();
		#endregion

		#region Shutdown

		/// <summary>Shuts down the entire system</summary>
		/// <note>Server will shutdown immediately if there is no clients connected. Otherwise it will wait until they all disconnect or
		/// the shutdown timeout occurs</note>
		void Shutdown();

		/// <summary>Shuts down the entire system</summary>
		/// <param name="shutdownRemoting">If true will close down all the remoting channels and kick everyone off the system</param>
		/// <note>Server will shutdown immediately if there is no clients connected. Otherwise it will wait until they all disconnect or
		/// the shutdown timeout occurs</note>
		void Shutdown(bool shutdownRemoting);

		/// <summary>
		/// Takes the frame explicitly, unlike the parameterless Shutdown overloads.
		/// </summary>
		void ShutdownFrame(int frameId, ShutdownMode shutdownMode);

		/// <summary>Restarts the system from the beginning</summary>
		/// <returns>True if the system restarted, otherwise False</returns>
		bool Restart();

		/// <summary>The main program loop of the module</summary>
		int Program();

		/// <summary>Signals to the server to close the client</summary>
		void ExitApplication();

		/// <summary>Resets the data in the system back to factory defaults</summary>
		void FactoryReset();

		void ResetSecuritySettings();

		#endregion

		#region Triggers
		void CancelTrigger();
		TimeCode GetTimeToTrigger();
		/// <summary>
		/// Returns an unsigned count, so a negative distance to the trigger cannot be expressed
		/// here; GetTimeToTrigger gives the same distance as a TimeCode.
		/// </summary>
		ulong GetFramesToTrigger();
		void ClockUpdate(int clockSourceID, TimeCode time);
		#endregion

		#region ScriptFile
		ScriptFile ScriptFromScreens(int id, string name, bool learnPreview, bool learnProgram, bool isAbsolute, bool learnAsMixers);
		/// <summary>
		/// Returns an int while the script is passed in with its own id argument.
		/// </summary>
		int SetScript(int id, ScriptFile script);
		void RunScript(int scriptID, int cue);
		/// <summary>
		/// The two-argument overload leaves the trigger choice to the implementation; use this one
		/// to state it explicitly.
		/// </summary>
		void RunScript(int scriptID, int cue, bool enableTriggers);
	    int GetNextScriptID();
	    /// <summary>
	    /// Errors are reported by adding to the caller's list, so the caller must pass a non-null
	    /// list and read it after a false return.
	    /// </summary>
	    bool BuildSlaveLayers(int scriptID, List<string> errorMessages);
		#endregion

		#region Command Key
		(bool found, bool active) GetCommandKeyState(int commandKeyId);
		/// <summary>
		/// Shares the learnPreview, learnProgram, isAbsolute and learnAsMixers flags with
		/// ScriptFromScreens; keep both signatures in step if a flag is added.
		/// </summary>
		CommandKeys.CommandKey LearnCommandKey(string name, int page, int keyID, bool learnPreview, bool learnProgram, bool isAbsolute, bool learnAsMixers);
		void SetCommandKey(CommandKeys.CommandKey key);
		void RemoveCommandKey(int id);
		SortedCollection<CommandKeys.CommandKey> GetCommandKeys();
		CommandKeys.CommandKey GetCommandKey(int id);
		void SetCommandKeys(SortedCollection<CommandKeys.CommandKey> commandKeys);
		SortedList<int, string> GetCommandKeyPages();
		void SetCommandKeyPage(int id, string name);
		void RemoveCommandKeyPage(int id);
		void ScreensToScratchPad(bool learnAsMixers);
		void ClearScratchPad();
		/// <summary>
		/// Takes no arguments, so it acts on every layer rather than a selection.
		/// </summary>
		void DisconnectLayersFromScripts();
		#endregion

		#region Function Key
		SortedList<int, string> GetFunctionKeyPages();
		void SetFunctionKeyPage(int id, string name);
		void RemoveFunctionKeyPage(int id);
		void AddFunctionKey(FunctionKeys.FunctionKey key);
		SortedCollection<FunctionKeys.FunctionKey> GetFunctionKeys();
		FunctionKeys.FunctionKey GetFunctionKey(int id);
		void RemoveFunctionKey(int id);
		void ClearFunctionKeys();
		void SetFunctionKeys(SortedCollection<FunctionKeys.FunctionKey> keys);
		void ExecuteFunctionKey(int id, FunctionKeys.FunctionKeyArgs args);
		#endregion

		#region Alert Level
		/// <summary>
		/// The parameter name is capitalised unlike every other parameter here; callers using named
		/// arguments must write Level.
		/// </summary>
		void SetAlertLevel(LogLevel Level);
		LogLevel GetAlertLevel();
		IList<LogEvent> GetAlertCache();
		#endregion

		#region Idents
		IList<Hardware.Packets.IdentPacket> GetIdentsFromFrame(int frameID);
		#endregion

		#region SystemTime
		void SetSystemTime(TimeCode t);
		#endregion

		#region Vertical Intervals

		/// <summary>Stops the Client hardware from interrupting the Server</summary>
		/// <remarks>Called in rare cases where we know that the client interrupts are backed up from a longer than usual
		/// operation and we want them to just stop until we are finished.
		/// call to clear the backed up operation and then resume server comm. Not used in the traditional sense</remarks>
		void ClearVerticalInterruptEvents();

		#endregion

		#region Layers

		int GetLayerCount();
		List<Source> GetCurrentUsedSources();
		List<Source> GetSourcesOnCueWith(string sourceName, int scriptID);
		List<Source> GetSourcesOnCueWith(string sourceName, ScriptFile script);
		List<string> GetScriptSourceNames();
		/// <summary>
		/// The ID passed is left out of the result.
		/// </summary>
		List<Source> GetRelativeScriptSources(int ignoredLayerId);
		bool IsAddingSourceToPixelSpaceAllowed(MixerBus bus, int targetLayerID, string sourceName);
		IList<Source> GetConflictedSources(string sourceName);
		void SetInputConfigNamesFromSourceNames();
		void ApplyInputConfig(MixerBus bus, int layerID, InputConfig ic);
		KeyFrame GetKeyFrameFromLayer(MixerBus bus, int layerID);
		Source GetSourceOnLayer(MixerBus bus, int layerID);
		void ClearThumbNailsFromLayers();
		void ApplyBitmapBorder(MixerBus bus, int layerID);
		/// <summary>
		/// The overload without updateElement leaves that choice to the implementation.
		/// </summary>
		void ApplyKeyFrame(MixerBus bus, int layerID, KeyFrame kf, bool updateElement);
		void ApplyKeyFrame(MixerBus bus, int layerID, KeyFrame kf);
		/// <summary>
		/// Two overloads differ only by the options type, so passing null for the second argument
		/// is ambiguous and will not compile without a cast.
		/// </summary>
		void BumpWindows(List<int> layerIDs, LayerRepositionOptions options);
		void BumpWindows(List<int> layerIDs, LayerResizeOptions resizeOptions);
		void ApplyLayerAlignment(LayerAlignmentOptions options);
		/// <summary>
		/// Transparency is a byte, so values run 0 to 255 and anything larger must be clamped by
		/// the caller before the cast.
		/// </summary>
		void ApplyTransparency(int layerID, byte transparency);
		byte GetTransparency(int layerID);
		bool IsLayerVisible(int layerID);
		void AssignLayerToPixelSpace(int layerID, int pixelSpaceID);
		void MoveLayersToPixelSpace(MixerBus bus, List<int> layerIDs, int pixelSpaceID);
		/// <summary>
		/// Note the lower-case "t" in the name; this is the single-layer form of
		/// MoveLayersToPixelSpace.
		/// </summary>
		void MoveLayertoPixelSpace(MixerBus bus, int layerID, int pixelSpaceID);
		void SetRasterSizePos(int layerID, BlendEdgeLocation edge, int delta);
		/// <summary>
		/// The optional callback defaults to null, so callers that need to know when loading has
		/// finished must pass one.
		/// </summary>
		void LoadStillOnLayer(MixerBus bus, int layerID, string fileName, Action complete = null);
		void ClearStillOnLayer(int layerID);
		void ClearStill(List<int> layerIDs);
		Still GetStillByName(string name);
		void ClearAllLayers(MixerBus bus, int duration);
		void LayerSendBack(int layerID);
		void LayerFreezeToggle(MixerBus bus, List<int> layerIDs);
		void LayerFreeze(MixerBus bus, int layerID, bool freeze);
		void LayerAlwaysRelative(int layerID, bool alwaysRelative);
		bool CaptureLayerToImage(int layerID, string fileName);
		bool CaptureLayerToThumbnail(MixerBus bus, int layerID, string fileName);
		bool CaptureOutputToImage(int outputID, string fileName);
		void SetLayerLock(int id, bool isLocked);
		
		#endregion

		#region Input Configurations
		/// <summary>
		/// The overload without an id leaves the id choice to the implementation.
		/// </summary>
		void AddInputConfig(int id, InputConfig ic);
		void AddInputConfig(InputConfig ic);
		void RemoveInputConfig(int id);
		InputConfig GetInputConfig(int id);
		/// <summary>
		/// Looked up by source name rather than by ID; a name without a config has no result
		/// defined by this signature.
		/// </summary>
		InputConfig GetInputConfig(string sourceName);
		void SetInputConfig(InputConfig config);
		void SaveInputAsConfig(MixerBus bus, int layerID);
		void SaveInputAsNextConfig(int layerID);
		InputConfig GetInputConfigFromLayer(MixerBus bus, int layerID);
		void ClearInputConfigs();
		int GetInputConfigCount();
		void LoadFactoryInputConfig(MixerBus bus, int layerID, VideoFormatType type);
		#endregion

		#region Output Configurations
		int GetOutputCount();
		void SaveOutputAsConfig(int outputID, int configID);
		void SaveOutputAsNextConfig(int outputID);
		void ApplyOutputConfig(int outputID, OutputConfig oc);
		bool IsOutputFrameLocked(int outputID);
		OutputConfig GetOutputConfigFromOutput(int outputID);
		OutputConfig GetOutputConfig(int id);
		void AddOutputConfig(OutputConfig oc);
		void AddOutputConfig(int id, OutputConfig oc);
		void ClearOutputConfigs();
		void RemoveOutputConfig(int id);
		int GetOutputConfigCount();

		void OutputFreeze(int outputID, bool freeze);
		void LoadStillOnOutput(int outputID, string fileName);
		void ClearStillOnOutput(int outputID);
		#endregion

		#region Sources
		Source GetSource(string name);
		int GetSourceCount();
		Source GetSourceByIndex(int index);
		/// <summary>
		/// Overloaded by index and by name; a literal int always selects the index form.
		/// </summary>
		void RemoveSource(int index);
		void RemoveSource(string name);
		/// <summary>
		/// By default a missing register is created along with the source; pass false to add the
		/// source alone.
		/// </summary>
		void AddSource(Source source, bool autoCreateRegisterIfMissing = true);
		/// <summary>
		/// Most arguments are optional. systemLayerModeOverride is nullable, and null means no
		/// override. The result type reports the outcome, so check it rather than assuming the
		/// source was shown.
		/// </summary>
		SourceSelectionResult SelectSource(string name, MixerBus bus, int layerID, bool updateElement = false, bool clearConfigMode = false, bool suppressMessages = false, bool applyBorderAndShadow = true, Action complete = null, SystemLayerMode? systemLayerModeOverride = null);
		void ClearSources();
		void EditSource(string origName, Source editedSource);
		void EditSourceAndBroadcast(string origName, Source editedSource);
		bool EditStill(string stillName, string newName);
		void UseBackupSource(string name, bool immediateSwitch);
		void ExitBackupSource(string name, bool immediateSwitch);

		#endregion

		#region Layer Handling
		void LiveShowLayer(MixerBus bus, int layerID, int pixelSpaceID, string sourceName, KeyFrame kf);
		void LiveShowLayer(MixerBus bus, int layerID, int pixelSpaceID, KeyFrame kf);
		/// <summary>
		/// Shares the first four parameters with the shorter overload; both trailing flags default
		/// to true, so a call with four arguments matches both and fails to compile as ambiguous.
		/// </summary>
		void LiveShowLayer(MixerBus bus, int layerID, int pixelSpaceID, KeyFrame kf, bool applyDefaultTreatment = true, bool autoShowPreviewLayer = true);
		/// <summary>
		/// Two forms take the same layers either as a params array or as a List; pass a List to
		/// avoid the params form wrapping it as a single element.
		/// </summary>
		void LiveOn(MixerBus bus, int duration, params int[] layerIDs);
		void LiveOn(MixerBus bus, int duration, List<int> layerIDs);
		void LiveOff(MixerBus bus, int duration, params int[] layerIDs);
		void LiveOff(MixerBus bus, int duration, List<int> layerIDs);
		/// <summary>
		/// The overload without showPreview leaves that choice to the implementation.
		/// </summary>
		void LiveTrans(MixerTransType type, MixerBus bus, int duration, List<int> layerIDs);
		void LiveTrans(MixerTransType type, MixerBus bus, int duration, List<int> layerIDs, bool showPreview);
		#endregion 

		#region Effects
		void RunEffect(int effectID, int layerID);
		void CancelEffect(int layerID);
		Effect GetEffect(int effectID);
		Effect GetEffectByIndex(int index);
		/// <summary>
		/// Returns whether an effect was removed; false is the only signal that nothing was
		/// removed.
		/// </summary>
		bool RemoveEffect(int effectID);
		int GetEffectCount();
		/// <summary>
		/// The ID is the return value, unlike AddInputConfig where the caller can supply it.
		/// </summary>
		int AddEffect(Effect effect);
		void ClearEffects();
		#endregion

		#region PixelSpaces
		int GetPixelSpaceCount();
		PixelSpace GetPixelSpace(int id);
		PixelSpace GetPixelSpaceByIndex(int index);
		/// <summary>
		/// Preview is off unless asked for; AddPreviewPixelSpace can add it later from the program
		/// ID.
		/// </summary>
		void AddPixelSpace(PixelSpace ps, bool enablePreview = false);
		void SetPixelSpace(PixelSpace ps);
		void AddPreviewPixelSpace(int programID);
		void RemovePixelSpace(int id);
		void ClearPixelSpaces();
		/// <summary>
		/// Takes a preview ID and returns its program space; GetPreviewPixelSpace is the reverse
		/// lookup.
		/// </summary>
		PixelSpace GetProgramPixelSpace(int previewID);
		PixelSpace GetPreviewPixelSpace(int programID);
		RectangleI GetPixelSpaceRectangle(int frameId, int pixelSpaceId);
		/// <summary>
		/// Public, so callers outside the manager can raise PixelSpacesChanged themselves.
		/// </summary>
		void OnPixelSpacesChanged();
		#endregion

		#region Background Images

		void LoadBackgroundImage(MixerBus bus, int pixelSpaceID, string fileName);
		void TransitionToBackgroundImage(int pixelSpaceID);
		void TransitionBackground(int duration);

		#endregion

		#region Atomix 3000

		/// <summary>Moves an input to an output</summary>
		/// <param name="routerID">ID of the router frame</param>
		/// <param name="output">Output to switch (1-based)</param>
		/// <param name="input">Input to switch to (1-based)</param>
		void Switch(int routerID, int output, int input);
		/// <summary>
		/// Salvo form of Switch.
		/// </summary>
		void Switch(RouterSalvo salvo);

		/// <summary>Returns a list of all the router connections in the selected frame</summary>
		IList<string> GetRouterTypes();

		/// <summary>
		/// The output index here is not documented as 1-based the way it is for Switch; check the
		/// implementation before mixing the two.
		/// </summary>
		int GetRouterOutput(int id, int output);
		int[] GetRouterOutputs(int id);
		bool QueryRouterOutputs(int id);
		/// <summary>
		/// The parameter name is capitalised unlike other parameters; the bool reports whether the
		/// routers were added.
		/// </summary>
		bool AddRouters(List<RouterData> RouterDataArray);
		IList<RouterData> GetRouters();
		void RemoveRouter(int id);

		#endregion

		#region Atomix 3000-> Machine Control
		PlayItem GetPlayItem(int id);
		void RemovePlayItem(int id);
		void AddPlayItem(PlayItem playItem);
		void Play(PlayItem pi);
		IMachineHAL GetMachineHAL();
		#endregion
 
		#region Basic Presets
		/// <summary> Learns a Preset to Given Number.  Does not take stillListToBroadcast parameter as that is an older construct that is no longer supported. </summary>
		BasicPresets.BasicPreset LearnBasicPreset(int presetID);
        /// <summary>
        /// Takes no ID, unlike the overload above, so the implementation chooses the preset number.
        /// </summary>
        BasicPresets.BasicPreset LearnBasicPreset();
		void ApplyBasicPreset(int presetID, int dur);
		/// <summary>
		/// The mask is 64 bits wide, so at most 64 items can be selected by it.
		/// </summary>
		void ApplyBasicPreset(int presetID, int dur, ulong mask);
		void ApplyBasicPresets(SortedCollection<BasicPresets.BasicPreset> presets);
		void RemoveBasicPreset(int presetID);
		BasicPresets.BasicPreset GetBasicPreset(int presetID);
		void AddBasicPreset(int id, BasicPresets.BasicPreset bp);
		void ClearBasicPresets();
		int GetBasicPresetCount();
		#endregion

		#region Treatments
		int GetTreatmentCount();
		Treatment GetTreatment(int id);
		void RemoveTreatment(int id);
		void ClearTreatments();
		Treatment GetTreatmentByIndex(int index);
		/// <summary>
		/// The bus and layer arguments have no space after the comma; the list overload below takes
		/// the plural updateElements.
		/// </summary>
		void ApplyTreatment(MixerBus bus,int layerID, int treatmentID, bool updateElement);
		void ApplyTreatment(MixerBus bus, List<int> layerIDs, int treatmentID, bool updateElements);
		void ClearTreatment(MixerBus bus,List<int> layerIDs,bool updateElement);
		int AddTreatment(Treatment treatment);
		Treatment GetTreatmentFromLayer(MixerBus bus,int layerID);
		void SetTreatmentDefault(int treatmentID);
		#endregion

		#region Serialized Member Functions
		/// <summary> Start and setup the server remoting interface </summary>
		bool StartupRemotingInterface();

		/// <summary> Shutdown the server remoting interface </summary>
		void ShutdownRemotingInterface();

		/// <summary>Returns a collection of system settings</summary>
		SystemConfiguration GetSystemConfiguration(DataTypes dataTypes);

		/// <summary>
		/// Returns an int, while the overload below takes a version number and returns nothing;
		/// pass the version to tie the update to a known state.
		/// </summary>
		int SetSystemConfiguration(DataTypes dataTypes, SystemConfiguration config);
		void SetSystemConfiguration(DataTypes dataTypes, SystemConfiguration config, int version);
		ScriptsData GetScriptManagerData();
		void SetScriptManagerData(ScriptsData data);
		ScriptFile GetScriptFile(int id);
		SortedCollection<ScriptFile> GetScripts();
		void RemoveScript(int scriptID);
		void SetScripts(SortedCollection<ScriptFile> scripts);
		int SetPlayItemList(SortedCollection<PlayItem> playItems);
		void PerformDataObjectChanged(DataTypes changeTypes);
		void PerformDataObjectChanged(DataObjectChangedEventArgs e);
		void PerformDrawingDataChanged();
		void PerformScriptRun(int scriptID, int cue, bool complete);
		/// <summary>
		/// The bool selects whether the script revision is raised as well.
		/// </summary>
		void PerformScriptModifiedAndBroadcast(int scriptID, bool incrementRevision);
		void PerformScriptModified(int scriptID, bool incrementRevision);
		/// <summary>
		/// Takes a non-generic IEnumerable, so the items are not checked as ints when the code
		/// compiles.
		/// </summary>
		void PerformScriptsModified(System.Collections.IEnumerable layerIDs, bool incrementRevision);
		Net.DrawingData GetDrawingData();
		#endregion

		#region Version Management (Autoupdate)
		/// <summary> Updates the current software (fenvavel, cls, app on server; pk on clients) and
		/// potentially FPGA images on cards if different than cardsInUIC, 
		/// FPGA might still be updated based on options UI selection, basically FPGA is going to be updated
		/// twice </summary>
		void AutoUpdateBinaries();
		/// <summary>
		/// The parameterless overload leaves doAll to the implementation.
		/// </summary>
		void AutoUpdateBinaries(bool doAll);
		void EraseAllProms();
		#endregion

		#region Configuration

		/// <summary>
		/// The result text comes back through an out string even when the call returns false.
		/// </summary>
		bool ApplySyrovioConfiguration(SyrovioConfiguration configuration, out string result);
		SourceConfigurationResult ConfigureSource(string sourceName);
		void ExitSourceConfiguration();
		SyrovioConfiguration GetCurrentSyrovioConfiguration();

		/// <summary> Returns the number of devices found on the local system (uses REG_BUS) </summary>
		/// <remarks> This doesnt include devices found on the system, just devices mapped to the system
		/// via the Console Auto Map feature </remarks>
		int GetBusDeviceCount();
		#endregion

		#region Registers

		/// <summary> Applies a single register </summary>
		bool ApplyRegister(RegTypes regType, int registerID);
		/// <summary>
		/// The overload without updateElements leaves that choice to the implementation.
		/// </summary>
		bool ApplyRegister(RegTypes regType, int registerID, MixerBus bus, List<int> layerIDs);
		bool ApplyRegister(RegTypes regType, int registerID, MixerBus bus, List<int> layerIDs, bool updateElements);
		
		/// <summary> Removes a register from the current register list (if it exists) </summary>
		void RemoveRegisterSlot(RegTypes type, int regID);
		
		/// <summary> Inserts a blank register at a register </summary>
		void InsertRegister(RegTypes type, int atIndex);
		void ConsoleAutoMap(RegTypes type);
		SortedCollection<ControlDevice> GetDevices();
		void SetDevice(int deviceID, ControlDevice device);
		ControlDevice GetDevice(int deviceID);
		void SetLayerBus(int layerID, LayerBus bus, int dur);
		void SetLayerBus(List<int> layerIDs, LayerBus bus, int dur);
		LayerBus GetLayerBus(int layerID);
		void SetDeviceBus(ControlDevice device, LayerBus bus, int dur);
		void SetMixerBus(ControlDevice device, LayerBus bus, int dur);
		/// <summary>
		/// Takes a non-generic SortedList, so its contents are not type-checked as devices.
		/// </summary>
		void SetMixerBus(System.Collections.SortedList devices, LayerBus bus, int dur);
		void SetDeviceBus(SortedCollection<ControlDevice> devices, LayerBus bus, int dur);
		/// <summary>
		/// Both buses come back through out parameters; there is no return value.
		/// </summary>
		void GetMixerBus(ControlDevice device, out LayerBus pvwBus, out LayerBus pgmBus);
		void AutoTrans(SortedCollection<ControlDevice> devices, int dur);
		void AutoTrans(ControlDevice device, int dur);
		void Colocate(MixerBus bus, bool updateElements, List<int> layerIDs);
		void Colocate(MixerBus bus, int layerID, bool updateElement);
		/// <summary>
		/// The only Colocate overload without a bus argument; it names a source layer and a target
		/// layer.
		/// </summary>
		void Colocate(int layerID, int toLayerID, bool updateElements);
		bool IsColocated(int layerID, int withLayerID);
		void ClearFrameConfigs();
		void AddFrameConfig(FrameConfig config);
		void RemoveFrameConfig(int frameID);
		FrameConfig GetFrameConfig(int frameID);
		SortedCollection<FrameConfig> GetFrameConfigs();


		#endregion

		#region Licensing

		Licensing.LicenseHardwareInformation GenerateHardwareSignature();

		#endregion

		#region RegisterManager Interface
		/// <summary> Sets the specified register by type and index to the values in the structure provided </summary>
		void SetRegister(RegTypes type, int registerID, Register register, RegisterSetOptions option);

		/// <summary> Removes the specified register by type and index </summary>
		void RemoveRegister(RegTypes type, params int[] registerID);

		/// <summary> Returns a SortedCollection of register items </summary>
		SortedCollection<Register>GetRegisterList(RegTypes type);

		/// <summary> Returns a SortedCollection of register items for the page </summary>
		SortedCollection<Register>GetRegisterList(RegTypes type, int page);
		#endregion

		#region Advanced Register Manager Interface
		/// <summary>
		/// Moves a register from one ID to another, using the same options type as SetRegister.
		/// </summary>
		void RelocateRegister(RegTypes type, int registerID, int newRegisterID, RegisterSetOptions option);
		/// <summary>
		/// Takes params IDs and returns a bool, unlike RemoveRegister, which returns nothing.
		/// </summary>
		bool RemoveRegisterIDAndData(RegTypes regType, params int[] registerIDs);
		#endregion

		#region Codegen

		/// <summary> Returns a list of the currently displayed text on the Server LCD </summary>
		/// <remarks> Available to all shells to display the same data</remarks>
		List<string> GetLCDDisplayText();
		/// <summary> Backs up the current settings and rotates the backup we readily differentiate them</summary>
		/// <param name="saveStills">Specifies if we want to save the stills or not</param>
		/// <remarks> This should not be used during frequent operations and this limits the number of backups to
		/// 5</remarks>
		string Backup(bool saveStills);

		void FrontPanelButtonAction(int portID, int buttonIndex, bool pressed);
		void SetLiveUpdateMode(bool enableLiveUpdates);

	    /// <summary>
	    /// The bool result is the only sign of success; SetMixEffectFreeze is the form that sets
	    /// the state explicitly.
	    /// </summary>
	    bool ToggleMixEffectFreeze(MixEffectBus bus, params int[] ids);
	    bool SetMixEffectFreeze(MixEffectBus bus, bool freeze, params int[] ids);
		#endregion

		#region Ignite Networking

		bool IsHDCPEnabled();
		
		#endregion 

		/// <summary>
		/// Matches the lifetime methods of .NET remoting objects, so the server object can be
		/// reached through the remoting channel.
		/// </summary>
		object GetLifetimeService();
		object InitializeLifetimeService();
		string GetUniqueImageName(string stillName);

		#region Network Discovery

		/// <summary> On network connection discovery, the system manager performs all validation querying and error propagation
		/// itself. This is done on the theory that the state of the input devices will have no effect on your 
		/// validation query and thus all errors will be valid. This posts an event that client should take note of
		/// and perform any processing required</summary>
		void OnNetworkStatusUpdated(FENVAVEL.Data.System.NetworkStatus currentStatus, FENVAVEL.Data.System.NetworkStatus previousStatus);

		/// <summary> A Client can request a change in the Network Status of the device. It should be able to do this
		/// without consequence, wether it is disconnect or change to DHCP </summary>
		void OnNetworkStatusDesired(FENVAVEL.Data.System.NetworkStatus desirdStatus);

		#endregion

		#region Testing
		#region PixelSpace

		/// <summary> This will generate a test pattern and set it as the stack for the specified layer. The call will block
		/// until the load process is complete so it is safe to assume that the image that has been generated can be used
		/// as specified on return (for the process of performing the image analysis). This method will typically be expected
		/// to be used a part of a larger test that is responsible for setting the pixel space (and returning it to the default
		/// value if required before performing the test). </summary>
		bool GenerateTestPatternForPixelSpace(TestPatternData testPattern, int pixelSpaceId, bool load, bool persistImage, string requestedFileName = null);

		/// <summary> Clears the test pattern (stack) from the specified pixel space </summary>
		void ClearTestPatternOnPixelSpace(int pixelSpaceId);

		#endregion // PixelSpace

		#region Output

		/// <summary> This will generate a test pattern and set it as the default still for the specified output. The call will block
		/// until the load process is complete so it is safe to assume that the image that has been generated can be used
		/// as specified on return (for the process of performing the image analysis). This method will typically be expected
		/// to be used a part of a larger test that is responsible for setting the output parameters (and returning it to the default
		/// value if required before performing the test). </summary>
		bool GenerateTestPatternForOutput(TestPatternData testPattern, int outputId, bool load, bool persistImage, string requestedFileName = null);

		/// <summary> Clears the test pattern (still) from the output </summary>
		void ClearTestPatternOnOutput(int outputId);

		#endregion // Output

		#region Layer

		/// <summary> This will generate a test pattern and set it as the stack for the specified layer. The call will block
		/// until the load process is complete so it is safe to assume that the image that has been generated can be used
		/// as specified on return (for the process of performing the image analysis). This method will typically be expected
		/// to be used a part of a larger test that is responsible for setting the layer (and returning it to the default
		/// value if required before performing the test). </summary>
		bool GenerateTestPatternForLayer(TestPatternData testPattern, MixerBus bus, int layerId, bool load, bool persistImage, string requestedFileName = null);

		/// <summary> Clears the test pattern (stack) from the specified layer </summary>
		void ClearTestPatternOnLayer(MixerBus bus, int layerId);
		#endregion // Layer

		#endregion // Testing

		#region Multiviewer

		void UpdateMultiviewerConfig(MultiviewerConfigData configData);
		void MakeActiveMultiviewerConfig(int outputID);
		bool AddInactiveMultiviewerConfig(MultiviewerConfigData configData, string newPresetName);
		void RemoveInactiveMultiviewerConfig(int id);

		#endregion // Multiviewer
		void ApplyTiledOutputConfig(TiledOutputConfig config);
		void AddOrUpdateTiledOutputPreset(TiledOutputPreset preset);
		void RemoveTiledOutputPreset(int id);

		void LayerResetAllPriority(MixerBus bus);
		void LayerResetPriority(MixerBus bus, IEnumerable<int> layerIDs);
 		/// <summary>
 		/// Same argument as ConsoleAutoMap; this form does not broadcast the change.
 		/// </summary>
 		void ConsoleAutoMapWithoutBroadcast(RegTypes type);

        #region Identification (Flash Outputs/Layers on Screen)

        void IdentifyOutput(int id);

        void IdentifyAllOutputs();

        void IdentifyOutputs(IEnumerable<int> ids);

        void IdentifyLayer(MixerBus bus, int layerId);

        void IdentifyAllLayers();

        #endregion // Identification (Flash Outputs/Layers on Screen)

		int LearnTreatment(MixerBus bus, int layerID, string name);
		int GetInputMaxHActive(string sourceName);
		(bool fileExists, bool securityEnabled) GetSecuritySettings();
		/// <summary>
		/// The current password is required even when security is being disabled.
		/// </summary>
		bool SetSecuritySettings(string currentPassword, bool isEnabled, string newPassword);
		bool Authenticate(string password);
		bool AddStillRegister(string fileName);
		void AssertInputHotPlug(MixerBus bus, int layerID);
		void ResetInput(MixerBus bus, int layerID);
		CommandKeys.CommandKey AddMultiCommandKey(string name, int page, int keyID, ScriptType scriptType);
		bool CheckIfStillNameExists(string newName);

		void ClearTestPatternOnInput(int inputId);
		/// <summary>
		/// The requested name is optional; GetSuggestedTestPatternFileName can supply one.
		/// </summary>
		bool GenerateTestPatternForInput(TestPatternData testPattern, int inputId, bool load, bool persistImage, string requestedFileName = null);
		string GetSuggestedTestPatternFileName();
		int GetInputCount();
		/// <summary>
		/// The parameterless overload gives the count without choosing a frame.
		/// </summary>
		int GetInputCount(int frameId);
        string GetSourceNameFromInputId(int inputId);
        /// <summary>
        /// The reverse of GetSourceNameFromInputId.
        /// </summary>
        int GetInputIdBySource(string source);

        IList<OutputData> GetOutputsData();
		IList<OutputConfig> GetOutputConfigs();

		/// <summary>
		/// Method to set the configuration layers to a specific output
		/// </summary>
		/// <param name="outputID"> output identifier </param>
		void SetConfigurationOutput(int outputID);
		bool ResetRouterDefaults(RouterData routerData);
		IList<int> GetConfigurationOutputs();
		bool IsOutputConfiguringSource(int outputID);
		IList<MultiviewerConfigData> GetInactiveMultiviewerConfigs();
		IList<MultiviewerConfigData> GetActiveMultiviewerConfigs();
		MultiviewerConfigData GetFirstActiveMultiviewerConfig(int mvId);
		MultiviewerConfigData GetMultiviewerConfig(int id);
		MultiviewerConfigData GetMultiviewerConfig(string name);
		/// <summary>
		/// Third lookup form, by frame and output port, beside lookups by ID and by name.
		/// </summary>
		MultiviewerConfigData GetMultiviewerConfig(int frameID, int outputPortID);                
		bool LoadMultiviewerPreset(MultiViewerPreset preset);

		
		bool LoadMultiviewerPreset(int mvID, int presetID);
		
		bool LoadMultiviewerSourceMon(int mvID);
		/// <summary>
		/// A pixel space ID of -1 is the default when none is given.
		/// </summary>
		bool LoadMultiviewerOpMon(int mvID, int pixelSpaceId = -1);

		IList<TiledOutputConfig> GetTiledOutputConfigs();

		/// <returns> All input connector types, keyed by input ID. </returns>
		Dictionary<int, ConnectorType> GetInputConnectorTypes();
		/// <returns> All output connector types, keyed by output ID. </returns>
		Dictionary<int, ConnectorType> GetOutputConnectorTypes();

		/// <returns> The size of currently loaded video format, taking into some account input circumstances. (If the reported input VFG resolution is from the factory format list and matches a HW format, its VFG resolution is used)</returns>
		SizeI GetHardwareVISize(int frameID);

        bool GetOpMonOverlay();
        void SetOpMonOverlay(bool enabled);
        bool IsSourceTileSizeAvailable(string sourceName, TileGroupType tileSize);
        /// <summary>
        /// The file name comes back through an out string, and the bool reports success.
        /// </summary>
        bool CreateSupportBundle(out string filename);
	    (bool Success, string Message) SetCurrentSystemTime(DateTime time);

	    bool ApplyContentToMixEffect(int mixEffectId, MixEffectBus bus, IVideoContent content);
	    SortedCollection<MixEffectBase> GetMixEffects();
	    MixEffectBase GetMixEffect(int id);
	    SortedCollection<MixEffectConfig> GetMixEffectConfigs();
	    MixEffectConfig GetMixEffectConfig(int id);
	    void TransitionMixEffect(int duration, params int[] ids);
	    void CutMixEffect(params int[] ids);
	    bool SetMixEffectName(int id, string name);
	    bool SetMixEffectType(int id, MixEffectType mode);
	    SourceSelectionResult SelectMixEffect(int mixEffectID, int layerID, MixerBus bus, bool updateElement);
	    SourceSelectionResult SelectContent(IVideoContent content, int layerID, MixerBus bus, bool updateElement);
	    IVideoContent GetVideoContent(ContentData contentData);
	    BackgroundContent GetBackgroundContent(int id);
	    /// <summary>
	    /// Both the register ID and the result are nullable; null on input leaves the register
	    /// choice to the implementation.
	    /// </summary>
	    int? AddBackgroundContent(BackgroundContent content, int? registerId);
	    /// <summary>
	    /// Creates a register when missing unless false is passed, as AddSource does.
	    /// </summary>
	    int? SetBackgroundContent(BackgroundContent content, bool autoCreateRegisterIfMissing = true);

	    #region EDIDs

	    IEnumerable<EdidData> GetEdids(EdidUsage types);
        EdidData GetEdid(int edidId);
        IDictionary<int, EdidData> GetInputEdids();
	    (int edidId, SetEdidResult result) AddEdid(EdidData edid);
	    SetEdidResult SetEdid(EdidData edid);
	    bool RemoveEdid(int edidId);
        /// <summary>
        /// Applies one EDID to any number of inputs passed as params; an empty list is allowed to
        /// compile.
        /// </summary>
        SetEdidResult ApplyEdid(int edidId, params int[] inputIDs);
        EdidData GetInputEdid(int inputID);
	    EdidData GetOutputEdid(int outputID);

	    #endregion

	    #endregion
	}
}
