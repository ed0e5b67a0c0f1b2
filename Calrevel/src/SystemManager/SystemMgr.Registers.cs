/*
 * Moves layers and mixer devices between program, preview and off, lines layers up on each other's
 * keyframes, and keeps frame configs, stereo licensing, the password file and the register map
 * (stills, command keys, function keys). Mixer-style devices are handled as a TopLayer/BotLayer
 * pair, and every mixer or device call breaks down into the single-layer SetLayerBus, which picks
 * a Live* call from the layer's current visibility and pixel space. Most public methods catch and
 * log exceptions and then return a default such as null, false or OFF. Reads and writes of
 * regDataMap that must stay consistent run under _registerDataMapLock. Change events go out
 * through PerformDataObjectChanged once that lock is released.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Calrevel.Common;
using Calrevel.Controller;
using Calrevel.QFT;
using Calrevel.Multiviewer;
using Calrevel.Hardware;
using Calrevel.Elements;
using System.IO;
using Calrevel.Licensing;
using Calrevel.FunctionKeys;
using Calrevel.Testing;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Extensions;
using Calrevel.CommandKeys;
using Calrevel.Extensions;
using Calrevel.IO;
using FENVAVEL.Sys;
using Calrevel.Drawing;
using System.ServiceModel;
using File = System.IO.File;

namespace Calrevel.SystemManager
{
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
    {
        #region ISystemManager Members

        #region Live Functions

        /// <summary>
        /// Returns null when regDataMap is missing, the ID is unknown or the lookup throws; the
        /// exception is only logged. A device that is found is normalized against this manager
        /// before it is returned.
        /// </summary>
        public ControlDevice GetDevice(int deviceID)
        {
            try
            {
                if (regDataMap != null)
                {
                    ControlDevice result = null;
                    // The lookup and NormalizeDevice run under the same lock, so the device is
                    // normalized against a map that cannot change partway through.
                    lock (_registerDataMapLock)
                    {
                        result = regDataMap.GetDevice(deviceID);
                        if (result != null)
                            result.NormalizeDevice(this);
                    }

                    return result;
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception in GetDevice: " + ex.Message);
            }

            return null;
        }

        /// <summary>
        /// The layer is resolved on the program side. A missing layer, or one with no pixel space,
        /// is ignored. PVW: a visible program layer is mixed to preview, a hidden one is shown on a
        /// preview pixel space, and one already visible on preview is left alone. PGM: a visible
        /// preview layer is mixed to program, a hidden one goes LiveOn, and one already on program
        /// is left alone. OFF always calls LiveOff.
        /// </summary>
        public void SetLayerBus(int layerID, LayerBus bus, int dur)
        {
            try
            {
                var layer = GetLayer(MixerBus.Program, layerID);

                if (layer == null || layer.PixelSpace == null)
                    return;

                // The Live* calls take a list of layer IDs, so the single ID is wrapped in a
                // one-element list.
                var ids = new List<int>();
                ids.Add(layer.LayerID);

                if (bus == LayerBus.OFF)
                {
                    LiveOff(MixerBus.Program, dur, ids);
                }
                else if (bus == LayerBus.PVW)
                {
                    if (layer.IsVisible && layer.PixelSpace.IsProgram)
                    {
                        LiveTrans(MixerTransType.Mix, MixerBus.Preview, dur, ids, false);
                    }
                    else if (!layer.IsVisible)
                    {
                        // A program pixel space ID is mapped through PreviewPixelSpaces to its
                        // preview counterpart. Any other pixel space ID is used as it is.
                        int id = layer.PixelSpace.Id;
                        if (layer.PixelSpace.IsProgram)
                            id = PreviewPixelSpaces[id];

                        LiveShowLayer(MixerBus.Program, layer.LayerID, id, layer.KeyFrame, false, false);
                    }
                }
                else if (bus == LayerBus.PGM)
                {
                    if (layer.IsVisible && layer.PixelSpace.IsPreview)
                    {
                        LiveTrans(MixerTransType.Mix, MixerBus.Program, dur, ids, false);
                    }
                    else if (!layer.IsVisible)
                    {
                        LiveOn(MixerBus.Program, dur, ids);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception in SetLayerBus: " + ex.Message);
            }
        }

        /// <summary>
        /// Each ID gets its own try block, so one failing layer does not stop the rest. A null list
        /// throws before the loop starts.
        /// </summary>
        public void SetLayerBus(List<int> layerIDs, LayerBus bus, int dur)
        {
            for (int i = 0; i < layerIDs.Count; i++)
            {
                try
                {
                    SetLayerBus(layerIDs[i], bus, dur);
                }
                catch (Exception ex)
                {
                    Log.Info("Exception in SetLayerBus: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// The bus is worked out rather than stored: a missing layer, no pixel space or a hidden
        /// layer gives OFF, a visible layer on a program pixel space gives PGM, and any other
        /// visible layer gives PVW. An exception also gives OFF.
        /// </summary>
        public LayerBus GetLayerBus(int layerID)
        {
            try
            {
                var layer = GetLayer(layerID);

                if (layer?.PixelSpace == null)
                    return LayerBus.OFF;

                if (!layer.IsVisible)
                    return LayerBus.OFF;

                if (layer.PixelSpace.IsProgram)
                    return LayerBus.PGM;
                else
                    return LayerBus.PVW;
            }
            catch (Exception ex)
            {
                Log.Info("Exception in GetLayerBus: " + ex.Message);
            }

            return LayerBus.OFF;
        }

        /// <summary>
        /// The device type picks the route: MIXR goes to SetMixerBus as a pair, LYR moves only
        /// TopLayer, and DLYR moves TopLayer and BotLayer to the same bus. A null device and any
        /// other type do nothing.
        /// </summary>
        public void SetDeviceBus(ControlDevice device, LayerBus bus, int dur)
        {
            if (device == null)
                return;

            try
            {
                if (device.Type == DeviceTypes.MIXR)
                    SetMixerBus(device, bus, dur);
                else if (device.Type == DeviceTypes.LYR)
                    SetLayerBus(device.TopLayer, bus, dur);
                else if (device.Type == DeviceTypes.DLYR)
                {
                    SetLayerBus(device.TopLayer, bus, dur);
                    SetLayerBus(device.BotLayer, bus, dur);
                }

            }
            catch (Exception ex)
            {
                Log.Info("Exception in SetDeviceBus: " + ex.Message);
            }
        }

        /// <summary>
        /// Both buses are read before anything changes: pvwBus from TopLayer and pgmBus from
        /// BotLayer. OFF turns both layers off. PVW sends TopLayer to preview and BotLayer off,
        /// unless TopLayer is already PVW and BotLayer is OFF, where nothing happens. PGM sends
        /// TopLayer to program and BotLayer to preview, but if TopLayer is already PGM only
        /// BotLayer is moved to preview.
        /// </summary>
        public void SetMixerBus(ControlDevice device, LayerBus bus, int dur)
        {
            try
            {
                // Normalizing first makes TopLayer and BotLayer refer to the device's current
                // layers before their buses are read.
                device.NormalizeDevice(this);
                LayerBus pvwBus = GetLayerBus(device.TopLayer);
                LayerBus pgmBus = GetLayerBus(device.BotLayer);
                if (bus == LayerBus.OFF)
                {
                    SetLayerBus(device.TopLayer, bus, dur);
                    SetLayerBus(device.BotLayer, bus, dur);
                }
                else if (bus == LayerBus.PVW)
                {
                    if (pvwBus == LayerBus.PGM)
                    {
                        SetLayerBus(device.TopLayer, LayerBus.PVW, dur);
                        SetLayerBus(device.BotLayer, LayerBus.OFF, dur);
                    }
                    else if (pvwBus == LayerBus.PVW)
                    {
                        if (pgmBus != LayerBus.OFF)
                        {
                            SetLayerBus(device.TopLayer, LayerBus.PVW, dur);
                            SetLayerBus(device.BotLayer, LayerBus.OFF, dur);
                        }
                    }
                    else if (pvwBus == LayerBus.OFF)
                    {
                        SetLayerBus(device.TopLayer, LayerBus.PVW, dur);
                        SetLayerBus(device.BotLayer, LayerBus.OFF, dur);
                    }
                }
                else if (bus == LayerBus.PGM)
                {
                    if (pvwBus == LayerBus.OFF)
                    {
                        SetLayerBus(device.TopLayer, LayerBus.PGM, dur);
                        SetLayerBus(device.BotLayer, LayerBus.PVW, dur);
                    }
                    else if (pvwBus == LayerBus.PVW)
                    {
                        SetLayerBus(device.TopLayer, LayerBus.PGM, dur);
                        SetLayerBus(device.BotLayer, LayerBus.PVW, dur);
                        // Only when TopLayer was on preview does BotLayer take a copy of
                        // TopLayer's keyframe after the swap. For example, with TopLayer PVW,
                        // TopLayer goes PGM and BotLayer goes PVW at TopLayer's position.
                        Colocate(device.BotLayer, device.TopLayer, false);
                    }
                    else if (pvwBus == LayerBus.PGM)
                    {
                        SetLayerBus(device.BotLayer, LayerBus.PVW, dur);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception in SetMixerBus: " + ex.Message);
            }
        }

        /// <summary>
        /// Only values whose Type is MIXR are acted on. Each device is handled in its own try, so
        /// one failure does not end the loop.
        /// </summary>
        public void SetMixerBus(SortedList devices, LayerBus bus, int dur)
        {
            foreach (ControlDevice device in devices.Values)
            {
                try
                {
                    if (device.Type == DeviceTypes.MIXR)
                        SetMixerBus(device, bus, dur);
                }
                catch (Exception ex)
                {
                    Log.Info("Exception in SetMixerBus: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// No try block is needed here, because SetDeviceBus returns on null and catches its own
        /// exceptions.
        /// </summary>
        public void SetDeviceBus(SortedCollection<ControlDevice> devices, LayerBus bus, int dur)
        {
            foreach (ControlDevice device in devices)
            {
                SetDeviceBus(device, bus, dur);
            }
        }

        /// <summary>
        /// Preview is read from BotLayer and program from TopLayer. A null device, a non-mixer
        /// device or an exception gives OFF for both. Every path assigns both out values, as C#
        /// requires.
        /// </summary>
        public void GetMixerBus(ControlDevice device, out LayerBus pvwBus, out LayerBus pgmBus)
        {
            try
            {
                if (device != null)
                {
                    if (device.Type == DeviceTypes.MIXR)
                    {
                        pvwBus = GetLayerBus(device.BotLayer);
                        pgmBus = GetLayerBus(device.TopLayer);
                    }
                    else
                    {
                        pvwBus = LayerBus.OFF;
                        pgmBus = LayerBus.OFF;
                    }
                }
                else
                {
                    pvwBus = LayerBus.OFF;
                    pgmBus = LayerBus.OFF;
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception in GetMixerBus: " + ex.Message);
                pvwBus = LayerBus.OFF;
                pgmBus = LayerBus.OFF;
            }
        }

        /// <summary>
        /// Each device runs in its own try, so a failing device does not stop the others.
        /// </summary>
        public void AutoTrans(SortedCollection<ControlDevice> devices, int dur)
        {
            foreach (ControlDevice device in devices)
            {
                try
                {
                    AutoTrans(device, dur);
                }
                catch (Exception ex)
                {
                    Log.Info("Exception in AutoTrans: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Only MIXR devices take part, and the transition always runs from TopLayer to BotLayer.
        /// With dur 0 the layers are cut. Any other duration runs an auto transition that uses the
        /// device's MorphEnabled and ThruBlack flags. If either layer is missing, nothing happens.
        /// </summary>
        public void AutoTrans(ControlDevice device, int dur)
        {
            if (device == null)
                return;

            if (device.Type != DeviceTypes.MIXR)
                return;

            try
            {
                device.NormalizeDevice(this);
                LayerBase fromLayer = GetLayer(device.TopLayer);
                LayerBase toLayer = GetLayer(device.BotLayer);

                if (fromLayer == null || toLayer == null)
                    return;

                if (dur == 0)
                    Mixer.Cut(this, fromLayer, toLayer);
                else
                    Mixer.AutoTransition(this, fromLayer, toLayer, dur, device.MorphEnabled, device.ThruBlack);
            }
            catch (Exception ex)
            {
                Log.Info("Exception in AutoTrans: " + ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// A null or empty list is ignored. Each ID is passed to the single-layer overload, whose
        /// parameters come in a different order.
        /// </summary>
        public void Colocate(MixerBus bus, bool updateElements, List<int> layerIDs)
        {
            if (layerIDs == null || layerIDs.Count == 0)
                return;

            layerIDs.ForEach(layerID => Colocate(bus, layerID, updateElements));
        }
        /// <summary>
        /// The given ID is looked up in hal.Layers and its partner is found through PreviewLayer.
        /// Only when both layers exist and are visible does the preview-side layer take the program
        /// layer's keyframe. If that layer's Bus is Program it morphs with argument 60; otherwise
        /// the keyframe is applied at once. Errors are logged as warnings.
        /// </summary>
        public void Colocate(MixerBus bus, int layerID, bool updateElement)
        {
            try
            {
                LayerBase previewLayer = null, programLayer = null;

                if (bus == MixerBus.Program)
                {
                    programLayer = this.hal.Layers[layerID];
                    if (programLayer != null)
                        previewLayer = programLayer.PreviewLayer;
                }
                else
                {
                    previewLayer = this.hal.Layers[layerID];
                    if (previewLayer != null)
                        programLayer = previewLayer.PreviewLayer;
                }

                if (previewLayer != null && programLayer != null
                    && previewLayer.IsVisible && programLayer.IsVisible)
                {
                    if (previewLayer.Bus == MixerBus.Program)
                        previewLayer.MorphToKeyFrame(programLayer.KeyFrame, 60, updateElement);
                    else
                        previewLayer.ApplyKeyFrame(programLayer.KeyFrame, updateElement);
                }
            }
            catch (System.Exception ex)
            {
                Log.Warn("Exception in Colocate: " + ex.Message);
            }
        }
        /// <summary>
        /// Moves layerID onto a clone of toLayerID's keyframe. Both layers are looked up on the
        /// program side. A layer on a program pixel space morphs with argument 60, and any other
        /// layer, including one with no pixel space, takes the keyframe at once. If either layer is
        /// missing, nothing changes.
        /// </summary>
        public void Colocate(int layerID, int toLayerID, bool updateElements)
        {
            try
            {
                LayerBase fromLayer = GetLayer(MixerBus.Program, layerID);
                LayerBase toLayer = GetLayer(MixerBus.Program, toLayerID);

                if (fromLayer != null && toLayer != null)
                {
                    KeyFrame kf = toLayer.KeyFrame.Clone();
                    if (fromLayer.PixelSpace != null && fromLayer.PixelSpace.IsProgram)
                    {
                        fromLayer.MorphToKeyFrame(kf, 60, updateElements);
                    }
                    else
                    {
                        fromLayer.ApplyKeyFrame(kf, updateElements);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception in Colocate: " + ex.Message);
            }
        }

        /// <summary>
        /// Each layer's keyframe is wrapped in a Treatment, and the two are compared with Matches.
        /// The result is false when either layer is missing or an exception occurs.
        /// </summary>
        public bool IsColocated(int layerID, int withLayerID)
        {
            try
            {
                LayerBase toLayer = GetLayer(MixerBus.Program, layerID);
                LayerBase withLayer = GetLayer(MixerBus.Program, withLayerID);

                if (toLayer != null && withLayer != null)
                {
                    var toTreat = new Treatment(toLayer.KeyFrame);
                    var withTreat = new Treatment(withLayer.KeyFrame);
                    return toTreat.Matches(withTreat);
                }
            }
            catch (Exception ex)
            {
                Log.Info("Exception in IsColocated: " + ex.Message);
            }

            return false;
        }
        /// <summary>
        /// The change event is raised only when the collection exists, even if it was already
        /// empty.
        /// </summary>
        public virtual void ClearFrameConfigs()
        {
            if (FrameConfigs != null)
            {
                FrameConfigs.Clear();
                PerformDataObjectChanged(DataTypes.FrameConfigs);
            }
        }
        /// <summary>
        /// A null config is ignored. FrameConfigs is dereferenced without a null check here, unlike
        /// in the other frame-config methods.
        /// </summary>
        public virtual void AddFrameConfig(FrameConfig config)
        {
            if (config == null) return;
            FrameConfigs.Add(config);
            PerformDataObjectChanged(DataTypes.FrameConfigs);
        }
        /// <summary>
        /// The event fires only when Remove reports that it removed something. A null collection or
        /// an unknown frame ID raises nothing.
        /// </summary>
        public virtual void RemoveFrameConfig(int frameID)
        {
            if(FrameConfigs?.Remove(frameID) == true)
                PerformDataObjectChanged(DataTypes.FrameConfigs);
        }
        /// <summary>
        /// The collection is indexed by frame ID. The result is null when the collection itself is
        /// null.
        /// </summary>
        public virtual FrameConfig GetFrameConfig(int frameID)
        {
            return FrameConfigs?[frameID];
        }
        /// <summary>
        /// Returns the field itself, so changes made through the returned collection raise no
        /// PerformDataObjectChanged.
        /// </summary>
        public virtual SortedCollection<FrameConfig> GetFrameConfigs()
        {
            return FrameConfigs;
        }
        /// <summary>
        /// A virtual server lists IDs from its configured frames. Any other server lists the frames
        /// the hardware layer reports.
        /// </summary>
        public virtual IEnumerable<int> GetFrameIDs()
        {
            return IsVirtualServer ? FrameConfigs.Select(f => f.Id) : hal.Frames.Select(f => f.FrameID);
        }
        /// <summary>
        /// FrameConfigsChanged is held back while SuppressDataObjectChanged is set.
        /// </summary>
        private void OnFrameConfigsChanged()
        {
            if (SuppressDataObjectChanged)
                return;
            FrameConfigsChanged?.Invoke(this, EventArgs.Empty);
        }
        public virtual SizeI GetHardwareVISize(int frameID)
            => hal.GetHardwareVISize(frameID);
        #endregion

        #region Licenses
        public LicenseHardwareInformation GenerateHardwareSignature()
            => LicensedOptions.GenerateHardwareSignature(this);

        /// <summary>
        /// True only when a license is loaded, it grants stereoscopic use and it has not expired.
        /// </summary>
        public bool IsStereoLicensed
        {
            get
            {
                if (_license == null)
                    return false;

                return _license.StereoScopic && !_license.LicenseIsExpired;
            }
        }

        /// <summary>
        /// Changes the given config in place, setting its stereo mode to Off when stereo is not
        /// licensed. The same object is returned so the call can be chained. Null passes through
        /// unchanged.
        /// </summary>
        protected InputConfig EnforceLicense(InputConfig config)
        {
            if (config != null && config.StereoMode != InputStereoMode.Off && !IsStereoLicensed)
                config.StereoMode = InputStereoMode.Off;
            return config;
        }
        /// <summary>
        /// Any stereoscopic output mode is forced to Normal without a stereo license. A null config
        /// is ignored.
        /// </summary>
        protected void EnforceLicense(OutputConfig oc)
        {
            if (oc != null && oc.Mode.IsStereoscopic() && !IsStereoLicensed)
                oc.Mode = OutputMode.Normal;
        }

        /// <summary>
        /// Clears the Stereoscopic flag on an unlicensed system and returns the same pixel space.
        /// Null is returned as null.
        /// </summary>
        protected PixelSpace EnforceLicense(PixelSpace ps)
        {
            if (ps != null)
            {
                if (!IsStereoLicensed)
                {
                    if (ps.Stereoscopic) ps.Stereoscopic = false;
                }
            }
            return ps;
        }
        #endregion

        #region Security Settings
        /// <summary>
        /// A missing file gives (false, false). An existing file means security is enabled only
        /// when it is non-empty, because disabling writes an empty file.
        /// </summary>
        public (bool fileExists, bool securityEnabled) GetSecuritySettings()
        {
            if (File.Exists(Constants.SecuritySettingsFileName))
                return (true, File.ReadAllBytes(Constants.SecuritySettingsFileName).Length != 0);

            return (false, false);
        }

        /// <summary>
        /// When the file exists and holds a hash, the trimmed current password must hash to the
        /// same bytes, or the call returns false and nothing is written. With no file, or an empty
        /// one, no current password is needed. Disabling writes an empty file. Enabling stores the
        /// hash of the trimmed new password.
        /// </summary>
        public bool SetSecuritySettings(string currentPassword, bool isEnabled, string newPassword)
        {
            if (File.Exists(Constants.SecuritySettingsFileName))
            {
                byte[] data = File.ReadAllBytes(Constants.SecuritySettingsFileName);
                if (data.Length != 0 && (currentPassword.IsNullOrEmpty() || !data.SequenceEqual(GetMD5Hash(currentPassword.Trim()))))
                    return false;
            }

            if (!isEnabled)
                File.WriteAllBytes(Constants.SecuritySettingsFileName, new byte[0]);
            else
            {
                // The length rule applies after trimming, so "  ab  " counts as two characters and
                // is rejected. The rejection happens before any write, so the file keeps its
                // previous content.
                if (newPassword.IsNullOrEmpty() || newPassword.Trim().Length < 4)
                    return false;

                File.WriteAllBytes(Constants.SecuritySettingsFileName, GetMD5Hash(newPassword.Trim()));
            }

            return true;
        }

        /// <summary>
        /// An empty password or a missing file gives false. Otherwise the hash of the trimmed
        /// password must equal the file's bytes exactly.
        /// </summary>
        public bool Authenticate(string password)
        {
            if (password.IsNotNullOrEmpty() && File.Exists(Constants.SecuritySettingsFileName))
            {
                byte[] passwordHash = GetMD5Hash(password.Trim());
                byte[] file = File.ReadAllBytes(Constants.SecuritySettingsFileName);
                return passwordHash.SequenceEqual(file);
            }

            return false;
        }

        /// <summary>
        /// Once the file is deleted, GetSecuritySettings reports (false, false) and
        /// SetSecuritySettings accepts any current password.
        /// </summary>
        public void ResetSecuritySettings()
            => FileSystemHelper.DeleteFile(Constants.SecuritySettingsFileName);

        /// <summary>
        /// The same helper hashes the value for storing and for checking, so both sides produce
        /// comparable bytes for the same trimmed text.
        /// </summary>
        private byte[] GetMD5Hash(string value)
            => new FENVAVEL.Sys.Crypto.HashAlgorithm.SystemSecurityCryptographyHashAlgorithm(new System.Security.Cryptography.MD5CryptoServiceProvider()).HashBytes(value);

        #endregion
#region Register Data
        /// <summary>
        /// The public entry point always raises the data-changed event for the register type.
        /// </summary>
        public void SetRegister(RegTypes type, int registerID, Register register, RegisterSetOptions option)
            => SetRegister(type, registerID, register, option, true);

        /// <summary>
        /// Under the lock, when the target slot is occupied or the option is Overwrite, Insert
        /// calls InsertRegister to open the slot. Any other option clears the old entry through
        /// RemoveExistingRegisters. The register is then added in every case. The event is raised
        /// after the lock is released, and only when performObjectChanged is true.
        /// </summary>
        private void SetRegister(RegTypes type, int registerID, Register register, RegisterSetOptions option, bool performObjectChanged)
        {
            lock (_registerDataMapLock)
            {
                Register existingRegister = regDataMap.GetRegister(type, registerID);

                if (existingRegister != null || option == RegisterSetOptions.Overwrite)
                {
                    if (option == RegisterSetOptions.Insert)
                        regDataMap.InsertRegister(type, registerID);
                    else
                        RemoveExistingRegisters(type, registerID, register);
                }

                regDataMap.AddRegister(type, registerID, register);
            }

            if (performObjectChanged)
                PerformDataObjectChanged(new DataObjectChangedEventArgs(type.GetDataType()));
        }
        /// <summary>
        /// Still and Source registers are removed by name, so every register carrying the new
        /// register's name is dropped and that name is left in only one slot. With no register
        /// given, nothing is removed for those types. All other types remove just the slot at
        /// registerId.
        /// </summary>
        private void RemoveExistingRegisters(RegTypes type, int registerId, Register register = null)
        {
            lock (_registerDataMapLock)
            {
                if (type == RegTypes.Still || type == RegTypes.Source)
                {
                    if (register == null)
                        return;

                    var registers = regDataMap.GetRegistersByLookupName(type, register.Name);
                    foreach (int i in registers.Keys)
                    {
                        regDataMap.RemoveRegister(type, i);
                    }
                }
                else
                    regDataMap.RemoveRegister(type, registerId);
            }
        }

        /// <summary>
        /// Removes each ID under a single lock. One event is raised afterwards, even when no IDs
        /// were passed.
        /// </summary>
        public void RemoveRegister(RegTypes type, params int[] registerID)
        {
            lock (_registerDataMapLock)
            {
                foreach (int id in registerID)
                    regDataMap.RemoveRegister(type, id);
            }

            PerformDataObjectChanged(new DataObjectChangedEventArgs(type.GetDataType()));
        }

        /// <summary>
        /// Reads the map without taking _registerDataMapLock.
        /// </summary>
        public SortedCollection<Register> GetRegisterList(RegTypes type)
        {
            return regDataMap.GetRegisterList(type);
        }

        public SortedCollection<Register> GetRegisterList(RegTypes type, int page)
        {
            return regDataMap.GetRegisterList(type, page);
        }

        /// <summary>
        /// For command keys and function keys, finds the first register whose lookup ID equals the
        /// key's Id and renames it to the key's text. The register is written back with Overwrite
        /// and no event, so a run that renames many registers raises no change events. A type with
        /// no register list is skipped.
        /// </summary>
        private void SynchronizeRegisterListNames()
        {
            SortedCollection<Register> registerList = regDataMap.GetRegisterList(RegTypes.CmdKey);
            if (registerList != null)
            {
                SortedCollection<CommandKey> cmdKeys = GetCommandKeys();
                foreach (CommandKey ck in cmdKeys)
                {
                    Register reg = regDataMap.GetFirstRegisterByLookupID(RegTypes.CmdKey, ck.Id);
                    if (reg != null && reg.Name != ck.DisplayText)
                    {
                        string msg = string.Format("CommandKey register ID {0}'s name ({1}) did not match the underlying data name ({2}). Updating...",
                                                   ck.KeyID, reg.Name, ck.DisplayText);
                        Log.Warn(msg);

                        // just set the Register's name
                        reg.Name = ck.DisplayText;

                        SetRegister(RegTypes.CmdKey, reg.Id, reg, RegisterSetOptions.Overwrite, false);
                    }
                }
            }

            registerList = regDataMap.GetRegisterList(RegTypes.FuncKey);
            if (registerList != null)
            {
                SortedCollection<FunctionKey> functionKeys = GetFunctionKeys();
                foreach (FunctionKey fKey in functionKeys)
                {
                    Register reg = regDataMap.GetFirstRegisterByLookupID(RegTypes.FuncKey, fKey.Id);
                    if (reg != null && reg.Name != fKey.Name)
                    {
                        string msg = string.Format("FunctionKey register ID {0}'s name ({1}) did not match the underlying data name ({2}). Updating...",
                                                   fKey.KeyID, reg.Name, fKey.Name);
                        Log.Warn(msg);

                        // just set the Register's name
                        reg.Name = fKey.Name;

                        SetRegister(RegTypes.FuncKey, reg.Id, reg, RegisterSetOptions.Overwrite, false);
                    }
                }
            }
        }

        /// <summary>
        /// Key register IDs encode page and key as page*1000+key. For example, a new ID of 3012
        /// sets Page 3 and KeyID 12 on the key before the register moves. If the source register is
        /// missing, nothing happens.
        /// </summary>
        public void RelocateRegister(RegTypes type, int registerID, int newRegisterID, RegisterSetOptions option)
        {
            // we need to get the lookup id for later checking
            Register register = regDataMap.GetRegister(type, registerID);

            if (register == null)
                return;

            // key registers are slightly different because they also contain lookupid which describes the page/row they represent
            if (type == RegTypes.CmdKey)
            {
                CommandKey cmdKey = GetCommandKey(register.LookupID);
                if (cmdKey != null)
                {
                    cmdKey.Page = newRegisterID / 1000;
                    cmdKey.KeyID = newRegisterID % 1000;
                }
            }
            else if (type == RegTypes.FuncKey)
            {
                FunctionKey fKey = GetFunctionKey(register.LookupID);
                if (fKey != null)
                {
                    fKey.Page = newRegisterID / 1000;
                    fKey.KeyID = newRegisterID % 1000;
                }
            }

            // When the target is occupied and Insert is chosen, InsertRegister shifts the
            // registers at and after the target up by one. A source at or after the target moves
            // with them. For example, moving 5 to 2 with Insert makes the source 6, and then 6 is
            // relocated to 2.
            lock (_registerDataMapLock)
            {
                Register existingRegister = regDataMap.GetRegister(type, newRegisterID);
                if (existingRegister != null)
                {
                    if (option == RegisterSetOptions.Insert)
                    {
                        // add new registerid (which should plug the hole where the old register was and add an extra empty space)
                        regDataMap.InsertRegister(type, newRegisterID);

                        // update our register id in case the old one moved
                        if (!(registerID < newRegisterID))
                            registerID++; // iterate our copy of the register ID
                    }
                }

                // relocate the old register id to the new one
                regDataMap.ReLocateRegister(type, registerID, newRegisterID);
            }

            PerformDataObjectChanged(new DataObjectChangedEventArgs(type.GetDataType()));
        }

        /// <summary>
        /// Only the file name part is kept. A still whose name is already registered, compared
        /// case-insensitively, is refused with false. The new ID comes from GetNewID, or is 0 when
        /// there is no list yet, and is stored with Insert, which raises the change event.
        /// </summary>
        public bool AddStillRegister(string fileName)
        {
            string stillName = Path.GetFileName(fileName);
            var registerList = GetRegisterList(RegTypes.Still);

            // create a Register that references our new still
            bool imageNameExists = registerList?.Any(r => stillName.EqualsIgnoreCase(r.Name)) == true;
            if (imageNameExists)
                return false;

            int registerId = registerList?.GetNewID() ?? 0;
            var register = new Register(RegTypes.Still, registerId, stillName);

            SetRegister(RegTypes.Still, registerId, register, RegisterSetOptions.Insert);

            return true;
        }

        /// <summary>
        /// Passes the file-change event on to subscribers, with this manager as the sender.
        /// </summary>
        private void qftServer_FileChanged(object sender, FileChangedArgs e)
        {
            FileChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Renames a still file inside the image folder and then updates everything that refers to
        /// it. A blank new name, either path resolving outside the folder, a missing source file or
        /// a failed move returns false before any references change. After the move succeeds, the
        /// register, scripts, layers and background stills all switch to the new name.
        /// </summary>
        public bool EditStill(string stillName, string newName)
        {
            if (string.IsNullOrWhiteSpace(newName))
                return false;

            var fp1 = Path.Combine(Constants.ImageFolder, stillName);
            var fp2 = Path.Combine(Constants.ImageFolder, newName);
            if (!IsInImageFolder(fp1) || !IsInImageFolder(fp2))
            {
                Log.Error("Still names must refer to files in " + Constants.ImageFolder);
                return false;
            }

            if (!File.Exists(fp1))
            {
                Log.Error(fp1 + " doesn't exist");
                return false;
            }

            try
            {
                File.Move(fp1, fp2);
            }
            catch(Exception e)
            {
                Log.Error("Failed to rename still: " + e.Message);
                return false;
            }

            lock (_registerDataMapLock)
            {
                // The register is stored back under its own ID with the new name. The change event
                // is raised only when a register was found.
                var reg = regDataMap.GetFirstRegisterByLookupName(RegTypes.Still, stillName, true);
                if (reg != null)
                {
                    reg.Name = newName;
                    regDataMap.AddRegister(RegTypes.Still, reg.Id, reg);
                    PerformDataObjectChanged(DataTypes.Stills);
                }
            }
            scriptMgr.EditStill(stillName, newName);

            // Both each layer and its preview partner are checked. A match is pointed at the new
            // name under that layer's own ImageFolder.
            Action < LayerBase > fix = layer =>
            {
                if (layer.IsStillNameLoaded(stillName))
                    layer.LoadedStill = Path.Combine(layer.ImageFolder, newName);
            };
            foreach (var l in hal.Layers)
            {
                fix(l);
                if (l.PreviewLayer != null)
                    fix(l.PreviewLayer);
            }
            // A null backgroundContents is treated as empty. Matching background stills are
            // compared case-insensitively, get the new name as both FileName and Thumbnail, and
            // are pushed again through SetBackgroundContent.
            foreach (var bs in backgroundContents?.OfType<Common.BackgroundStill>() ?? Enumerable.Empty<Common.BackgroundStill>())
            {
                if(string.Compare(bs.FileName, stillName, true) == 0)
                {
                    bs.FileName = newName;
                    bs.Thumbnail = newName;
                    SetBackgroundContent(bs, true);
                }
            }
            return true;
        }

        /// <summary>
        /// Both paths are resolved with GetFullPath, so ".." segments are collapsed before
        /// comparison. An empty ImageFolder means the current directory. The separator is appended
        /// so that a folder "img" does not also match "img2\a.png". If path resolution throws, the
        /// result is false. For example, a still name of "..\a.png" resolves to the folder's parent
        /// and is rejected.
        /// </summary>
        private static bool IsInImageFolder(string path)
        {
            try
            {
                string folder = Path.GetFullPath(string.IsNullOrEmpty(Constants.ImageFolder) ? "." : Constants.ImageFolder);
                if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    folder += Path.DirectorySeparatorChar;
                return Path.GetFullPath(path).StartsWith(folder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when any still register is found under newName through
        /// GetFirstRegisterByLookupName.
        /// </summary>
        public bool CheckIfStillNameExists(string newName)
        {
            lock (regDataMap)
            {
                return (regDataMap.GetFirstRegisterByLookupName(RegTypes.Still, newName, true) != null);
            }
        }

        /// <summary>
        /// The registers are removed by the file name part only. The full name is then handed to
        /// DeleteImageIfNotUsed.
        /// </summary>
        private void RemoveStill(string name)
        {
            lock (_registerDataMapLock)
            {
                regDataMap.RemoveRegistersByLookupName(RegTypes.Still, Path.GetFileName(name));
            }

            DeleteImageIfNotUsed(name);
        }

        /// <summary>
        /// The file name part is compared case-insensitively against every place an image can be
        /// referenced: still registers, source and play-item thumbnails, still-loader keys,
        /// treatment border textures, script element thumbnails and keyframe textures, and
        /// background stills in mix effects. The first match returns true.
        /// </summary>
        public bool IsUsedImage(string fileName)
        {
            var shortName = Path.GetFileName(fileName);

            lock (_registerDataMapLock)
            {
                if (regDataMap.GetRegisterList(RegTypes.Still).Any(i => shortName.EqualsIgnoreCase(i.Name)))
                    return true;
            }

            if (Sources.Any(i => shortName.EqualsIgnoreCase(i.Thumbnail)))
                return true;
            if(PlayItems.Any(i => shortName.EqualsIgnoreCase(i.Thumbnail)))
                return true;
            if(FunctionKeys.OfType<StillLoaderKey>().Any(i => shortName.EqualsIgnoreCase(i.FileName)))
                return true;
            if(Treatments.Any(i =>
                i.BorderActive &&
                i.BorderFillSource == TextureFillSource.CustomFile &&
                shortName.EqualsIgnoreCase(i.BorderTextureFile)
            ))
                return true;
            if(ScriptManager.Scripts.Any(s => s.Elements.Values.Any(i =>
                shortName.EqualsIgnoreCase(i.Thumbnail) ||
                i.KeyFrames.Values.Any(k => k.BorderFillSource == TextureFillSource.CustomFile && shortName.EqualsIgnoreCase(k.BorderTextureFile))
            )))
                return true;

            // The pattern test is false when MixEffects is null, so the loop is skipped rather
            // than throwing.
            if (hal.MixEffects?.OfType<BackgroundMixEffectBase>() is IEnumerable<BackgroundMixEffectBase> bmes)
                foreach (var bme in bmes)
                {
                    if (bme.InputA is BackgroundStill bsA && shortName.EqualsIgnoreCase(bsA.FileName))
                        return true;
                    if (bme.InputB is BackgroundStill bsB && shortName.EqualsIgnoreCase(bsB.FileName))
                        return true;
                }

            return false;
        }

        #endregion
    }
}
