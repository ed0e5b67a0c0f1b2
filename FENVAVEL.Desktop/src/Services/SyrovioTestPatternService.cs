/*
 * Draws test pattern thumbnails locally and forwards generate and clear requests for outputs,
 * pixel spaces and mixer layers to the system manager. Thumbnails are drawn by the injected
 * TestPatternGenerator into one shared TestPattern object, guarded by _lock, and returned as image
 * bytes. Device requests map the UI model to test pattern data and go through CallSystemManager
 * inside Task.Run. GetNewFileName gets a suggested name from the device and lets the user edit it
 * in a dialog.
 */
using FENVAVEL.Data;
using FENVAVEL.Desktop.Contracts.Data;
using FENVAVEL.Desktop.Contracts.Services;
using FENVAVEL.Drawing;
using FENVAVEL.Drawing.TestPatterns;

using Prism.Events;

using SkiaSharp;
using Calrevel.Controls.Extensions;

using Calrevel.Net;

using System;
using System.Drawing;
using System.Threading.Tasks;

namespace FENVAVEL.Desktop.Services
{
    /// <summary>
    /// Implements <see cref="ITestPatternService"/>.
    /// </summary>
    public class SyrovioTestPatternService : SyrovioServiceBase, ITestPatternService
    {
        /// <summary>
        /// Renders a TestPattern into an SKBitmap and is supplied through the constructor.
        /// </summary>
        private readonly TestPatternGenerator _testPatternGenerator;
        /// <summary>
        /// This one object is reused for every thumbnail, and its fields are overwritten on each
        /// call, so it is only touched under _lock.
        /// </summary>
        private readonly TestPattern _testPattern = new();
        /// <summary>
        /// Makes thumbnail requests run one at a time, so settings from two calls cannot mix while
        /// a bitmap is drawn.
        /// </summary>
        private readonly object _lock = new();

        /// <summary>
        /// Constructs a new <see cref="SyrovioTestPatternService"/>.
        /// </summary>
        /// <param name="testPatternGenerator">The <see cref="TestPatternGenerator"/>.</param>
        /// <param name="messageRouter">The <see cref="IMessageRouter"/>.</param>
        /// <param name="eventAggregator">The <see cref="IEventAggregator"/>.</param>
        public SyrovioTestPatternService(
            TestPatternGenerator testPatternGenerator,
            IMessageRouter messageRouter,
            IEventAggregator eventAggregator)
            : base(messageRouter, eventAggregator)
        {
            _testPatternGenerator = testPatternGenerator;
        }

        /// <inheritdoc/>
        public Task<byte[]> GetTestPatternThumbnail(ITestPatternModel testPatternModel) =>
            Task.Run(() =>
            {
                // Without the lock, concurrent calls could set fields between each other's
                // assignments and the GetBitmap call.
                lock (_lock)
                {
                    _testPattern.Type = testPatternModel.Type.MapToDrawingTestPatternType();
                    _testPattern.BackgroundColor = testPatternModel.BackgroundColor;
                    _testPattern.ForegroundColor = testPatternModel.ForegroundColor;
                    _testPattern.IsCenterCircleEnabled = testPatternModel.IsCenterCircleEnabled;
                    _testPattern.IsCirclesEnabled = testPatternModel.IsCirclesEnabled;
                    _testPattern.IsOutlineEnabled = testPatternModel.IsOutlineEnabled;
                    _testPattern.IsXEnabled = testPatternModel.IsXEnabled;
                    _testPattern.IsGridEnabled = testPatternModel.IsGridEnabled;
                    // Thumbnails always render at 1080 by 720, whatever the resolution of the
                    // target.
                    SKBitmap bitmap = _testPatternGenerator.GetBitmap(_testPattern, 1080, 720);
                    var ic = new ImageConverter();
                    // The Skia bitmap is turned into a System.Drawing bitmap, which ImageConverter
                    // then turns into a byte array.
                    return (byte[])ic.ConvertTo(bitmap.ToBitmap(), typeof(byte[]));
                }
            });

        /// <summary>
        /// Returns the name the user entered, or null when the dialog is canceled or the text is
        /// blank.
        /// </summary>
        public Task<string> GetNewFileName() =>
            Task.Run(() =>
            {
                // The dialog starts with the name the system manager suggests for the current
                // access type.
                var input = new Calrevel.Controls.Generic.DialogInput()
                {
                    UserInput = CallSystemManager((SystemManagerClient s, AccessType t) => s.GetSuggestedTestPatternFileName(t)),
                    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen,
                };

                // The dialog is owned by the active window when there is one.
                return input.ShowDialog(Calrevel.Controls.WindowsHelper.GetActiveWindowOrDefault()) == System.Windows.Forms.DialogResult.OK &&
                    !string.IsNullOrWhiteSpace(input.UserInput)
                ? input.UserInput
                : null;
            });

        /// <inheritdoc/>
        public Task GenerateTestPatternForOutput(ITestPatternModel model, int outputId, bool load, bool persistImage, string requestedFileName = null) =>
            Task.Run(() => CallSystemManager((SystemManagerClient s, AccessType t) => s.GenerateTestPatternForOutput(t, model.MapToTestPatternData(), outputId, load, persistImage, requestedFileName)));

        /// <inheritdoc/>
        public Task GenerateTestPatternForPixelSpace(ITestPatternModel model, int pixelSpaceId, bool load, bool persistImage, string requestedFileName = null) =>
            Task.Run(() => CallSystemManager((SystemManagerClient s, AccessType t) => s.GenerateTestPatternForPixelSpace(t, model.MapToTestPatternData(), pixelSpaceId, load, persistImage, requestedFileName)));

        /// <inheritdoc/>
        public Task GenerateTestPatternForLayer(ITestPatternModel model, MixerBus mixerBus, int layerId, bool load, bool persistImage, string requestedFileName = null) =>
            Task.Run(() => CallSystemManager((SystemManagerClient s, AccessType t) => s.GenerateTestPatternForLayer(t, model.MapToTestPatternData(), mixerBus, layerId, load, persistImage, requestedFileName)));

        /// <inheritdoc/>
        public Task ClearTestPatternOnOutput(int outputId) =>
            Task.Run(() => CallSystemManager((SystemManagerClient s, AccessType t) => s.ClearTestPatternOnOutput(t, outputId)));

        /// <inheritdoc/>
        public Task ClearTestPatternOnPixelSpace(int pixelSpaceId) =>
            Task.Run(() => CallSystemManager((SystemManagerClient s, AccessType t) => s.ClearTestPatternOnPixelSpace(t, pixelSpaceId)));

        /// <inheritdoc/>
        public Task ClearTestPatternOnLayer(MixerBus mixerBus, int layerId) =>
            Task.Run(() => CallSystemManager((SystemManagerClient s, AccessType t) => s.ClearTestPatternOnLayer(t, mixerBus, layerId)));

        /// <summary>
        /// This service holds no device data, so there is nothing to clear.
        /// </summary>
        protected override void ClearData()
        {
        }
    }
}
