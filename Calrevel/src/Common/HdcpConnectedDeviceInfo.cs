/*
 * Collects the receiver keys and status of the devices reached through an HDCP output: repeater
 * depth, plus connection and authentication masks. Keys enter through AddKeys, which drops any key
 * that is not five bytes with exactly twenty bits set and, by default, any duplicate. Add merges
 * another instance into this one by combining its fields and feeding its keys back through
 * AddKeys. The two exceeded flags compare the accumulated values with the limits; nothing in
 * AddKeys stops the list from growing past MaxReceivers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FENVAVEL.Logging;

namespace Calrevel.Common;

public class HdcpConnectedDeviceInfo
{
    public const int KeySizeInBytes = 5;
    public const int MaxRepeaterDepth = 7;
    public const int MaxReceivers = 127;

    /// <summary>
    /// The list reference is fixed, but its contents can be changed directly; AddKeys is the path
    /// that applies the size, bit-count and duplicate checks.
    /// </summary>
    public readonly List<byte[]> ReceiverKeys = new List<byte[]>();

    public int RepeaterDepth { get; set; } = 0;

    public ushort OutputConnections { get; set; } = 0;

    public ushort OutputAuthentications { get; set; } = 0;

    public int ReceiverCount => ReceiverKeys.Count;

    /// <summary>
    /// True only above the limit, so 127 keys is still fine and 128 sets it; RepeaterDepthExceeded
    /// likewise trips at a depth of 8.
    /// </summary>
    public bool ReceiverCountExceeded => ReceiverCount > MaxReceivers;

    public bool RepeaterDepthExceeded => RepeaterDepth > MaxRepeaterDepth;


    public void AddKeys(IEnumerable<byte[]> keys, bool ignoreDuplicates = true)
    {
        foreach (var key in keys)
        {
            // A key of the wrong length is logged and skipped; the remaining keys are still
            // processed.
            if (key.Length != KeySizeInBytes)
            {
                string msg = string.Format("Invalid key size (received {0} bytes).  Key will be ignored", key.Length);
                TraceQueue.Warn(this, msg);
                continue;
            }
            // A five-byte key holds 40 bits, and exactly 20 of them must be 1; any other count is
            // logged with the key bytes and skipped.
            if (getNumberOfBitsSet(key) != 20)
            {
                StringBuilder msg = new StringBuilder();
                msg.Append("Invalid HDCP Key:");
                foreach (byte b in key)
                {
                    // Each byte is written as unpadded hex, so 0x0A appears as " A" and 0xFF as "
                    // FF".
                    msg.AppendFormat(" {0:X}", b);
                }
                msg.Append(".  Key will be ignored");
                TraceQueue.Warn(this, msg.ToString());
                continue;
            }
            // Byte arrays compare by reference, so the duplicate test uses SequenceEqual to
            // compare contents, scanning every stored key for each new one.
            if (!ignoreDuplicates)
                ReceiverKeys.Add(key);
            else if (!ReceiverKeys.Any(deviceKey => deviceKey.SequenceEqual(key)))
                ReceiverKeys.Add(key);
        }
    }

    public void Add(HdcpConnectedDeviceInfo info, bool ignoreDuplicatKeys = true)
    {
        if (info == null)
            return;
        // Depth keeps the larger of the two values, so merging depths 2 and 5 gives 5 whichever
        // side holds which.
        if (info.RepeaterDepth > RepeaterDepth)
            RepeaterDepth = info.RepeaterDepth;
        // The masks are combined bit by bit, for example 0x0001 | 0x0004 gives 0x0005, so bits set
        // by either side survive.
        OutputConnections |= info.OutputConnections;
        OutputAuthentications |= info.OutputAuthentications;
        AddKeys(info.ReceiverKeys, ignoreDuplicatKeys);
    }

    protected int getNumberOfBitsSet(byte[] bytes)
    {
        int numBitsSet = 0;
        foreach (byte b in bytes)
        {
            for (int i = 0; i < 8; i++)
            {
                // Shift binds tighter than &, so this tests bit i of b; for example, 0xF0 adds 4
                // to the count.
                if ((b & 1 << i) > 0)
                    ++numBitsSet;
            }
        }
        return numBitsSet;
    }
}
