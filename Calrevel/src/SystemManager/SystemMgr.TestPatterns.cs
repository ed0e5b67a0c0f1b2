using FENVAVEL;
using FENVAVEL.Data;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.Extensions;
using FENVAVEL.Drawing.TestPatterns;
using FENVAVEL.Extensions;
using FENVAVEL.Logging;
using FENVAVEL.Reflection;
using FENVAVEL.Smpte;
using SkiaSharp;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Calrevel.Common;
using Calrevel.IO;
using System.Threading;
using Calrevel.Peripherals.Routers;
using Calrevel.Extensions;
using Thread = System.Threading.Thread;
using Calrevel.Multiviewer;
using Calrevel.Testing;
#if !DESIGN
using System.ServiceModel;
using Newtonsoft.Json;
using TestPatternType = FENVAVEL.Data.TestPatternType;
#endif


namespace Calrevel.SystemManager
{
    public partial class SystemMgr : MarshalByRefObject, ISystemManager, ITestManager, ISystemManagerInternal, INameProvider, IApplicationExit
    {
        #region TestPattern handling
        private string SaveTestPatternImage(SKBitmap bitmap, bool persistImage, string requestedFileName = null)
        {
            try
            {
                string testPatternFileName = requestedFileName.IsNotNullOrEmpty()                                                  ? requestedFileName :
                                             persistImage                                                                         ? GetSuggestedTestPatternFileName() :
                                             String.Format("TPG{0}.bmp", _testPatternFileId++);

                testPatternFileName = Path.GetFileName(testPatternFileName);
                if (!testPatternFileName.EndsWith(".bmp", StringComparison.InvariantCultureIgnoreCase))
                    testPatternFileName += ".bmp";
                string destinationPath = Path.Combine(GetImageFolder(persistImage), testPatternFileName);
                string tempFile = FileSystemHelper.GetTempFileName();

                // Skia has no BMP encoder, so the file is written as a 24-bit bottom-up BMP: the
                // headers, then the BGR rows from the last up, each padded to 4 bytes.
                using (var pixels = bitmap.Copy(SKColorType.Bgra8888))
                using (var dst = new BinaryWriter(File.OpenWrite(tempFile)))
                {
                    int stride = (pixels.Width * 3 + 3) & ~3;
                    dst.Write((ushort)0x4D42); dst.Write(54 + stride * pixels.Height); dst.Write(0); dst.Write(54);
                    dst.Write(40); dst.Write(pixels.Width); dst.Write(pixels.Height); dst.Write((short)1); dst.Write((short)24);
                    dst.Write(0); dst.Write(stride * pixels.Height); dst.Write(new byte[16]);
                    byte[] source = pixels.Bytes, row = new byte[stride];
                    for (int y = pixels.Height - 1; y >= 0; y--)
                    {
                        for (int x = 0; x < pixels.Width; x++)
                            Array.Copy(source, y * pixels.RowBytes + x * 4, row, x * 3, 3);
                        dst.Write(row);
                    }
                }

                FileSystemHelper.MoveFile(tempFile, destinationPath);
                return destinationPath;
            }
            catch (Exception e)
            {
                Log.Warn(e.GetType().Name + " saving test pattern file.");
                return String.Empty;
            }
        }

        public virtual void LoadStillOnLayer(MixerBus bus, int layerID, string fileName, Action complete = null)
        {
            var layer = GetLayer(bus, layerID);
            if (layer != null)
                LoadStillOnLayer(layer, fileName, complete);
        }

        public virtual void LoadStillOnLayer(LayerBase layer, string fileName, Action complete = null)
        {
            if (layer == null)
            {
                complete?.Invoke();
                return;
            }

            var alternateLayer = GetAlternateLayer(layer);
            bool hideAlternateLayer = layer.IsVisible && alternateLayer?.IsVisible == true && alternateLayer.InputConfig.IsStereoAlternateTo(layer.InputConfig);
            if (layer.LoadStill(fileName, complete) & hideAlternateLayer)
                alternateLayer.IsVisible = false;
        }

        public bool GenerateTestPatternForLayer(TestPatternData testPattern, MixerBus bus, int layerId, bool load, bool persistImage, string requestedFileName = null)
        {
            var layer = GetLayer(bus, layerId);
            if (layer == null) return false;
            var layerAlternateEye = GetStereoAlternateLayer(layer);

            SKBitmap image = null;
            SKBitmap rightEyeImage = null;

            try
            {
                string destStreamId;
                string eyeDestStreamId = null;

                var resolution = layer.GetContentResolution();
                var tpg = testPattern.ToTestPattern();
                if (testPattern.Type == TestPatternType.Stereoscopic)
                {
                    tpg.StereoEye = StereoEye.Left;
                    image = GenerateTestPattern(tpg, resolution);
                    if (image == null) return false;
                    destStreamId = SaveTestPatternImage(image, persistImage, requestedFileName);
                    if (destStreamId.IsNullOrEmpty()) return false;

                    tpg.StereoEye = StereoEye.Right;
                    rightEyeImage = GenerateTestPattern(tpg, resolution);
                    if (rightEyeImage == null) return false;
                    eyeDestStreamId = SaveTestPatternImage(rightEyeImage, persistImage, Path.GetFileNameWithoutExtension(destStreamId) + "-Alt");
                    if (eyeDestStreamId.IsNullOrEmpty()) return false;
                }
                else
                {
                    image = rightEyeImage = GenerateTestPattern(tpg, resolution);
                    if (image == null) return false;
                    destStreamId = eyeDestStreamId = SaveTestPatternImage(image, persistImage, requestedFileName);
                    if (destStreamId.IsNullOrEmpty()) return false;
                }

                if (load)
                {
                    layer.LoadTestPattern(destStreamId);
                    layerAlternateEye?.LoadTestPattern(eyeDestStreamId);
                }

                if (persistImage)
                {
                    AddStillRegister(destStreamId);
                    if (eyeDestStreamId != destStreamId)
                        AddStillRegister(eyeDestStreamId);
                }
                return true;
            }
            finally
            {
                Dispose(image, rightEyeImage);
            }
        }

        public void IdentifyLayer(MixerBus bus, int layerId)
        {
            var layer = GetLayer(bus, layerId);
            if (layer?.IsVisible == true)
                IdentifyLayers(layer.ToEnumerable());
        }

        public void IdentifyAllLayers()
        {
            IdentifyLayers(GetVisibleLayers());
        }

        public void IdentifyLayers(IEnumerable<LayerBase> layers)
        {
            if (layers.IsNullOrEmpty()) return;
            Task.Run(() =>
            {
                foreach (var layer in layers)
                {
                    GenerateTestPatternForLayer(new TestPatternData { Type = TestPatternType.Text, BackgroundColor = (uint)Color.Black, ForegroundColor = (uint)Color.White, Text = $"{layer.Id + 1}" }, layer.ActiveBus, layer.Id, load: true, persistImage: false);
                }

                while (!Calrevel.Hardware.DataIO.DataIOProcessor.IsIdle)
                {
                    Thread.Sleep(16);
                }
                Thread.Sleep(5000);

                foreach (var layer in layers)
                {
                    ClearTestPatternOnLayer(layer.ActiveBus, layer.Id);
                }
            });
        }

        public bool GenerateTestPatternForOutput(TestPatternData testPattern, int outputId, bool load, bool persistImage, string requestedFileName = null)
        {
            var tpg = HAL?.Outputs?[outputId]?.TPG;
            if (tpg != null)
            {
                TestPatternConfig tpgCfg = tpg.Config.Clone();
                bool isChanged = !tpgCfg.Enabled;
                tpgCfg.Enabled = true;
                Color flatColor = Color.FromArgb((int)testPattern.BackgroundColor);
                isChanged |= !tpgCfg.FlatColor.Equals(flatColor);
                tpgCfg.FlatColor = flatColor;

                isChanged |= tpgCfg.Type != testPattern.Type;
                tpgCfg.Type = testPattern.Type;

                isChanged |= tpgCfg.ShowAnimation != testPattern.IsAnimationEnabled;
                tpgCfg.ShowAnimation = testPattern.IsAnimationEnabled;

                if (isChanged)
                {
                    tpg.Config = tpgCfg;
                }
                return true;
            }
            var outputConfig = GetOutputConfigFromOutput(outputId);
            if (outputConfig == null)
            {
                Log.Warn($"No output config for outputId: {outputId}");
                return false;
            }


            var tp = testPattern.ToTestPattern();
            var r = outputConfig.GetOutputRect();

            SKBitmap testPSImage = null, leftEyeImage = null, rightEyeImage = null;
            try
            {
                if (outputConfig.Mode == OutputMode.ActiveStereo)
                {
                    if (testPattern.Type == TestPatternType.Stereoscopic)
                    {
                        tp.StereoEye = StereoEye.Left;
                        leftEyeImage = GenerateTestPattern(tp, r.Size);
                        if (leftEyeImage == null) return false;
                        tp.StereoEye = StereoEye.Right;
                        rightEyeImage = GenerateTestPattern(tp, r.Size);
                        if (rightEyeImage == null) return false;
                    }
                    else leftEyeImage = rightEyeImage = GenerateTestPattern(tp, r.Size);
                    testPSImage = GetActiveStereoImage(leftEyeImage, rightEyeImage);
                }
                else if (outputConfig.Mode == OutputMode.PassiveLeft && testPattern.Type == TestPatternType.Stereoscopic)
                {
                    tp.StereoEye = StereoEye.Left;
                    testPSImage = GenerateTestPattern(tp, r.Size);
                }
                else if (outputConfig.Mode == OutputMode.PassiveRight && testPattern.Type == TestPatternType.Stereoscopic)
                {
                    tp.StereoEye = StereoEye.Right;
                    testPSImage = GenerateTestPattern(tp, r.Size);
                }
                else testPSImage = GenerateTestPattern(tp, r.Size);
                if (testPSImage == null) return false;

                string streamId = SaveTestPatternImage(testPSImage, persistImage, requestedFileName);
                if (streamId.IsNotNullOrEmpty())
                {
                    if (load)
                        LoadStillOnOutput(outputId, streamId);
                    if (persistImage)
                        AddStillRegister(streamId);
                    return true;
                }

                return false;
            }
            finally
            {
                Dispose(testPSImage, leftEyeImage, rightEyeImage);
            }
        }

        public bool GenerateTestPatternForInput(TestPatternData testPattern, int inputId, bool load, bool persistImage, string requestedFileName = null)
        {
            InputBase input = hal?.Inputs[inputId];
            if (input?.TPG == null) {
                Log.Warn($"No TPG on input Id: {inputId}");
                return false;
            }

            var tpgCfg = input.TPG.Config.Clone();
            var isChanged = !tpgCfg.Enabled;
            tpgCfg.Enabled = true;
            var flatColor = Color.FromArgb((int)testPattern.BackgroundColor);
            isChanged |= !tpgCfg.FlatColor.Equals(flatColor);
            tpgCfg.FlatColor = flatColor;

            isChanged |= tpgCfg.Type != testPattern.Type;
            tpgCfg.Type = testPattern.Type;

            isChanged |= tpgCfg.ShowAnimation != testPattern.IsAnimationEnabled;
            tpgCfg.ShowAnimation = testPattern.IsAnimationEnabled;

            if (isChanged) {
                input.TPG.Config = tpgCfg;
            }
            return true;
        }

        private void Dispose(params IDisposable[] disposables)
            => disposables?.ForEach(d => d?.Dispose());

        public void IdentifyOutput(int id)
        {
            if (hal?.Outputs?.ContainsID(id) == true)
                IdentifyOutputs(id.ToEnumerable());
        }

        public void IdentifyAllOutputs()
        {
            IdentifyOutputs(hal?.Outputs?.Select(o => o.Id));
        }

        public void IdentifyOutputs(IEnumerable<int> ids)
        {
            if (ids.IsNullOrEmpty()) return;
            Task.Run(() =>
            {
                foreach (var id in ids)
                {
                    GenerateTestPatternForOutput(new TestPatternData { Type = TestPatternType.Text, BackgroundColor = (uint)Color.Black, ForegroundColor = (uint)Color.White, Text = $"{id + 1}" }, id, load: true, persistImage: false);
                }

                while (!Calrevel.Hardware.DataIO.DataIOProcessor.IsIdle)
                {
                    Thread.Sleep(16);
                }
                Thread.Sleep(5000);

                foreach (var id in ids)
                {
                    ClearTestPatternOnOutput(id);
                }
            });
        }

        public bool GenerateTestPatternForPixelSpace(TestPatternData testPattern, int pixelSpaceId, bool load, bool persistImage, string requestedFileName = null)
        {
            PixelSpace ps = GetPixelSpace(pixelSpaceId);
            if (ps == null)
            {
                Log.Warn($"No PixelSpace found with ID: {pixelSpaceId}");
                return false;
            }

            var outputsToLoadTestPatternTo = GetOutputsIntersecting(ps);
            if (outputsToLoadTestPatternTo.Count == 0) return false;

            var tp = testPattern.ToTestPattern();
            SKBitmap testPSImage = null, leftEyeImage = null, rightEyeImage = null;
            try
            {
                testPSImage = GenerateTestPattern(tp, ps.Rect.Size);
                if (testPSImage == null) return false;

                if (load && testPattern.Type == TestPatternType.Stereoscopic)
                {
                    tp.StereoEye = StereoEye.Left;
                    leftEyeImage = GenerateTestPattern(tp, ps.Rect.Size);
                    if (leftEyeImage == null) return false;
                    tp.StereoEye = StereoEye.Right;
                    rightEyeImage = GenerateTestPattern(tp, ps.Rect.Size);
                    if (rightEyeImage == null) return false;
                }

                if (load)
                {
                    foreach (var kvp in outputsToLoadTestPatternTo)
                    {
                        var oc = kvp.Value;
                        var r = oc.GetOutputRect();
                        r.Offset(new PointI(ps.Rect.X * -1, ps.Rect.Y * -1));
                        if (oc.Mode == OutputMode.ActiveStereo)
                        {
                            using (var left = (leftEyeImage ?? testPSImage).GetNewBitmap(r, Color.Black))
                            using (var right = (rightEyeImage ?? testPSImage).GetNewBitmap(r, Color.Black))
                            using (var stereoImage = GetActiveStereoImage(left, right))
                            {
                                string streamId = SaveTestPatternImage(stereoImage, false);
                                if (streamId.IsNotNullOrEmpty())
                                    LoadStillOnOutput(kvp.Key, streamId);
                                else return false;
                            }
                        }
                        else if (oc.Mode == OutputMode.PassiveLeft)
                        {
                            using (var left = (leftEyeImage ?? testPSImage).GetNewBitmap(r, Color.Black))
                            {
                                string streamId = SaveTestPatternImage(left, false);
                                if (streamId.IsNotNullOrEmpty())
                                    LoadStillOnOutput(kvp.Key, streamId);
                                else return false;
                            }
                        }
                        else if (oc.Mode == OutputMode.PassiveRight)
                        {
                            using (var right = (rightEyeImage ?? testPSImage).GetNewBitmap(r, Color.Black))
                            {
                                string streamId = SaveTestPatternImage(right, false);
                                if (streamId.IsNotNullOrEmpty())
                                    LoadStillOnOutput(kvp.Key, streamId);
                                else return false;
                            }
                        }
                        else
                        {
                            using (var of = testPSImage.GetNewBitmap(r, Color.Black))
                            {
                                string streamId = SaveTestPatternImage(of, false);
                                if (streamId.IsNotNullOrEmpty())
                                    LoadStillOnOutput(kvp.Key, streamId);
                                else return false;
                            }
                        }

                    }
                }

                if (persistImage)
                {
                    string streamId = SaveTestPatternImage(testPSImage, persistImage: true, requestedFileName: requestedFileName);
                    if (streamId.IsNotNullOrEmpty())
                        AddStillRegister(streamId);
                    else return false;
                }
                return true;
            }
            finally
            {
                Dispose(testPSImage, leftEyeImage, rightEyeImage);
            }
        }

        private SKBitmap GenerateTestPattern(TestPattern testPattern, SizeI size)
        {
            if (testPattern != null)
            {
                try
                {
                    return _testPatternGenerator.GetBitmap(testPattern, size);
                }
                catch (Exception e)
                {
                    Log.Error(e, $"Error generating Test Pattern: {e.Message}");
                }
            }
            return null;
        }
        private SKBitmap GetActiveStereoImage(SKBitmap left, SKBitmap right = null)
        {
            if (left == null) return null;
            if (right == null) right = left;
            var source = new SKRectI(0, 0, left.Width, left.Height);
            int width = source.Width * 2;
            width += (16 - width % 16) % 16;// Make devisible by 16. Needed for 4k output to blackmagic cards. Horizontal pixels needs to be devisible by 16 for 420 signals
            SKBitmap dest = new SKBitmap(width, source.Height, left.ColorType, left.AlphaType);
            using (var canvas = new SKCanvas(dest))
            {
                canvas.DrawBitmap(left, source, null);
                canvas.DrawBitmap(right, SKRectI.Create(width / 2, 0, source.Width, source.Height), null);
            }
            return dest;
        }


        public string GetSuggestedTestPatternFileName()
        {
            int i = 1;
            string testPatternName;
            do
            {
                testPatternName = $"TPG{i++}";
            } while (StillExists(testPatternName + ".bmp"));
            return testPatternName;
        }

        private static string GetImageFolder(bool persistImage) => persistImage ? Constants.ImageFolder : Constants.TempImageFolder;
        #endregion TestPattern handling
        public bool StillExists(string stillName) => File.Exists(Path.Combine(Constants.ImageFolder, Path.GetFileName(stillName)));

        private SortedList<int, OutputConfig> GetOutputsIntersecting(PixelSpace ps)
        {
            SortedList<int, OutputConfig> intersectingOutputs = new SortedList<int, OutputConfig>();
            if (hal != null)
                foreach (var od in hal.Outputs)
                    if ((od.Config?.Mode == OutputMode.Normal || od.Config?.Mode.IsStereoscopic() == true) && ps.IsTouching(od.Config.GetOutputRect())) intersectingOutputs.Add(od.Id, od.Config);
            return intersectingOutputs;
        }

        public virtual Source GetSource(string name)
        {
            return Sources[name];
        }

        public virtual Source GetSourceByInputId(int inputId)
        {
            var input = hal?.Inputs[inputId];
            if (input == null)
                return null;
            IEnumerable<Source> posibleSources = Sources.Where(x => (x.DirectToLayer && x.RouterInput == inputId) ||
                                                                    (x.RouterInput == input.PortID && input.FrameID == GetFrameIdFromRouterId(x.RouterID)));
            Source matchingSource = posibleSources.FirstOrDefault(s => s.InputConfigID == input.InputConfig.Id);
            if (matchingSource == null) matchingSource = GetSourceBeingUsedOrFirst(posibleSources);
            return matchingSource;
        }

        private int GetFrameIdFromRouterId(int routerId)
        {
            var routerData = RouterHAL?.GetRouterData(routerId);
            return routerData?.IsInternalCrosspoint() == true ? routerData.ControlLevel : -1;
        }

        private Source GetSourceBeingUsedOrFirst(IEnumerable<Source> sourceList)
        {
            var matchingSourceList = GetCurrentUsedSources().Intersect(sourceList.ToList()).ToList();
            return matchingSourceList.Any() ? matchingSourceList.FirstOrDefault() : sourceList.FirstOrDefault();
        }

        public virtual int GetSourceCount()
        {
            return Sources.Count;
        }

        public virtual Source GetSourceByIndex(int index)
        {
            return Sources.GetByIndex(index);
        }

        public virtual void RemoveSource(int index)
        {
            Sources.RemoveAt(index);
            PerformDataObjectChanged(DataTypes.Sources);
        }

        public virtual void RemoveSource(string name)
        {
            var s = Sources[name];
            Sources.Remove(name);

            // now remove the register

            if (this.regDataMap != null)
            {
                lock (_registerDataMapLock)
                {
                    SortedCollection<Register> list = this.regDataMap.GetRegisterList(RegTypes.Source);
                    int id = -1;
                    foreach (Register reg in list)
                    {
                        if (reg.Name == name)
                        {
                            id = reg.Id;
                            break;
                        }
                    }

                    if (id >= 0)
                        this.regDataMap.RemoveRegister(RegTypes.Source, id);
                }
            }

            if (s != null)
            {
                if (!IsUsedImage(s.Thumbnail))
                    FileSystemHelper.DeleteFile(s.Thumbnail);
                UpdateMultiviewerInputs(s);
            }

            PerformDataObjectChanged(DataTypes.Sources);
        }

        public virtual void AddSource(Source source, bool autoCreateRegisterIfMissing = true)
        {
            if (source == null) return;

            if (Sources.ContainsID(source.Name))
            {
                EditSource(source.Name, source);
            }
            else
            {
                AddDefaultInputConfigIfNeeded(source);
                Sources.Add(source);

                if (autoCreateRegisterIfMissing && this.regDataMap != null)
                {
                    lock (_registerDataMapLock)
                    {
                        SortedCollection<Register> list = this.regDataMap.GetRegisterList(RegTypes.Source);
                        bool found = false;
                        foreach (var reg in list)
                        {
                            if (reg.Name == source.Name)
                            {
                                source.Index = reg.Id;
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            var id = this.regDataMap.GetFreeID(list);
                            if (source.Index >= 0)
                                id = source.Index;

                            this.regDataMap.AddRegister(RegTypes.Source, id, new Register(RegTypes.Source, id, source.Name));
                        }
                    }
                }

                PerformDataObjectChanged(DataTypes.Sources);
            }
        }

        private void AddDefaultInputConfigIfNeeded(Source source)
        {
            if (source == null)
                return;

            if (source.InputConfigID > 0 && GetInputConfig(source.InputConfigID) != null)
                return;

            var router = routerHAL?.GetRouter(source.RouterID);
            var connectorType = router?.ConnectorType ?? 0;

            var inputConfig = factoryFormats[VideoFormatType.VF_1080p_59].ToInputConfig(connectorType);
            inputConfig.Name = source.Name;
            AddInputConfig(inputConfig);

            source.InputConfigID = inputConfig.Id;
        }

        internal MixEffectBase GetUnusedMixEffect()
        {
            var usedMixEffects = GetProgramAndPreviewLayers()
                                     .Where(l => l.IsVisible)
                                     .Select(l => l.CurrentContent)
                                     .OfType<MixEffectBase>().Select(me => me.Id);
            if (hal?.Outputs != null) {
                usedMixEffects = usedMixEffects.Concat(hal.Outputs.Select(o => o.Config)
                    .Where(oc => oc != null && oc.Mode == OutputMode.UnscaledAux
                                            && oc.UnscaledAuxSourceType == UnscaledAuxSourceType.MixEffect)
                    .Select(oc => oc.UnscaledAuxSourceId));
            }
            usedMixEffects = usedMixEffects.Distinct().ToList();
            return hal.MixEffects?
                      .Where(me => me.Type == MixEffectType.Normal)
                      .FirstOrDefault(me => !usedMixEffects.Contains(me.Id));
        }
        
        internal void AddAlternateLayerIfIfApplicable(LayerBase layer, List<RouterCrosspoint> primaryLayerSwitchPath = null)
        {
            var inputConfig = layer?.InputConfig;
            var source = GetSource(layer?.CurrentSource);
            var altLayer = GetAlternateLayer(layer);

            if (inputConfig == null || source == null || altLayer == null)
                return;

            if (inputConfig.StereoMode == InputStereoMode.SplitSdiRightEye && layer.PixelSpace?.Stereoscopic == true) {
                if (altLayer.IsStillLoaded)
                    altLayer.ClearStills();

                var altEyeInputConfig = inputConfig.GenerateStereoAlternateEye();
                SetInputConfig(altEyeInputConfig);
                var altEyeSource = new Source(source) {
                    Name = $"{source.Name} - Alt",
                    InputConfigID = altEyeInputConfig.Id,
                    Thumbnail = source.Thumbnail
                };
                AddSource(altEyeSource, false);

                altLayer.ApplySource(altEyeSource.Name, false, false);
                altLayer.ApplyInputConfig(altEyeInputConfig);
                altLayer.ApplyPixelSpace(layer.PixelSpace);
                altLayer.Thumbnail = altEyeSource.Thumbnail;
                layer.ApplyKeyFrame(layer.KeyFrame);
            }
            else if (inputConfig.StereoMode == InputStereoMode.SdiTwoSampleInterleavedRightEye && layer.PixelSpace?.Stereoscopic == true) {
                if (altLayer.IsStillLoaded)
                    altLayer.ClearStills();

                var altEyeInputConfig = inputConfig.GenerateStereoAlternateEye();
                AddInputConfig(altEyeInputConfig);
                var useExistingSource = false;
                Source altEyeSource;
                if (source.StereoRouterID == source.RouterID && source.StereoRouterInput == source.RouterInput) {
                    altEyeSource = source;
                    useExistingSource = true;
                }
                else {
                    altEyeSource = new Source(source) {
                        Name = $"{source.Name} - Alt",
                        InputConfigID = altEyeInputConfig.Id,
                        RouterID = source.StereoRouterID,
                        RouterInput = source.StereoRouterInput,
                        Thumbnail = source.Thumbnail
                    };
                    AddSource(altEyeSource, false);
                }

                SwitchToLayer(altEyeSource, altLayer, primaryLayerSwitchPath);
                altLayer.ApplyPixelSpace(layer.PixelSpace);
                altLayer.ApplySource(altEyeSource.Name, false, false);
                altLayer.LastScript = layer.LastScript;
                altLayer.Thumbnail = altEyeSource.Thumbnail;
                DisableActiveInputWhenFound(altLayer);
                ApplyInputConfig(altLayer, altEyeInputConfig, !useExistingSource, false, false);

                if (altEyeInputConfig.StereoMode != InputStereoMode.SdiDualStreamRightEye) {
                    Log.Warn($"Detected that stereo mode for passive alternate layer was set for {altEyeInputConfig.StereoMode} mode");
                    altEyeInputConfig.StereoMode = InputStereoMode.SdiDualStreamRightEye;
                    ApplyInputConfig(altLayer, altEyeInputConfig, !useExistingSource, false, false);
                }

                layer.ApplyKeyFrame(layer.KeyFrame);
            }
            else if (altLayer.InputConfig?.IsStereoAlternate() == true &&
                        altLayer.IsVisible && !altLayer.IsMixingOff) {
                altLayer.IsVisible = false;
                ClearLayerState(altLayer, false);
            }            
        }
    }
}
