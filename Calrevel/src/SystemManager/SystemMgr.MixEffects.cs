/*
 * Answers system-manager requests covering image housekeeping, register removal, frame identity,
 * backup, multiviewer configs, network status changes, hardware data publishing over MQTT, and mix
 * effect control. The image methods gather the file names that registers, backgrounds, sources,
 * play items, keys, treatments and script key frames point at, so files in the image folder can be
 * deleted when unreferenced or named without clashing. Register removal and the mix effect name
 * and type setters change shared data and then announce it through PerformDataObjectChanged. While
 * SuppressDataObjectChanged is set, the multiviewer change event is held back. Network callbacks
 * choose between reporting an error, restarting the remoting and QFT services, or signalling
 * recovery. Hardware config and status requests record what is pending so that only matching
 * completion callbacks get published to the broker.
 */
using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Data.FrontPanel;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Data.System;
using FENVAVEL.Edid;
using FENVAVEL.Echo.DataModels;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using Newtonsoft.Json;
using NewRemoting;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using uPLibrary.Networking.M2Mqtt;
using Calrevel.Common;
using Calrevel.Extensions;
using Calrevel.FrontPanel;
using Calrevel.FunctionKeys;
using Calrevel.IO;
using Calrevel.Multiviewer;
using Calrevel.Net;
using Calrevel.QFT;
using FENVAVEL.Sys;
using Calrevel.Elements;
using Calrevel.Testing;
using File = System.IO.File;

namespace Calrevel.SystemManager
{
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
    {
        /// <summary>
        /// Builds one list from each place that can point at an image file: still register names,
        /// background stills, source and play item thumbnails, still loader keys, treatments with
        /// an active custom-file border, and script elements with their key frames. Null or empty
        /// names are dropped separately for each place, so only real file names end up in the list.
        /// </summary>
        public IList<string> GetUsedImages()
        {
            // Register Stills
            var imagesToUse = regDataMap.GetRegisterList(RegTypes.Still).Select(i => i.Name).ToList();

            // Background Stills
            imagesToUse.AddRange(backgroundContents.OfType<BackgroundStill>().Where(i => i.FileName.IsNotNullOrEmpty()).Select(i => i.FileName));

            // Loaded Sources
            imagesToUse.AddRange(Sources.Where(i => i.Thumbnail.IsNotNullOrEmpty()).Select(i => i.Thumbnail));

            // Play Items
            imagesToUse.AddRange(PlayItems.Where(i => i.Thumbnail.IsNotNullOrEmpty()).Select(i => i.Thumbnail));

            // Key Stills
            imagesToUse.AddRange(FunctionKeys.OfType<StillLoaderKey>().Where(i => i.FileName.IsNotNullOrEmpty()).Select(i => i.FileName));

            // Treatment Bitmaps
            imagesToUse.AddRange(Treatments.Where(i => i.BorderActive && 
                                                        i.BorderFillSource == TextureFillSource.CustomFile && 
                                                        i.BorderTextureFile.IsNotNullOrEmpty())
                .Select(i => i.BorderTextureFile));

            // Script elements
            foreach (var script in ScriptManager.Scripts)
            {
                // Elements
                imagesToUse.AddRange(script.Elements.Values.Where(i => i.Thumbnail.IsNotNullOrEmpty())
                    .Select(i => i.Thumbnail));

                // key frames
                foreach (var element in script.Elements.Values)
                {
                    // Key frames are checked only for a custom-file border. Unlike treatments, no
                    // BorderActive test is applied, so an inactive border file on a key frame
                    // still counts as used.
                    imagesToUse.AddRange(element.KeyFrames.Values.Where(i => i.BorderFillSource == TextureFillSource.CustomFile &&
                                                                           i.BorderTextureFile.IsNotNullOrEmpty())
                        .Select(i => i.BorderTextureFile));
                }
            }

            // A file referenced from several places is listed once. For example, a still that is
            // both a register and a background appears a single time.
            var usedImages = imagesToUse.Distinct().ToList();

            return usedImages;
        }

        /// <summary>
        /// Removes an image from the image folder unless something still references it. Callers may
        /// pass a full path or a bare name; only the file name part is used.
        /// </summary>
        public void DeleteImageIfNotUsed(string fileName)
        {
            // Stripping the directory limits deletion to the image folder and gives the same key
            // that the usage lists hold. For example, "C:\x\logo.png" becomes "logo.png".
            string key = Path.GetFileName(fileName);
            var imagePath = Path.Combine(Constants.ImageFolder, key);

            // A missing file is skipped quietly. The usage check runs only when the file exists.
            if (File.Exists(imagePath) && !IsUsedImage(key))
            {
                FileSystemHelper.DeleteFile(imagePath);
            }
        }

        /// <summary>
        /// Removes each listed register slot of one register type together with the data object
        /// behind it, all under the register map lock. Returns false when the type has no removal
        /// handler or when any step throws. IDs handled before that point stay removed.
        /// </summary>
        public bool RemoveRegisterIDAndData(RegTypes regType, params int[] registerIDs)
        {
            try
            {
                // Holds back change notifications while several objects are removed. The finally
                // block then raises a single notice for the whole batch.
                SuppressDataObjectChanged = true;
                lock (_registerDataMapLock)
                {
                    foreach (var id in registerIDs)
                    {
                        var register = regDataMap.GetRegister(regType, id);
                        // An empty slot has no data object behind it, so only the slot itself is
                        // dropped.
                        if (register == null)
                        {
                            regDataMap.RemoveRegisterSlot(regType, id);
                        }
                        else
                        {
                            // For the types handled in the inner branch, the lookup ID links the
                            // register to its data object. It is used both to remove the object
                            // and, afterwards, every register that refers to it.
                            var lookupId = register.LookupID;

                            // Sources and stills are removed by name. RemoveRegistersByLookupID is
                            // not called for them here.
                            if (regType == RegTypes.Source)
                            {
                                RemoveSource(register.Name);
                            }
                            else if (regType == RegTypes.Still)
                            {
                                RemoveStill(register.Name);
                            }
                            else
                            {
                                if (regType == RegTypes.CmdKey)
                                {
                                    RemoveCommandKey(lookupId);
                                }
                                else if (regType == RegTypes.DDR)
                                {
                                    RemovePlayItem(lookupId);
                                }
                                else if (regType == RegTypes.Effect)
                                {
                                    RemoveEffect(lookupId);
                                }
                                else if (regType == RegTypes.FuncKey)
                                {
                                    RemoveFunctionKey(lookupId);
                                }
                                else if (regType == RegTypes.Treat)
                                {
                                    RemoveTreatment(lookupId);
                                }
                                else if (regType == RegTypes.BGContent)
                                {
                                    RemoveBackgroundContent(lookupId);
                                }
                                else
                                {
                                    // An unsupported type aborts the whole batch at the first
                                    // existing register. The finally block still runs, so
                                    // suppression is lifted and a notice is still raised.
                                    Log.Warn("No data type was found for " + regType.ToString() + ".  Unable to delete.");
                                    return false;
                                }

                                // Clears every register of this type that shares the lookup ID,
                                // not only the slot passed in.
                                regDataMap.RemoveRegistersByLookupID(regType, lookupId);
                            }
                        }
                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                Log.Error(ex, "Error removing RegisterID And Data: " + ex.Message);
                return false;
            }
            finally
            {
                // Runs on success, on an early false return and after an exception. This keeps
                // suppression from being left on and ensures listeners always hear about the data
                // type.
                SuppressDataObjectChanged = false;
                PerformDataObjectChanged(regType.GetDataType());
            }
        }

        /// <summary>
        /// Returns a new, empty list on each call.
        /// </summary>
        public List<string> GetLCDDisplayText()
        {
            var displayText = new List<string>() { };

            return displayText;
        }
        /// <summary>
        /// Reads and writes the frame name kept in SystemSettings. The setter ignores null or empty
        /// values and values equal to the current name. A real change is saved right away and then
        /// announced through FrameInformationUpdated.
        /// </summary>
        public string FrameName
        {
            get
            {
                return SystemSettings.FrameName;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    if (SystemSettings.FrameName != value)
                    {
                        SystemSettings.FrameName = value;
                        SystemSettings.Save();
                        OnFrameInformationUpdated();
                    }
                }
            }
        }
        public int FrameId { get; }
        public Guid FrameGuid { get;}
        /// <summary>
        /// Raises FrameInformationUpdated and logs any exception a handler throws instead of
        /// passing it to the caller. A throwing handler stops the remaining subscribers of that
        /// invocation.
        /// </summary>
        private void OnFrameInformationUpdated()
        {
            try
            {
                FrameInformationUpdated?.Invoke(this, EventArgs.Empty);

            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error invoking FrameInformationUpdated: " + ex.Message);
            }
        }
        /// <summary>
        /// Same pattern as the frame event: raises ServerSettingsUpdated and logs handler
        /// exceptions instead of propagating them.
        /// </summary>
        private void OnServerSettingsUpdated()
        {
            try
            {
                ServerSettingsUpdated?.Invoke(this, EventArgs.Empty);

            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error invoking ServerSettingsUpdated: " + ex.Message);
            }
        }


        /// <summary>
        /// Raises InitComplete with no arguments, logging rather than rethrowing any handler
        /// exception.
        /// </summary>
        private void OnInitComplete()
        {
            try
            {
                InitComplete?.Invoke();
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error invoking InitComplete: " + ex.Message);
            }
        }

        #region Backup / Restore
        /// <summary>
        /// Returns the path of the created backup, or an empty string on failure. When
        /// BackupRestore.Backup returns false or throws, any file already written at the reported
        /// path is deleted, so a failed backup leaves no partial archive behind.
        /// </summary>
        public string Backup(bool saveStills)
        {
            string backupFile = string.Empty;
            try
            {
                if (BackupRestore.Backup(this, saveStills, out backupFile))
                    return backupFile;
            }
            catch (Exception ex)
            {
                Log.Error("Exception backing up system: " + ex.Message);
            }
            // If the exception happened before the out value was set, backupFile is still empty
            // and File.Exists returns false, so nothing is deleted.
            if (File.Exists(backupFile))
                File.Delete(backupFile);
            return string.Empty;
        }
        #endregion Backup / Restore

        /// <summary>
        /// Forwards a button press or release to the front panel interface. It does nothing when no
        /// front panel interface exists.
        /// </summary>
        public void FrontPanelButtonAction(int portID, int buttonIndex, bool pressed)
        {
            if (frontPanelInterface != null)
            {
                frontPanelInterface.ButtonAction(portID, buttonIndex, pressed);
            }
        }

        /// <summary>
        /// Stores the live update flag and then requests a drawing refresh, so the new mode takes
        /// effect at once.
        /// </summary>
        public void SetLiveUpdateMode(bool enableLiveUpdates)
        {
            LiveUpdatesEnabled = enableLiveUpdates;
            PerformDrawingDataChanged();
        }

        public bool IsHDCPEnabled()
        {
            return FrameConfiguration.HDCPMode == HDCPMode.Enabled;
        }

        /// <summary>
        /// Starts from the requested name in the image folder and applies AddOrIncrementFileNumber
        /// until the candidate path does not exist. Returns only the file name, not the full path.
        /// An unused name comes back unchanged.
        /// </summary>
        public string GetUniqueImageName(string currentName)
        {
            string imagePath = Path.Combine(Constants.ImageFolder, currentName);
            while (File.Exists(imagePath))
            {
                imagePath = imagePath.AddOrIncrementFileNumber();
            }
            return Path.GetFileName(imagePath);
        }

        #region Multiviewer

        /// <summary>
        /// The multiviewer members below delegate directly to MultiviewerManager.
        /// </summary>
        public void UpdateMultiviewerConfig(MultiviewerConfigData configData) => MultiviewerManager.Update(configData);
        /// <summary>
        /// When hal is null, the whole expression becomes null and null is passed to UpdateConfig.
        /// </summary>
        public void MakeActiveMultiviewerConfig(int outputID) => MultiviewerManager.UpdateConfig(hal?.Outputs[outputID]);

        public bool AddInactiveMultiviewerConfig(MultiviewerConfigData configData, string newPresetName) => MultiviewerManager.AddInactiveConfig(configData, newPresetName);

        public void RemoveInactiveMultiviewerConfig(int id) => MultiviewerManager.RemoveInactiveConfig(id);

        public IList<MultiviewerConfigData> GetInactiveMultiviewerConfigs() => MultiviewerManager.GetInactiveConfigs();

        public IList<MultiviewerConfigData> GetActiveMultiviewerConfigs() => MultiviewerManager.GetActiveConfigs();

        /// <summary>
        /// Picks the active config whose Id equals mvId. Returns null when there is none.
        /// </summary>
        public MultiviewerConfigData GetFirstActiveMultiviewerConfig(int mvId) => MultiviewerManager.GetActiveConfigs().FirstOrDefault(c => c.Id == mvId);

        public MultiviewerConfigData GetMultiviewerConfig(int id) => MultiviewerManager.GetConfig(id);

        public MultiviewerConfigData GetMultiviewerConfig(string name) => MultiviewerManager.GetConfig(name);

        public MultiviewerConfigData GetMultiviewerConfig(int frameID, int outputPortID) => MultiviewerManager.GetConfig(frameID, outputPortID);

        /// <summary>
        /// Subscribers receive EventArgs.Empty instead of the changed config. Nothing is raised
        /// while SuppressDataObjectChanged is set.
        /// </summary>
        private void OnMultiviewerConfigsChanged(MultiviewerConfigData config)
        {
            if (!SuppressDataObjectChanged)
            {
                MultiviewerConfigsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool LoadMultiviewerPreset(MultiViewerPreset preset) => MultiviewerManager.LoadPreset(preset);

        public bool LoadMultiviewerPreset(int mvID, int presetID) => MultiviewerManager.LoadPreset(mvID, presetID);

        public bool LoadMultiviewerSourceMon(int mvID) => MultiviewerManager.LoadSourceMon(mvID);

        public bool LoadMultiviewerOpMon(int mvID, int pixelSpaceId = -1) => MultiviewerManager.LoadOpMon(mvID, pixelSpaceId);

        /// <summary>
        /// Both name lookups return an empty string instead of null when the pixel space or output
        /// is not found.
        /// </summary>
        public string GetPixelSpaceName(int pixelSpaceId) => GetPixelSpace(pixelSpaceId)?.DisplayName ?? string.Empty;

        public string GetOutputName(int outputId) => GetOutputConfigFromOutput(outputId)?.Name ?? string.Empty;
        #endregion

        /// <summary>
        /// Resolves a display name for an input through a fallback chain: the name of the current
        /// unwrapped content, then the input's CurrentSource, then the default source mapped to the
        /// input, then the input config name. The first non-blank value wins.
        /// </summary>
        public string GetSourceNameFromInputId(int inputId)
        {
            var input = hal?.Inputs[inputId];
            // An empty string is returned both when hal is null and when the indexer gives no
            // input.
            if (input == null) return string.Empty;

            var current = input.UnwrapCurrentContent();

            if (!string.IsNullOrWhiteSpace(current?.Name)) return current.Name;
            if (!string.IsNullOrWhiteSpace(input.CurrentSource)) return input.CurrentSource;

            var defaultSource = GetSourceByInputId(inputId);
            if (defaultSource != null) return defaultSource.Name;
            if (!string.IsNullOrWhiteSpace(input.InputConfig?.Name)) return input.InputConfig.Name;

            // The last fallback numbers inputs from one. For example, an input with Id 0 is shown
            // as "Input-1".
            return $"Input-{input.Id+1}";
        }

        /// <summary>
        /// A one-shot request. OnNetworkStatusUpdated clears it when it acts on it, so one set
        /// value causes one RestartServerRequired event.
        /// </summary>
        public bool IsNeedToRestartServer { get; set; }

        public void OnNetworkStatusDesired(NetworkStatus desiredStatus)
        {
            Log.Info("Desired Network status: " + desiredStatus);
        }

        /// <summary>
        /// Handles a network change in priority order. A missing status, an all-zero address or a
        /// reserved address is reported as a general error. Otherwise an address-change broadcast
        /// may fire, followed by a server restart request, a plain recovery, or a restart of the
        /// remoting and QFT services.
        /// </summary>
        public void OnNetworkStatusUpdated(NetworkStatus current, NetworkStatus previous)
        {
            Log.Info("Network updated.");

            if (current == null || current.IsZeroIPAddress() || current.IsIpAddressReseveredByMicrosoft())
            {
                Log.Info("Network cable unpluged / IP address may duplicated!");
                // In this branch none of the later events fire, including the address-change
                // broadcast and any pending restart request.
                NetworkGeneralErrorReported?.FireEvent(this, new EventArgs());
            }
            else
            {
                // Only runs when a subscriber exists. The helper returns false when there was no
                // previous status, so gaining a first address is not broadcast as a change.
                if (IP4AddressChanged != null && IsNeedToFireIPAddressChanged(current, previous))
                {
                    Log.Info("Broadcast server network changed.");
                    IP4AddressChanged(this, new NetworkUpdatedEventArgs(current, previous));
                }

                if (IsNeedToRestartServer)
                {
                    Log.Info("IP address changed, should to restart server");
                    // Cleared before the event fires, so a handler that sets it again asks for one
                    // more restart on the next update.
                    IsNeedToRestartServer = false;
                    RestartServerRequired?.FireEvent(this, new EventArgs());
                }
                else if (IsIpAddressDifferent(current, previous) == false || previous == null || previous.IsIpAddressReseveredByMicrosoft())
                {
                    // No restart is needed when the address did not change, when there was no
                    // previous status, or when the previous address was a reserved one.
                    Log.Info("Current IP address is same as the previous or IP addresses reserved by Microsoft.");
                    NetworkConnectionRecovered?.FireEvent(this, new EventArgs());
                }
                else
                {
                    // Reached only when both statuses exist and their addresses differ. The
                    // remoting and QFT services are restarted, and recovery is signalled only if
                    // that restart succeeds.
                    if (!RestartNetworkInterfaces())
                    {
                        StartRemotingInterfaceFailed?.FireEvent(this, new EventArgs());
                        Log.Info("Failed to start remoting interface after 2 tries.");
                        return;
                    }
                    NetworkConnectionRecovered?.FireEvent(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Returns false when both statuses are null. When both statuses carry an address, it
        /// compares the four bytes. Any other mix counts as a change, for example one status or one
        /// address being null.
        /// </summary>
        private bool IsIpAddressDifferent(NetworkStatus current, NetworkStatus previous)
        {
            if (current != null)
                Log.Info("Current network status is " + current);

            if (previous != null)
                Log.Info("Previous network status is" + previous);

            if (current == null && previous == null)
            {
                return false;
            }
            else if (current != null && current.IpAddress != null && previous != null && previous.IpAddress != null)
            {
                // IpAddress is cast to a four-byte tuple and compared byte by byte. Two tuples
                // that differ only in the fourth byte count as different.
                var currentIp = (Tuple<byte, byte, byte, byte>)current.IpAddress;
                var previousIp = (Tuple<byte, byte, byte, byte>)previous.IpAddress;
                if (currentIp.Item1 != previousIp.Item1 || currentIp.Item2 != previousIp.Item2 || currentIp.Item3 != previousIp.Item3 || currentIp.Item4 != previousIp.Item4)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Decides whether the address-change broadcast is due. Losing a status (current null,
        /// previous present) counts as a change. Gaining a first status (previous null) does not.
        /// </summary>
        private bool IsNeedToFireIPAddressChanged(NetworkStatus current, NetworkStatus previous)
        {
            if (current != null)
                Log.Info("Current network status is " + current);

            if (previous != null)
                Log.Info("Previous network status is" + previous);

            if (current == null && previous == null)
            {
                return false;
            }
            else if (current == null && previous != null)
            {
                return true;
            }
            else if (current != null && previous == null)
            {
                return false;
            }
            else
            {
                var currentIp = (Tuple<byte, byte, byte, byte>)current.IpAddress;
                var previousIp = (Tuple<byte, byte, byte, byte>)previous.IpAddress;
                // When either address is null, the comparison uses references. Both null gives
                // false, one null gives true.
                if (currentIp == null || previousIp == null)
                    return currentIp != previousIp;
                if (currentIp.Item1 != previousIp.Item1 || currentIp.Item2 != previousIp.Item2 || currentIp.Item3 != previousIp.Item3 || currentIp.Item4 != previousIp.Item4)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Starts the remoting interface. Only when that works does it start the QFT server and
        /// attach the FileChanged handler. The return value tells the caller whether recovery can
        /// be signalled.
        /// </summary>
        private bool RestartNetworkInterfaces()
        {
            var success = StartupRemotingInterface();
            if (success)
            {
                qftServer.Startup();
                // The handler is added on every successful call.
                qftServer.FileChanged += qftServer_FileChanged;
            }

            return success;
        }

        /// <summary>
        /// Locks the front panel when an interface exists. The pin data argument is not passed to
        /// LockFrontPanel.
        /// </summary>
        public void LockFrontPanel(FrontPanelLockPinData frontPanelLockPinData = null)
        {
            if (frontPanelInterface != null)
            {
                frontPanelInterface.LockFrontPanel();
            }
        }

        public void UnlockFrontPanel()
        {
            if (frontPanelInterface != null)
            {
                frontPanelInterface.UnlockFrontPanel();
            }
        }

        /// <summary>
        /// Records which config sources are awaited before asking the hardware layer.
        /// HAL_HwConfigDataRequestCompleted publishes only completions for sources still recorded
        /// here.
        /// </summary>
        public void RequestHardwareConfigData(HardwareConfigDataSource sources)
        {
            hardwareConfigDataRequestPendingSources = sources;
            HAL.RequestHardwareConfigData(sources);
        }

        /// <summary>
        /// Sets the pending flag before asking the hardware layer for status data of the node, so
        /// the completion handler will publish the next result.
        /// </summary>
        public void RequestHardwareStatusData(int nodeId)
        {
            hardwareStatusDataRequestPending = true;
            HAL.RequestHardwareStatusData(nodeId);
        }

        /// <summary>
        /// Publishes config data to MQTT only for sources that were requested and not yet answered.
        /// Unrequested or repeated completions are ignored.
        /// </summary>
        private void HAL_HwConfigDataRequestCompleted(HardwareConfigDataSource source, byte[] data)
        {
            if (hardwareConfigDataRequestPendingSources.HasFlag(source))
            {
                // Removes the source from the pending set, which is valid because HasFlag
                // confirmed it is present. For example, pending A|B with A completing leaves B,
                // and a second A completion is then skipped.
                hardwareConfigDataRequestPendingSources -= source;
                // Connects on demand. If the connect fails, the data is dropped without a retry,
                // and the source has already been cleared from the pending set.
                MqttTryConnect();
                if (mqttClient != null && mqttClient.IsConnected)
                {
                    // The topic is built from hardwareConfigMqttTopicFormat using the source's
                    // enum name.
                    var topic = string.Format(hardwareConfigMqttTopicFormat, source.ToString());
                    try
                    {
                        // Sent with at-least-once delivery and without the retain flag. A publish
                        // error is only logged.
                        mqttClient.Publish(topic, data, uPLibrary.Networking.M2Mqtt.Messages.MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn(ex, "Error publishing MQTT message to topic \"" + topic + "\"");
                    }
                }
            }
        }

        /// <summary>
        /// One boolean tracks status requests, so only the first completion after a request is
        /// published. Any further completions are ignored until RequestHardwareStatusData is called
        /// again.
        /// </summary>
        private void HAL_HwStatusDataRequestCompleted(int index, byte[] data)
        {
            if (hardwareStatusDataRequestPending)
            {
                hardwareStatusDataRequestPending = false;
                MqttTryConnect();
                if (mqttClient != null && mqttClient.IsConnected)
                {
                    // The topic is built from hardwareStatusMqttTopicFormat using the index
                    // reported by the completion.
                    var topic = string.Format(hardwareStatusMqttTopicFormat, index);
                    try
                    {
                        mqttClient.Publish(topic, data, uPLibrary.Networking.M2Mqtt.Messages.MqttMsgBase.QOS_LEVEL_AT_LEAST_ONCE, false);
                    }
                    catch (Exception ex)
                    {
                        Log.Warn(ex, "Error publishing MQTT message to topic \"" + topic + "\"");
                    }
                }
            }
        }

        /// <summary>
        /// Single attempt at connecting to the broker.
        /// </summary>
        protected void MqttTryConnect()
        {
            // Skipped when there is no client, when it is already connected, or on a virtual
            // server. In those cases the callers' IsConnected check decides whether anything is
            // published.
            if (mqttClient != null && !mqttClient.IsConnected && !IsVirtualServer)
            {
                // Connection settings are created fresh for each attempt instead of being kept
                // between calls.
                var MqttSettings = new Calrevel.Net.MqttConnectionSettings();
                try
                {
                    // The will flag is set only when a will topic is configured. The other will
                    // fields are passed as they are.
                    var result = mqttClient.Connect(MqttSettings.ClientId, 
                        MqttSettings.Username, 
                        MqttSettings.Password, 
                        MqttSettings.WillRetain, 
                        (byte)MqttSettings.WillQOS, 
                        !string.IsNullOrEmpty(MqttSettings.WillTopic),
                        MqttSettings.WillTopic, 
                        MqttSettings.WillMessage, 
                        MqttSettings.CleanSession, 
                        MqttSettings.KeepAlivePeriod);

                    // A refused connection is only logged with the configured broker address and
                    // port. The caller then sees IsConnected as false and skips publishing.
                    if (result != uPLibrary.Networking.M2Mqtt.Messages.MqttMsgConnack.CONN_ACCEPTED)
                    {
                        Log.Warn($"Problem connecting MQTT client to {FrameConfiguration.MqttBrokerIp}:{FrameConfiguration.MqttBrokerPort}. Result value was {result}");
                    }
                }
                catch (Exception ex)
                {
                    Log.Warn(ex, "Error connecting to MQTT broker");
                }
            }
        }

        /// <summary>
        /// Flips freeze on the given bus for each listed mix effect. Each one is decided from its
        /// own current state, so mixed states stay mixed after the toggle.
        /// </summary>
        public bool ToggleMixEffectFreeze(MixEffectBus bus, params int[] ids)
        {
            return SetMixEffectFreeze(bus, ids, mixEffect => !mixEffect.GetFreeze(bus));
        }

        /// <summary>
        /// Sets the same freeze value on the given bus for each listed mix effect.
        /// </summary>
        public bool SetMixEffectFreeze(MixEffectBus bus, bool freeze, params int[] ids)
        {
            return SetMixEffectFreeze(bus, ids, mixEffect => freeze);
        }

        /// <summary>
        /// Shared loop for both freeze entry points. The delegate supplies the target value for
        /// each mix effect.
        /// </summary>
        private bool SetMixEffectFreeze(MixEffectBus bus, int[] ids, Func<IFreezableMixEffect, bool> shouldSetFreeze)
        {
            // An empty or null ID list changes nothing and counts as success.
            if (ids == null || ids.Length == 0)
                return true;

            var success = true;
            foreach (var id in ids)
            {
                // IDs that do not exist or whose mix effect cannot freeze are skipped without
                // affecting the result.
                if (GetMixEffect(id) is IFreezableMixEffect mixEffect)
                {
                    var setFreeze = shouldSetFreeze(mixEffect);
                    if (!mixEffect.SetFreeze(bus, setFreeze))
                    {
                        Log.Warn("Failed to set freeze on MixEffect ID {0}", id);
                        // A failed SetFreeze marks the overall result false, but the loop
                        // continues with the remaining IDs.
                        success = false;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Applies content to one bus of a mix effect. An unknown ID is logged as an error and
        /// returns false. Otherwise the mix effect's own ApplyContent result is returned.
        /// </summary>
        public bool ApplyContentToMixEffect(int mixEffectId, MixEffectBus bus, IVideoContent content)
        {
            var mixEffect = GetMixEffect(mixEffectId);
            if (mixEffect == null)
            {
                Log.Error($"MixEffect with ID {mixEffectId} not found.");
                return false;
            }

            return mixEffect.ApplyContent(bus, content);
        }

        /// <summary>
        /// Linear search by Id. Returns null when hal, its mix effect list or the ID is missing.
        /// </summary>
        public MixEffectBase GetMixEffect(int id) => hal?.MixEffects?.FirstOrDefault(me => me.Id == id);

        /// <summary>
        /// Returns a new empty collection when there are no mix effects. Changes made to that
        /// collection are not stored anywhere.
        /// </summary>
        public SortedCollection<MixEffectBase> GetMixEffects()
        {
            return hal?.MixEffects ?? new SortedCollection<MixEffectBase>();
        }

        /// <summary>
        /// Looks up the stored config by Id. Returns null when the config list is null or has no
        /// match.
        /// </summary>
        public MixEffectConfig GetMixEffectConfig(int id) => _mixEffectConfigs?.FirstOrDefault(me => me.Id == id);

        public SortedCollection<MixEffectConfig> GetMixEffectConfigs()
        {
            // Like GetMixEffects, an absent config list gives a new empty collection.
            return _mixEffectConfigs ?? new SortedCollection<MixEffectConfig>();
        }

        /// <summary>
        /// Starts a mix of the given duration on each listed mix effect, skipping IDs that are not
        /// found.
        /// </summary>
        public void TransitionMixEffect(int duration, params int[] ids)
        {
            foreach (var id in ids)
            {
                GetMixEffect(id)?.Mix(duration);
            }
        }

        public void CutMixEffect(params int[] ids)
        {
            // A cut is a mix with duration 1.
            TransitionMixEffect(1, ids);
        }

        /// <summary>
        /// Renames both the runtime mix effect and its stored config so the two stay in step.
        /// Returns false for a blank name or when either one is missing, and in that case neither
        /// is changed.
        /// </summary>
        public bool SetMixEffectName(int id, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
                return false;

            var mixEffectWithName = GetMixEffect(id);
            var mixEffectConfigWithName = _mixEffectConfigs?.FirstOrDefault(me => me.Id == id);

            if (mixEffectWithName != null && mixEffectConfigWithName != null)
            {
                mixEffectWithName.Name = name;
                mixEffectConfigWithName.Name = name;
                PerformDataObjectChanged(DataTypes.MixEffects);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Changes the type on both the runtime mix effect and its config, then announces the
        /// change. Returns false, changing nothing, when either is missing.
        /// </summary>
        public bool SetMixEffectType(int id, MixEffectType type)
        {
            var mixEffect = GetMixEffect(id);
            var mixEffectConfig = _mixEffectConfigs?.FirstOrDefault(me => me.Id == id);

            if (mixEffect != null && mixEffectConfig != null)
            {
                mixEffect.Type = type;
                mixEffectConfig.Type = type;
                PerformDataObjectChanged(DataTypes.MixEffects);
                return true;
            }

            return false;
        }


        /// <summary>
        /// Looks up the mix effect and selects it as content. An unknown ID passes null, which
        /// gives InvalidSource.
        /// </summary>
        public SourceSelectionResult SelectMixEffect(int mixEffectID, int layerID, MixerBus bus, bool updateElement)
        {
            var mixEffect = GetMixEffect(mixEffectID);
            return SelectContent(mixEffect, layerID, bus, updateElement);
        }

        /// <summary>
        /// Routes content onto a layer of the given bus. If the layer already shows a mix effect, a
        /// new mix effect replaces it, and other content is fed into that mix effect. Otherwise,
        /// when mix effects exist, the content is wrapped in one. Only with no mix effects
        /// available are sources and stills applied to the layer directly.
        /// </summary>
        public SourceSelectionResult SelectContent(IVideoContent content, int layerID, MixerBus bus, bool updateElement)
        {
            if (content == null)
                return SourceSelectionResult.InvalidSource;

            var layer = GetLayer(bus, layerID);
            if (layer == null)
                return SourceSelectionResult.LayerWasNull;

            var existing = layer.CurrentContent;

            if (existing is MixEffectBase mixEffectContent)
            {
                if (content is MixEffectBase mixEffectReplacement)
                {
                    // The replacement is pushed to the linked preview and program layers as well,
                    // keeping all three on the same mix effect.
                    layer.ApplyContent(mixEffectReplacement, updateElement, false);
                    layer.PreviewLayer?.ApplyContent(mixEffectReplacement, false, false);
                    layer.ProgramLayer?.ApplyContent(mixEffectReplacement, false, false);
                }
                else
                {
                    Log.Info($"Selecting {content.GetType().Name} \"{content.Name}\" on layer {layer} ({bus}).");
                    // Preview layers feed the bottom bus and the other layers feed the top bus, so
                    // the existing mix effect receives the new content on the side it shows.
                    mixEffectContent.ApplyContent(layer.IsPreviewLayer ? MixEffectBus.Bottom : MixEffectBus.Top, content);
                }
            }
            else if (hal.MixEffects?.Count > 0)
            {
                // Content that is already a mix effect is used directly. Anything else needs a
                // free mix effect to carry it.
                MixEffectBase me = content as MixEffectBase;
                if (me == null)
                {
                    me = GetUnusedMixEffect();
                    // Selection fails when mix effects exist but all are in use.
                    if (me == null)
                        return SourceSelectionResult.MixEffectNotAvailable;
                }

                // The layer is switched to the mix effect before content is applied to the chosen
                // bus.
                layer.ApplyContent(me, false, false);
                var busEnum = (layer.IsPreviewLayer ? MixEffectBus.Bottom : MixEffectBus.Top);
                me.ApplyContent(busEnum, content);

                //update preview
                if (layer.PreviewLayer != null)
                    layer.PreviewLayer.ApplyContent(me, false, false);
            }
            else if (content is Source source)
            {
                // Only the direct-source path returns SelectSource's own result. The other paths
                // report Success.
                return SelectSource(source.Name, layer);
            }
            else if (content is Still still)
            {
                LoadStillOnLayer(layer, still.FileName);
            }

            return SourceSelectionResult.Success;
        }

        /// <summary>
        /// Turns stored content data into live content. An input is resolved by name through
        /// GetSource. A still gets a new Still built from the name. Null data or any other content
        /// type gives null.
        /// </summary>
        public IVideoContent GetVideoContent(ContentData contentData)
        {
            if (contentData == null)
                return null;

            switch (contentData.Type)
            {
                case ContentType.Input: return GetSource(contentData.Name);
                case ContentType.Still: return new Still(contentData.Name);
            }

            return null;
        }

        /// <summary>
        /// Returns null when no background content has the given Id.
        /// </summary>
        public BackgroundContent GetBackgroundContent(int id) => BackgroundContents.FirstOrDefault(c => c.Id == id);

        /// <summary>
        /// Adds background content and returns its ID, or null when SetBackgroundContent gives
        /// none. A null or negative registerId, including the default -1, means no register slot is
        /// set here. A non-negative value binds that register slot to the new content.
        /// </summary>
        public int? AddBackgroundContent(BackgroundContent content, int? registerId = -1)
        {
            // For example, a registerId of 5 gives false here, so the content is stored and then
            // bound to register 5.
            var generateId = !registerId.HasValue || registerId < 0;
            var id = SetBackgroundContent(content, generateId);
            if (id == null)
            {
                return null;
            }

            // Check that this registration is unallocated
            if (!generateId)
            {
                lock (_registerDataMapLock)
                {
                    // When the slot already holds a register, InsertRegister is called for it
                    // before SetRegister stores the new lookup ID and name there.
                    if (regDataMap.GetRegister(RegTypes.BGContent, registerId.Value) != null)
                    {
                        RegDataMap.InsertRegister(RegTypes.BGContent, registerId.Value);
                    }
                    regDataMap.SetRegister(RegTypes.BGContent, registerId.Value, id.Value, content.Name);
                }
            }

            // Returns the ID produced by SetBackgroundContent whether or not a register slot was
            // assigned.
            return id;
        }
    }
}
