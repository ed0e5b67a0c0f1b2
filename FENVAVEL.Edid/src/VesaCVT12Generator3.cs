/*
 * Computes CVT video timings from an active size, a frame rate and mode flags. Recaculate stores
 * the inputs and runs Calculate, which derives the horizontal and vertical totals, porches, sync
 * widths and polarities. It then rounds the pixel clock down to the mode's clock step and works
 * back from it to the actual line and refresh rates. The outputs keep their last values until
 * Calculate next runs past its input check. StatusCheck reads the same stored inputs and flags
 * widths off the character cell and unnamed aspect ratios.
 */
using System;

namespace FENVAVEL.Edid
{
    /// <summary>
    /// VESA Coordinated Video Timings (CVT 1.2): standard CRT blanking, reduced blanking (RB v1)
    /// and reduced blanking v2. Frequencies: pixel clock in MHz, line rate in kHz, rates in Hz.
    /// Vertical values are per field; VTotal of an interlaced mode counts both fields.
    /// </summary>
    [Serializable]
    public class VesaCVT12Generator3
    {
        /// <summary>
        /// Character cell width in pixels. Active width, margins and sync are rounded down to
        /// multiples of it, and blanking to multiples of twice it.
        /// </summary>
        private const int CellGran = 8;
        private const float MarginPercent = 1.8f;
        private const float MinVSyncBackPorchUs = 550f;
        private const int MinVPorch = 3;
        private const int MinVBackPorch = 6;
        private const float HSyncPercent = 8f;
        /// <summary>
        /// Used by the standard-blanking path: the ideal duty cycle in percent is CPrime minus
        /// MPrime times the line period in ms, never below 20.
        /// </summary>
        private const float CPrime = 30f;
        private const float MPrime = 300f;
        /// <summary>
        /// The least vertical blanking time, in microseconds, for both reduced blanking modes.
        /// </summary>
        private const float RbMinVBlankUs = 460f;
        private const int RbVFrontPorch = 3;

        private int _hActive;
        private int _vActive;
        private float _frameRate;
        private bool _reducedBlanking;
        private bool _interlaced;
        private bool _margins;
        private bool _reducedBlanking2;
        /// <summary>
        /// Set only by the constructor. It scales the RB v2 rate by 1000/1001 and is ignored in the
        /// other modes.
        /// </summary>
        private bool _video;

        public VesaCVT12Generator3()
        {
        }

        /// <summary>
        /// _video is stored before Recaculate because Calculate reads it.
        /// </summary>
        public VesaCVT12Generator3(int hActive, int vActive, float verticalFrequency, bool reducedBlanking, bool interlaced, bool margins, bool reducedBlanking2, bool video = false)
        {
            _video = video;
            Recaculate(hActive, vActive, verticalFrequency, reducedBlanking, interlaced, margins, reducedBlanking2);
        }

        public int HActive => _hActive;
        public int VActive => _vActive;
        public bool Interlaced => _interlaced;
        /// <summary>The requested frame rate.</summary>
        public float FrameRate => _frameRate;

        public int HTotal { get; private set; }
        public int HBlanking { get; private set; }
        public int HFrontPorch { get; private set; }
        public int HSyncWidth { get; private set; }
        public SyncPolarity HSyncPolarity { get; private set; }

        public int VTotal { get; private set; }
        public int VBlanking { get; private set; }
        public float VFrontPorch { get; private set; }
        public float VSyncWidth { get; private set; }
        public SyncPolarity VSyncPolarity { get; private set; }

        public float ActualPixelFrequency { get; private set; }
        public float ActualHFrequency { get; private set; }
        public float ActualRefreshRate { get; private set; }

        /// <summary>
        /// Replaces every input except _video, which keeps its constructor value, and then
        /// recalculates.
        /// </summary>
        public void Recaculate(int hActive, int vActive, float verticalFrequency, bool reducedBlanking, bool interlaced, bool margins, bool reducedBlanking2)
        {
            _hActive = hActive;
            _vActive = vActive;
            _frameRate = verticalFrequency;
            _reducedBlanking = reducedBlanking;
            _interlaced = interlaced;
            _margins = margins;
            _reducedBlanking2 = reducedBlanking2;
            Calculate();
        }

        /// <summary>
        /// Returns without touching any output when a size or the rate is not positive, so the
        /// previous results, or zeros on a new instance, remain.
        /// </summary>
        public void Calculate()
        {
            if (_hActive <= 0 || _vActive <= 0 || _frameRate <= 0)
            {
                return;
            }

            // An interlaced mode is timed per field: twice the frame rate over half the lines,
            // plus half a line per field.
            double fieldRate = _interlaced ? _frameRate * 2 : _frameRate;
            // Except in RB v2 the width is rounded down to the cell, so 1366 becomes 1360, and
            // HTotal is built on that rounded width.
            int hPixels = _reducedBlanking2 ? _hActive : _hActive / CellGran * CellGran;
            // Margins are 1.8% per side. A width of 1920 gives floor(34.56 / 8) * 8 = 32 pixels,
            // and 1080 lines give floor(19.44) = 19 lines.
            int hMargin = _margins ? (int)Math.Floor(hPixels * MarginPercent / 100 / CellGran) * CellGran : 0;
            int totalActivePixels = hPixels + 2 * hMargin;
            int vLines = _interlaced ? _vActive / 2 : _vActive;
            int vMargin = _margins ? (int)Math.Floor(MarginPercent / 100 * vLines) : 0;
            double interlace = _interlaced ? 0.5 : 0;
            // RB v2 uses a fixed 8-line sync. The other modes take the aspect-ratio code, measured
            // against the full vActive rather than the per-field count.
            int vSync = _reducedBlanking2 ? 8 : VSyncByAspectRatio(hPixels, _vActive);

            double totalVLines;
            int totalPixels;
            int hBlank;
            double pixelFreq;

            if (_reducedBlanking || _reducedBlanking2)
            {
                // Reduced blanking: fixed horizontal blanking, vertical blanking of at least 460 us.
                double hPeriodEst = (1000000.0 / fieldRate - RbMinVBlankUs) / (vLines + 2 * vMargin);
                // The line period estimate is the frame time less the minimum blank, spread over
                // the active lines. At 1920x1080 and 60 Hz it is (16666.7 - 460) / 1080 = 15.006
                // us, so blanking needs floor(30.65) + 1 = 31 lines.
                int vbiLines = (int)Math.Floor(RbMinVBlankUs / hPeriodEst) + 1;
                int vFrontPorch = _reducedBlanking2 ? 1 : RbVFrontPorch;
                // Blanking never shrinks below front porch plus sync plus minimum back porch, 3 +
                // 5 + 6 = 14 for RB v1 at 16:9. So 31 stands, and the field totals 1111 lines.
                int actVbiLines = Math.Max(vbiLines, vFrontPorch + vSync + MinVBackPorch);
                totalVLines = actVbiLines + vLines + 2 * vMargin + interlace;
                hBlank = _reducedBlanking2 ? 80 : 160;
                totalPixels = totalActivePixels + hBlank;
                double clockStep = _reducedBlanking2 ? 0.001 : 0.25;
                double refreshMultiplier = _reducedBlanking2 && _video ? 1000.0 / 1001.0 : 1.0;
                // The clock is rounded down to 0.25 MHz for RB v1 or 0.001 MHz for RB v2. For RB
                // v1, 60 * 1111 * 2080 / 1e6 = 138.65 gives 138.5. For RB v2, 2000 total pixels
                // give 133.32, or 133.186 when _video applies 1000/1001.
                pixelFreq = clockStep * Math.Floor(fieldRate * refreshMultiplier * totalVLines * totalPixels / 1000000.0 / clockStep);

                HSyncWidth = 32;
                HFrontPorch = _reducedBlanking2 ? 8 : 48;
                HSyncPolarity = SyncPolarity.Positive;
                VSyncPolarity = SyncPolarity.Negative;
                VBlanking = actVbiLines;
                // RB v2 puts the spare lines into the front porch, RB v1 into the back porch.
                VFrontPorch = _reducedBlanking2 ? actVbiLines - vSync - MinVBackPorch : vFrontPorch;
            }
            else
            {
                // Standard CRT blanking: the duty cycle follows the estimated line period.
                double hPeriodEst = (1.0 / fieldRate - MinVSyncBackPorchUs / 1000000.0) / (vLines + 2 * vMargin + MinVPorch + interlace) * 1000000.0;
                // At 1920x1080 and 60 Hz the estimate is (16666.7 - 550) / 1083 = 14.88 us. Sync
                // plus back porch then take floor(36.96) + 1 = 37 lines, and the field totals 1080
                // + 37 + 3 = 1120.
                int vSyncBackPorch = (int)Math.Floor(MinVSyncBackPorchUs / hPeriodEst) + 1;
                // Sync plus back porch may never be less than the sync width plus the minimum back
                // porch.
                if (vSyncBackPorch < vSync + MinVBackPorch)
                {
                    vSyncBackPorch = vSync + MinVBackPorch;
                }

                totalVLines = vLines + 2 * vMargin + vSyncBackPorch + interlace + MinVPorch;
                // In the example this is 30 - 300 * 14.88 / 1000 = 25.54 percent.
                double idealDutyCycle = Math.Max(CPrime - MPrime * hPeriodEst / 1000.0, 20.0);
                // Blanking is rounded down to a multiple of 16 so that half of it is whole cells:
                // 1920 * 25.54 / 74.46 = 658.4 gives 656, and HTotal becomes 2576.
                hBlank = (int)Math.Floor(totalActivePixels * idealDutyCycle / (100 - idealDutyCycle) / (2 * CellGran)) * 2 * CellGran;
                totalPixels = totalActivePixels + hBlank;
                // 2576 / 14.88 = 173.1, which rounds down to 173.0 MHz.
                pixelFreq = 0.25 * Math.Floor(totalPixels / hPeriodEst / 0.25);

                // The sync is 8% of HTotal rounded down to the cell: 206.08 gives 200.
                HSyncWidth = (int)Math.Floor(HSyncPercent / 100 * totalPixels / CellGran) * CellGran;
                // The sync ends at the middle of the blanking, so the front porch is 656 - 200 -
                // 328 = 128.
                HFrontPorch = hBlank - HSyncWidth - hBlank / 2;
                HSyncPolarity = SyncPolarity.Negative;
                VSyncPolarity = SyncPolarity.Positive;
                VBlanking = vSyncBackPorch + MinVPorch;
                // This holds the half line of an interlaced field, which is why the value is a
                // float.
                VFrontPorch = (float)(MinVPorch + interlace);
            }

            HBlanking = hBlank;
            HTotal = totalPixels;
            VSyncWidth = vSync;
            // Totals are per field up to here; an interlaced field of 562.5 lines gives a VTotal
            // of 1125.
            VTotal = (int)(_interlaced ? 2 * totalVLines : totalVLines);
            ActualPixelFrequency = (float)pixelFreq;
            // 1000 times MHz over pixels gives kHz, so 138.5 / 2080 is 66.59 kHz in the RB v1
            // example.
            ActualHFrequency = (float)(1000.0 * pixelFreq / totalPixels);
            // 1000 times kHz over lines gives the field rate: 66.59 / 1111 is 59.93 Hz, and an
            // interlaced mode halves it to the frame rate.
            double actualFieldRate = 1000.0 * ActualHFrequency / totalVLines;
            ActualRefreshRate = (float)(_interlaced ? actualFieldRate / 2 : actualFieldRate);
        }

        /// <summary>
        /// Reports what makes the timing fall outside CVT: a width that is not a multiple of the
        /// 8-pixel cell, or an aspect ratio CVT does not name.
        /// </summary>
        public EdidResult StatusCheck()
        {
            var result = new EdidResult();
            // Tests the requested width, not the rounded width Calculate used.
            if (_hActive % CellGran != 0)
            {
                result.Success = false;
                result.Warnings.Add(string.Format("Warning: horizontal active {0} is not a multiple of {1}.", _hActive, CellGran));
            }

            // A value of 10 means no ratio matched. RB v2 is exempt because it never uses the
            // aspect-ratio sync width.
            if (!_reducedBlanking2 && VSyncByAspectRatio(_hActive / CellGran * CellGran, _vActive) == 10)
            {
                result.Success = false;
                result.Warnings.Add(string.Format("Warning: {0}x{1} is not a CVT aspect ratio.", _hActive, _vActive));
            }

            return result;
        }

        /// <summary>
        /// CVT codes the aspect ratio in the vertical sync width: 4:3 = 4, 16:9 = 5, 16:10 = 6,
        /// 5:4 and 15:9 = 7, any other = 10.
        /// </summary>
        private static int VSyncByAspectRatio(int hPixels, int vLines)
        {
            // Uses integer arithmetic: vLines * num / den is truncated, then rounded down to the
            // cell. So 1280x1024 misses 4:3 (1365 becomes 1360), 16:9 and 16:10, but matches 5:4
            // exactly and gives 7.
            bool Is(int num, int den) => hPixels == vLines * num / den / CellGran * CellGran;
            if (Is(4, 3)) return 4;
            if (Is(16, 9)) return 5;
            if (Is(16, 10)) return 6;
            if (Is(5, 4) || Is(15, 9)) return 7;
            return 10;
        }
    }
}
