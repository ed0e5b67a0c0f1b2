/*
 * Builds channel names from a prefix, a one-based frame number and a letter for the position on
 * the frame. The overloads that take a channel index first ask a caller-supplied function for the
 * frame and the position.
 */
using System;

namespace Calrevel.Common
{
    public static class ChannelNamingHelper
    {
        public static string ToSyrovioSInputChannelName(
            int inputChannelIndex,
            Func<int, ValueTuple<int, int>> getFrameAndIndexOnFrame)
        {
            var frameAndIndexOnFrame = getFrameAndIndexOnFrame(inputChannelIndex);
            var frameID = frameAndIndexOnFrame.Item1;
            var indexOnFrame = frameAndIndexOnFrame.Item2;

            return ToSyrovioSInputChannelName(frameID, indexOnFrame);
        }

        public static string ToSyrovioSInputChannelName(int frameID, int indexOnFrame)
        {
            // Example: frame 0, index 2 gives "In-1C". Indexes above 25 run past 'Z' into other
            // characters.
            return $"In-{(frameID + 1)}{(char)('A' + (char)indexOnFrame)}";
        }

        public static string ToSyrovioSOutputChannelName(
            int outputChannelIndex,
            Func<int, ValueTuple<int, int>> getFrameAndIndexOnFrame)
        {
            var frameAndIndexOnFrame = getFrameAndIndexOnFrame(outputChannelIndex);
            var frameID = frameAndIndexOnFrame.Item1;
            var indexOnFrame = frameAndIndexOnFrame.Item2;

            return ToSyrovioSOutputChannelName(frameID, indexOnFrame);
        }

        public static string ToSyrovioSOutputChannelName(int frameID, int indexOnFrame)
        {
            return $"Out-{(frameID + 1)}{(char)('A' + (char)indexOnFrame)}";
        }

    }
}
