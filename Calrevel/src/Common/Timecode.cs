/*
 * Represents a time of day as hours, minutes, seconds and frames at a FrameRate, and converts it
 * to and from frame counts, TimeSpan and DateTime values, delimited strings and four-byte BCD. The
 * property setters keep the fields in range by carrying overflow or borrow upward: Frames into
 * Seconds, Seconds into Minutes, and Minutes into Hours, while Hours wraps at 24. Arithmetic and
 * string parsing assign higher fields before lower ones, so each carry lands on a field that has
 * already been set. Comparison, equality and hashing look only at the four time fields and ignore
 * the rate. Each setter that changes a value raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using FENVAVEL.Data;

namespace Calrevel.Common
{
    [Serializable]
    public class TimeCode : INotifyPropertyChanged
    {
        public TimeCode()
        {
        }

        /// <summary>
        /// Copies the fields directly rather than through the setters, so no PropertyChanged is
        /// raised and the values are taken as they are.
        /// </summary>
        public TimeCode(TimeCode t)
        {
            fps = t.FPS;
            hours = t.Hours;
            minutes = t.Minutes;
            seconds = t.Seconds;
            frames = t.Frames;
        }

        public TimeCode(FrameRate rate, DateTime timeOfDay)
            : this(rate, timeOfDay.TimeOfDay)
        {
        }

        public TimeCode(FrameRate rate, TimeSpan timeOfDay)
        {
            fps = rate;

            hours = timeOfDay.Hours;
            minutes = timeOfDay.Minutes;
            seconds = timeOfDay.Seconds;
            // Frames come from the millisecond part scaled to the whole-number rate; e.g. 500 ms
            // at FR_30 gives 0.5 * 30 = 15. The cast truncates, and any days in the TimeSpan are
            // dropped.
            frames = (int)((float)timeOfDay.Milliseconds / 1000 * framesPerSec());
        }

        /// <summary>
        /// Defaults to FR_29_97, which counts as 30 frames per second.
        /// </summary>
        public TimeCode(int Hours, int Minutes, int Seconds, int Frames)
            : this(FrameRate.FR_29_97, Hours, Minutes, Seconds, Frames)
        {
        }

        /// <summary>
        /// Stores the values as given, with no range checks or carries, unlike the setters.
        /// </summary>
        public TimeCode(FrameRate rate, int Hours, int Minutes, int Seconds, int Frames)
        {
            fps = rate;

            hours = Hours;
            minutes = Minutes;
            seconds = Seconds;
            frames = Frames;
        }

        public TimeCode(FrameRate fieldRate, long frames)
        {
            fps = fieldRate;
            // Set splits the count using the rate just stored, so fps must be assigned first.
            Set(frames);
        }

        public FrameRate FPS
        {
            get { return fps; }
            set
            {
                // An Unknown rate is ignored and leaves the current rate in place.
                if(fps == value || value == FrameRate.Unknown)
                return;

                fps = value;
                // Running the Frames setter again normalises the stored frames against the new
                // rate; e.g. 45 frames switched from 60 to 30 per second become 15 frames with one
                // second carried.
                Frames = frames;
                OnPropertyChanged("FPS");
            }
        }

        public int Hours
        {
            get { return hours; }
            set
            {
                // Wraps at 24, so 25 becomes 1; the C# % operator keeps the sign, so a negative
                // value stays negative.
                int hrs = value % 24;
                if (hours == hrs)
                    return;

                hours = hrs;
                OnPropertyChanged("Hours");
            }
        }

        public int Minutes
        {
            get { return minutes; }
            set
            {
                int min = value;

                int hrDelta = 0;
                // Each whole 60 above 59 carries one hour and each 60 below zero borrows one; e.g.
                // 75 becomes 15 with +1 hour, and -5 becomes 55 with -1 hour.
                while (min > 59)
                {
                    ++hrDelta;
                    min -= 60;
                }

                while (min < 0)
                {
                    --hrDelta;
                    min += 60;
                }

                if (hrDelta != 0)
                {
                    // The carry goes through the Hours setter, so it wraps and notifies. It is
                    // applied before the equality check, so it happens even when the minutes field
                    // ends unchanged.
                    Hours += hrDelta;
                }

                if (min == minutes) return;

                minutes = min;
                OnPropertyChanged("Minutes");
            }
        }

        public int Seconds
        {
            get { return seconds; }
            set
            {
                int sec = value;

                int minDelta = 0;
                while (sec > 59)
                {
                    ++minDelta;
                    sec -= 60;
                }

                while (sec < 0)
                {
                    --minDelta;
                    sec += 60;
                }

                if (minDelta != 0)
                {
                    // Same scheme as Minutes; the carry goes through the Minutes setter and can
                    // cascade further into Hours.
                    Minutes += minDelta;
                }

                if (seconds == sec) return;

                seconds = sec;
                OnPropertyChanged("Seconds");
            }
        }

        public int Frames
        {
            get { return frames; }
            set
            {
                // Rollover uses the whole-number count from framesPerSec, so a 29.97 rate rolls
                // over at 30 frames.
                int framesPerSec = this.framesPerSec();
                int fr = value;

                int secDelta = 0;
                while (fr >= framesPerSec)
                {
                    ++secDelta;
                    fr -= framesPerSec;
                }

                while (fr < 0)
                {
                    --secDelta;
                    fr += framesPerSec;
                }

                if (secDelta != 0)
                {
                    Seconds += secDelta;
                }

                if (frames == fr)
                    return;

                frames = fr;
                OnPropertyChanged("Frames");
            }
        }

        public int GetTotalFrames()
        {
            int fps = this.framesPerSec();
            // Counts frames since midnight at the current rate, in int arithmetic; e.g.
            // 01:00:00.00 at 30 gives 108000.
            return frames + seconds * fps + minutes * 60 * fps + hours * 60 * 60 * fps;
        }

        public int GetTotalSeconds()
        {
            // Integer division drops any partial second.
            return GetTotalFrames() / framesPerSec();
        }

        public TimeSpan ToTimeSpan()
        {
            // Frames become milliseconds by their fraction of a second; e.g. 15 of 30 gives 500.
            int ms = (int)((float)frames / framesPerSec() * 1000f);
            return new TimeSpan(0, hours, minutes, seconds, ms);
        }

        public DateTime ToDateTime()
        {
            int ms = (int)((float)frames / framesPerSec() * 1000f);
            // Uses today's local date. The DateTime constructor throws ArgumentOutOfRangeException
            // if hours fall outside 0 to 23.
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, now.Month, now.Day,
                hours, minutes, seconds, ms, DateTimeKind.Local);
        }

        public long GetFrames()
        {
            return GetFrames(fps);
        }

        public long GetFrames(FrameRate convertToFieldRate)
        {
            // Only the per-second multiplier changes and the stored frames are added unchanged, so
            // 00:00:01.10 under a 60-per-second rate gives 70.
            int fps = framesPerSec(convertToFieldRate);
            long framesLeft = 0;
            framesLeft += frames;
            framesLeft += seconds * fps;
            framesLeft += minutes * 60 * fps;
            framesLeft += hours * 60 * 60 * fps;
            return framesLeft;
        }

        public override string ToString()
            { 
            // Two-digit fields with a dot before frames; the dot is one of the parse delimiters,
            // so Parse can read this form back.
            return string.Format("{0:d2}:{1:d2}:{2:d2}.{3:d2}", hours, minutes, seconds, frames);
        }
        public void Set(TimeCode t)
        {
            // Copies the four fields without the rate and without notifications; CopyFrom also
            // copies the rate.
            hours = t.Hours;
            minutes = t.Minutes;
            seconds = t.Seconds;
            frames = t.Frames;
        }

        public void Set(long frames)
        {
            long framesLeft = frames;

            // Splits from the largest unit down, subtracting each part's frames; e.g. 110000
            // frames at 30 gives 1 hour (108000), 1 minute (1800), 6 seconds (180) and 20 frames,
            // i.e. 01:01:06.20.
            long fps = framesPerSec();

            this.Hours = (int)(framesLeft / 60 / 60 / fps);
            // Subtracts using the field as stored by the Hours setter, which has already wrapped
            // at 24.
            framesLeft -= hours * 60 * 60 * fps;
            this.Minutes = (int)(framesLeft / 60/ fps);
            framesLeft -= minutes * 60 * fps;
            this.Seconds = (int)(framesLeft / fps);
            framesLeft -= seconds * fps;
            // For counts under 24 hours this equals framesLeft, since every part subtracted above
            // is a multiple of fps.
            this.Frames = (int)(frames % fps);
            framesLeft -= frames;
        }
        public void Set(FrameRate rate, long frames)
        {
            // Assigns the rate field directly, so no FPS notification is raised and the old frames
            // are not normalised before Set replaces them.
            fps = rate;
            Set(frames);
        }

        public void Set(byte[] bcdTimeCode, int startIndex)
        {
            // Needs four bytes from startIndex: frames, seconds, minutes and hours, each with
            // units in the low nibble and tens in the high nibble.
            if (bcdTimeCode == null || bcdTimeCode.Length < startIndex + 4)
                throw new ArgumentException("Expected 4 bytes for BCD values");

            // Units are assigned first and the tens are then added through the setter; e.g. 0x25
            // gives 5 + 20 = 25 frames. The frames tens keep two bits and the others keep three.
            Frames = (byte)(bcdTimeCode[startIndex] & 0x0f);
            Frames += (byte)(((bcdTimeCode[startIndex] >> 4) & 0x03) * 10);

            Seconds = (byte)(bcdTimeCode[startIndex + 1] & 0x0f);
            Seconds += (byte)(((bcdTimeCode[startIndex + 1] >> 4) & 0x07) * 10);

            Minutes = (byte)(bcdTimeCode[startIndex + 2] & 0x0f);
            Minutes += (byte)(((bcdTimeCode[startIndex + 2] >> 4) & 0x07) * 10);

            Hours = (byte)(bcdTimeCode[startIndex + 3] & 0x0f);
            Hours += (byte)(((bcdTimeCode[startIndex + 3] >> 4) & 0x07) * 10);
        }

        //TimeCode Minus operator
        public TimeCode Subtract(int hours, int minutes, int seconds, int frames)
        {
            // Works on a copy and subtracts from the largest unit down, so borrows land on fields
            // that are already reduced; e.g. 01:00:00.00 minus one frame at 30 gives 00:59:59.29.
            TimeCode tc = new TimeCode(this);
            tc.Hours -= hours;
            tc.Minutes -= minutes;
            tc.Seconds -= seconds;
            tc.Frames -= frames;
            return tc;
        }

        public TimeCode Subtract(TimeCode time)
        {
            return this - time;
        }

        public TimeCode Subtract(int frames)
        {
            return Subtract((long)frames);
        }

        public TimeCode Subtract(long frames)
        {
            // Converts to a frame count at this rate, subtracts, and rebuilds through Set(long) at
            // the same rate.
            long thisFrames = GetFrames();
            return new TimeCode(this.fps, thisFrames - frames);
        }

        public TimeCode Add(int frames)
        {
            return Add((long)frames);
        }

        public TimeCode Add(long frames)
        {
            long thisFrames = GetFrames();
            return new TimeCode(this.fps, thisFrames + frames);
        }

        public TimeCode Add(TimeCode time)
        {
            return this + time;
        }

        public void Set(FrameRate fieldRate, string timeString)
        {
            // The rate is stored before parsing, so the Frames setter below rolls over at the new
            // rate.
            fps = fieldRate;

            if (string.IsNullOrEmpty(timeString))
            {
                Hours = 0;
                Minutes = 0;
                Seconds = 0;
                Frames = 0;
            }
            else
            {
                // With a count of 4, Split returns at most four items. Shorter inputs fill from
                // frames upward, so "03.04" reads as 3 seconds and 4 frames.
                string[] items = timeString.Split(delimeters, 4);
                // Clears the fields without notification so that parts missing from a shorter
                // string end as zero; the setters then raise changes only for parsed values that
                // differ from zero.
                hours = minutes = seconds = frames = 0;
                if (items.Length == 4)
                {
                    // Parsed values go through the setters, so 25 hours wraps to 1 and frames past
                    // the rate carry into seconds. int.Parse throws FormatException on a
                    // non-numeric item.
                    Hours = int.Parse(items[0]);
                    Minutes = int.Parse(items[1]);
                    Seconds = int.Parse(items[2]);
                    Frames = int.Parse(items[3]);
                }
                else if (items.Length == 3)
                {
                    Minutes = int.Parse(items[0]);
                    Seconds = int.Parse(items[1]);
                    Frames = int.Parse(items[2]);
                }
                else if (items.Length == 2)
                {
                    Seconds = int.Parse(items[0]);
                    Frames = int.Parse(items[1]);
                }
                else if (items.Length == 1)
                {
                    Frames = int.Parse(items[0]);
                }
                else
                {
                    Hours = 0;
                    Minutes = 0;
                    Seconds = 0;
                    Frames = 0;
                }
            }
        }

        /// <summary>
        /// Compares this instance of Timecode with a specific reference instance and indicates whether this instance precedes, follows, or appears in the same position in the sort order as the reference Timecode.
        /// 0 = same, -1 = time preceeds supplied time, 1 = time follows supplied time
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public int Compare(TimeCode time)
        {
            // A null argument raises NullReferenceException instead of returning a result.
            if (time == null)
                throw new NullReferenceException("Supplied time value was null");

            // Compares field by field from hours down and ignores the rate, so 00:00:01.00 at 30
            // and at 60 compare equal.
            int ret = hours.CompareTo(time.hours);
            if (ret == 0)
            {
                ret = minutes.CompareTo(time.minutes);
                if (ret == 0)
                {
                    ret = seconds.CompareTo(time.seconds);
                    if (ret == 0)
                    {
                        ret = frames.CompareTo(time.frames);
                    }
                }
            }
            return ret;
        }

        public void CopyFrom(TimeCode time)
        {
            // A null source is ignored. Otherwise all five fields, the rate included, are copied
            // without notifications.
            if (time == null)
                return;

            fps = time.FPS;
            hours = time.Hours;
            minutes = time.Minutes;
            seconds = time.Seconds;
            frames = time.Frames;
        }

        private int framesPerSec()
        {
            return framesPerSec(fps);
        }

        private int framesPerSec(FrameRate frameRate)
        {
            // Fractional rates share the count of the next whole rate; e.g. FR_29_97 counts 30
            // frames per second.
            switch (frameRate)
            {
                case FrameRate.FR_59_94:
                case FrameRate.FR_60:
                    return 60;
                    
                case FrameRate.FR_50:
                    return 50;

                case FrameRate.FR_29_97:
                case FrameRate.FR_30:
                    return 30;

                case FrameRate.FR_47_95:
                case FrameRate.FR_48:
                    return 48;

                case FrameRate.FR_25:
                    return 25;

                case FrameRate.FR_23_98:
                case FrameRate.FR_24:
                    return 24;
            }

            // Any other rate uses its enum value as the count, plus one when IsFractional reports
            // it as fractional.
            return frameRate.IsFractional() ? (int)frameRate + 1 : (int)frameRate;
        }
        public override bool Equals(object obj)
        {
            // Equality follows Compare, so the rate is ignored.
            TimeCode otherObj = obj as TimeCode;
            if (otherObj == null) 
            {
                return false;
            }

            if(Compare(otherObj) != 0)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Hashes only the four fields, matching Equals; in-range values sit in separate bit
            // groups at offsets 0, 6, 12 and 18.
            return hours ^ (minutes << 6) ^ (seconds << 12) ^ (frames << 18);
        }

        public static TimeCode Parse(FrameRate rate, string s)
        {
            // A new TimeCode starts at FR_59_94, but Set replaces the rate before parsing.
            TimeCode tc = new TimeCode();
            tc.Set(rate, s);
            return tc;
        }

        public static TimeCode Parse(byte[] bcdTimeCode, int startIndex)
        {
            // The default FR_59_94 rate, 60 frames per second, governs frame carries during
            // decoding.
            TimeCode tc = new TimeCode();
            tc.Set(bcdTimeCode, startIndex);
            return tc;
        }

        public byte[] ToBCDTime()
        {
            byte[] bcd = new byte[4];
            // Packs the tens into the high nibble and the units into the low nibble; e.g. 47
            // seconds gives 0x47. The bytes run frames, seconds, minutes, hours, the same order
            // Set(byte[], int) reads.
            bcd[0] = (byte)((Frames / 10) << 4);
            bcd[0] += (byte)(Frames % 10);

            bcd[1] = (byte)((Seconds / 10) << 4);
            bcd[1] += (byte)(Seconds % 10);

            bcd[2] = (byte)((Minutes / 10) << 4);
            bcd[2] += (byte)(Minutes % 10);

            bcd[3] = (byte)((Hours / 10) << 4);
            bcd[3] += (byte)(Hours % 10);

            return bcd;
        }

        public int ToBCDTime(byte[] buffer, int startIndex)
        {
            byte[] bcd = ToBCDTime();
            // Checks there is room for all four bytes before writing any of them, and returns the
            // count written, which is 4.
            if (buffer == null || buffer.Length < bcd.Length + startIndex)
                throw new ArgumentException("Specified buffer is not large enough to write BCD values");

            for (int i = 0; i < bcd.Length; ++i)
                buffer[i + startIndex] = bcd[i];

            return bcd.Length;
        }

        /// <summary>
        /// Built with the four-argument constructor, so its rate is FR_29_97.
        /// </summary>
        public static readonly TimeCode Empty = new TimeCode(0, 0, 0, 0);

        public static char[] Delimeters
        {
            get { return delimeters; }
        }
        #region Operator methods

        /// <summary>
        /// Compare is called on the left operand and throws on a null right operand, so neither
        /// side may be null here or in &gt;, &lt;= and &gt;=.
        /// </summary>
        public static bool operator < (TimeCode timeCode1, TimeCode timeCode2)
        {
            return timeCode1.Compare(timeCode2) == -1;
        }

        public static bool operator > (TimeCode timeCode1, TimeCode timeCode2)
        {
            return timeCode1.Compare(timeCode2) == 1;
        }

        public static bool operator == (TimeCode timeCode1, TimeCode timeCode2)
        {
            // Casting to object compares references, so this operator does not call itself
            // recursively.
            if ((object)timeCode1 == (object)timeCode2)
            {
                //same instance or both are null
                return true;
            }
            else if ((object)timeCode1 == null || (object)timeCode2 == null)
            {
                //only one is null
                return false;
            }

            //neither is null

            return (timeCode1.Compare(timeCode2) == 0);
        }

        public static bool operator != (TimeCode timeCode1, TimeCode timeCode2)
        {

            if ((object)timeCode1 == (object)timeCode2)
            {
                //same instance or both are null
                return false;
            }
            else if ((object)timeCode1 == null || (object)timeCode2 == null)
            {
                //only one is null
                return true;
            }

            //neither is null

            return (timeCode1.Compare(timeCode2) != 0);
        }

        public static bool operator <= (TimeCode timeCode1, TimeCode timeCode2)
        {
            int retValue = timeCode1.Compare(timeCode2);

            return (retValue <= 0);
        }

        public static bool operator >= (TimeCode timeCode1, TimeCode timeCode2)
        {
            int retValue = timeCode1.Compare(timeCode2);

            return (retValue >= 0);
        }

        public static TimeCode operator + (TimeCode timeCode1, TimeCode timeCode2)
        {
            TimeCode newTC = new TimeCode();
            // Takes the left operand's rate and uses the right operand's fields as they stand,
            // whatever its rate. Summing from hours down lets each carry land on a field already
            // set; e.g. 00:00:59.20 + 00:00:00.15 at 30 gives 00:01:00.05.
            newTC.fps = timeCode1.fps;
            newTC.Hours = timeCode1.Hours + timeCode2.Hours;
            newTC.Minutes = timeCode1.Minutes + timeCode2.Minutes;
            newTC.Seconds = timeCode1.Seconds + timeCode2.Seconds;
            newTC.Frames = timeCode1.Frames + timeCode2.Frames;

            return newTC;
        }

        public static TimeCode operator - (TimeCode timeCode1, TimeCode timeCode2)
        {
            TimeCode newTC = new TimeCode();
            // Same order as +, with negative differences borrowing from higher fields; e.g.
            // 00:01:00.05 - 00:00:00.15 at 30 gives 00:00:59.20.
            newTC.fps= timeCode1.fps;
            newTC.Hours = timeCode1.Hours - timeCode2.Hours;
            newTC.Minutes = timeCode1.Minutes - timeCode2.Minutes;
            newTC.Seconds = timeCode1.Seconds - timeCode2.Seconds;
            newTC.Frames = timeCode1.Frames - timeCode2.Frames;

            return newTC;
        }


        #endregion


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged = null;

        protected void OnPropertyChanged(string propertyName)
        {
            // Raises only when a handler is attached. Setters call it after updating the field, so
            // handlers read the new value.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion


    /// <summary>
    /// The default rate, 60 frames per second, is used by the parameterless constructor and so by
    /// both Parse methods until a rate is set.
    /// </summary>
    protected FrameRate fps = FrameRate.FR_59_94;
    protected int hours = 0;
    protected int minutes = 0;
    protected int seconds = 0;
    protected int frames = 0;

    /// <summary>
    /// Split characters for Set(FrameRate, string), also exposed through Delimeters.
    /// </summary>
    protected static readonly char[] delimeters = new char[] { ':', '.', ',' };

    }
}
