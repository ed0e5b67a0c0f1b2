/*
 * Holds tunable timing and behaviour values for data I/O work, plus two plain data classes for
 * still capture and image limits. DataIOSettings is read from and written to an XML file through
 * the library serializer. If the main file fails to parse, loading falls back to a ".bak" copy and
 * restores that copy over the main file. Saving first copies any existing file to that backup. The
 * remembered path lets the parameterless SaveToFile write back to wherever the last load or save
 * pointed.
 */
using System;
using System.IO;
using FENVAVEL;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;

namespace Calrevel.Hardware.DataIO
{
    /// <summary>
    /// Most operation groups share one pattern: a delay before polling, a poll count and a delay
    /// between polls. Here they are plain values, and their effect rests on the callers that read
    /// them.
    /// </summary>
    public class DataIOSettings
    {
        public bool AllowPowerChipUpdate;
        public bool AllowCpldUpdate;

        // Output
        // Heartbeat read
        public int HdcpOutputReadDelayBeforePoll = 0;
        public int HdcpOutputReadPollCount = 100;
        public int HdcpOutputReadDelayBetweenPolls = 10;

        // Input
        // Heartbeat write
        public int HdcpInputWriteDelayBeforePoll = 10;
        public int HdcpInputWritePollCount = 100;
        public int HdcpInputWriteDelayBetweenPolls = 10;
        /// <summary>
        /// The factory key write defaults are far longer than the ordinary input write group: 5000
        /// before polling, 1000 polls and 100 between polls.
        /// </summary>
        public int HdcpFactoryKeyWriteDelayBeforePoll = 5000;
        public int HdcpFactoryKeyWritePollCount = 1000;
        public int HdcpFactoryKeyWriteDelayBetweenPolls = 100;

        /// <summary>
        /// The image server is off by default, with an empty address.
        /// </summary>
        public bool ImageServerAvailable = false;
        public string ImageServerAddress = string.Empty;
        public int ImageServerPort = 9927;
        public int ImageServerDelayBeforeCapture = 300;
        public int ImageServerCaptureTimeout = 1000;

        //CPLD write
        public int CpldWriteDelayBeforePoll = 12000;
        public int CpldWritePollCount = 10;
        public int CpldWriteDelayBetweenPolls = 1000;

        //CPLD read
        public int CpldReadDelayBeforePoll = 2000;
        public int CpldReadPollCount = 5;
        public int CpldReadDelayBetweenPolls = 500;

        // PROM erase
        public int PromEraseDelayBeforePoll = 20000;
        public int PromErasePollCount = 50;
        public int PromEraseDelayBetweenPolls = 10;

        // PROM write
        public int PromWriteDelayBeforePoll = 25;
        /// <summary>
        /// The last packet of a PROM write has its own delay before polling (default 600), separate
        /// from the per-packet 25.
        /// </summary>
        public int PromWriteLastPacketDelayBeforePoll = 600;
        public int PromWritePollCount = 10;
        public int PromWriteDelayBetweenPolls = 10;

        // PROM read
        public int PromReadDelayBeforePoll = 0;
        public int PromReadDelayBetweenPolls = 10;
        public int PromReadPollCount = 5;

        // WriteImage
        public int WriteImageDelayBeforePollTest = 0;
        public int WriteImagePollCountTest = 0;
        public int WriteImageDelayBetweenPollsTest = 0;
        public bool WriteImagePadPacketToFill = true;
        public int WriteImagePixelColumnBoundary = 1;

        public int WriteImageSleepAfterFreeze = 250;
        public int WriteImageSleepAfterLine = 0;
        public int WriteImageSleepAfterImage = 0;

        /// <summary>
        /// These per-target write-image delays and poll counts all default to zero.
        /// </summary>
        public int WriteImageDelayBeforePollControlLocal = 0;
        public int WriteImageDelayBeforePollControlRemote = 0;
        public int WriteImageDelayBeforePollLayer = 0;
        public int WriteImageDelayBeforePollOutput = 0;
        public int WriteImageDelayBeforePollOutputDX4 = 0;

        public int WriteImagePollCountControlLocal = 0;
        public int WriteImagePollCountControlRemote = 0;
        public int WriteImagePollCountLayer = 0;
        public int WriteImagePollCountOutput = 0;
        public int WriteImagePollCountOutputDX4 = 0;

        public int WriteImageDelayBetweenPollsControlLocal = 0;
        public int WriteImageDelayBetweenPollsControlRemote = 0;
        public int WriteImageDelayBetweenPollsLayer = 0;
        public int WriteImageDelayBetweenPollsOutput = 0;
        public int WriteImageDelayBetweenPollsOutputDX4 = 0;

        // WriteEdid
        public int WriteEdidDelayBeforePoll = 100;
        public int WriteEdidDelayBetweenPolls = 100;
        public int WriteEdidPollCount = 5;

        // ReadEdid
        public int ReadEdidDelayBeforePoll = 100;
        public int ReadEdidDelayBetweenPolls = 100;
        public int ReadEdidPollCount = 5;

        // ReadImage
        public int ReadImageDelayBeforePoll = 1;
        public int ReadImagePollCount = 3;
        public int ReadImageDelayBetweenPolls = 1;

        // Sample
        public int SampleDelayBeforePoll = 5;
        public int SamplePollCount = 0;
        public int SampleDelayBetweenPolls = 0;

        // Flash Reads/Writes
        public int CalFromPromDelayBeforePoll = 2000;
        public int CalFromPromPollCount = 20;
        public int CalFromPromDelayBetweenPolls = 10;
        public int CalToPromDelayAfterWrite = 1000;

        public int UpdaterDelayForJumpToBootProms = 14000;
        public int UpdaterDelayForJumpToMainProms = 13000;

        /// <summary>
        /// Paired H and V values for each signal format named in the field.
        /// </summary>
        public int PathLoopbackDVISXGAH = 4;
        public int PathLoopbackDVISXGAV = 1;
        public int PathLoopbackDVIUXGAH = 4;
        public int PathLoopbackDVIUXGAV = 1;
        public int PathLoopbackSDIH = 135;
        public int PathLoopbackSDIV = 16;
        public int PathLoopbackHDSDIH = 280;
        public int PathLoopbackHDSDIV = 26;

        /// <summary>
        /// Path remembered by LoadFromFile or SaveToFile. While it is empty, the parameterless
        /// SaveToFile returns false.
        /// </summary>
        private string fileName = string.Empty;

        public DataIOSettings()
        {
        }

        public void LoadFromFile(string fileName)
        {
            // The path is stored before any check, so a later SaveToFile() targets it even when
            // loading fails.
            this.fileName = fileName;
            if (File.Exists(fileName))
            {
                try
                {
                    XmlSerializer.Deserialize(fileName, this, false, null);
                    return;
                }
                catch (Exception ex)
                {
                    // On a parse failure, the next attempt is the backup written by SaveToFile
                    // next to the main file.
                    string destFileName = fileName + ".bak";
                    if (File.Exists(destFileName))
                    {
                        TraceQueue.Info(this, "Loading DataIOSettings from backup file: " + destFileName);
                        try
                        {
                            XmlSerializer.Deserialize(destFileName, this, false, null);
                            try
                            {
                                // Copying the backup over the main file lets the next load succeed
                                // from the main path. A copy failure is ignored, because the
                                // settings are already loaded.
                                File.Copy(destFileName, fileName, true);
                                return;
                            }
                            catch
                            {
                                return;
                            }
                        }
                        catch (Exception ex2)
                        {
                            // If the backup also fails, only this warning is logged and the method
                            // returns without reaching the main-file warning below.
                            TraceQueue.Warn(this, "Exception loading DataIOSettings from backup file: " + ex2.Message);
                            return;
                        }
                    }

                    // This is reached only when no backup file exists.
                    TraceQueue.Warn(this, "Exception Loading DataIOSettings: " + ex.Message);
                    return;
                }
            }
            // A missing file is created from the current, default values.
            SaveToFile(fileName);
        }

        public bool SaveToFile(string fileName)
        {
            this.fileName = fileName;
            if (File.Exists(fileName))
            {
                try
                {
                    // Keeping the previous contents as ".bak" gives LoadFromFile something to
                    // recover from. A failure to back up does not stop the save.
                    File.Copy(fileName, fileName + ".bak", true);
                }
                catch
                {
                }
            }

            try
            {
                // The method returns true on success. Any exception is logged without its details,
                // and false is returned.
                XmlSerializer.Serialize(fileName, this, null);
                return true;
            }
            catch
            {
                TraceQueue.Error(this, "Exception Saving DataIOSettings");
                return false;
            }
        }

        public bool SaveToFile()
        {
            // With no remembered path, nothing is written and the method returns false.
            if (!string.IsNullOrEmpty(fileName))
                return SaveToFile(fileName);
            else
                return false;
        }
    }

    /// <summary>
    /// Describes one still capture. The constructors set only the page and, optionally, the alpha
    /// flag; the other properties keep their defaults.
    /// </summary>
    public class StillImageCaptureInfo
    {
        public int DataIOPage { get; set; }
        public StillImageCaptureMethod Mode { get; set; }
        public bool CaptureAlpha { get; set; }
        public int StripePage { get; set; }
        public int StripePageCount { get; set; }
        public int StripeStartPixelIndex { get; set; }

        public StillImageCaptureInfo()
        {
            
        }

        public StillImageCaptureInfo(int msgPage)
        {
            DataIOPage = msgPage;
        }

        public StillImageCaptureInfo(int msgPage, bool captureAlpha)
        {
            DataIOPage = msgPage;
            CaptureAlpha = captureAlpha;
        }
    }

    /// <summary>
    /// Limits and options for an image. WidthDivisibleBy defaults to 1, while the other properties
    /// start at zero or false.
    /// </summary>
    public class ImageProperties
    {
        public int MaxWidth { get; set; }
        public int MaxHeight { get; set; }
        public int MaxPixels { get; set; }
        public int MinWidth { get; set; }
        public int MinHeight { get; set; }
        public bool UpscaleToMinimumSize { get; set; }
        public bool HasAlpha { get; set; }
        public bool IsDeepColor { get; set; }
        public int WidthDivisibleBy { get; set; } = 1;
        public bool MaintainAR { get; set; }
    }
}
