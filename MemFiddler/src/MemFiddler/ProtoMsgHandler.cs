/*
 * Runs a batch of register reads and writes from a serialized protobuf MemIoMessage against an
 * IMemIo backend. It returns the same message, re-serialized, with the read results filled in.
 * MergePartialWrites first folds consecutive bit-field writes to one address into a single masked
 * write, PerformCommand runs each resulting command, and HandleFiddlerCommand copies read values
 * back into the matching request entries. It also returns three UtcNow tick stamps (after parsing,
 * after the commands, after serializing) and the message's vertical interrupt counter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Google.Protobuf;

using FENVAVEL.Echo.Messages;

namespace MemFiddler;

// ReSharper disable once InconsistentNaming
internal class ProtoMsgHandler
{
    /// <summary>
    /// One memory operation after merging; for reads, PerformCommand stores the result in Value.
    /// </summary>
    internal class Command
    {
        public Operation Op;
        public uint      Address;
        public uint      Value;
        public uint      Mask;
    }
    internal enum Operation { Read, Write }

    private readonly IMemIo _memIo;

    public ProtoMsgHandler(IMemIo memIo)
    {
        _memIo = memIo;
    }

    public (byte[], (long StartTicks, long PostRequestReplyTick, long FinishTicks), ulong vsyncCounter) HandleFiddlerCommand(byte[] messageBytes)
    {
        MemIoMessage msg = MemIoMessage.Parser.ParseFrom(messageBytes);
        long startTicks = DateTime.UtcNow.Ticks;

        int msgCommandIndex = 0;
        foreach (Command command in MergePartialWrites(msg.Commands))
        {
            try
            {
                PerformCommand(command);
            }
            catch (Exception e)
            {
                Console.WriteLine($"MemFiddler exception performing command:\n{command.Op} a:{command.Address:X8} v:{command.Value:X8} m:{command.Mask:X8}\n\nException:\n{e}");
                // A failed command is only logged and skipped, so a read that throws leaves its
                // response entry with the value it arrived with.
                continue;
            }
            if (command.Op == Operation.Read)
            {
                // copy value read from mem back into protobuf response
                while (msg.Commands[msgCommandIndex].IsWrite || command.Address != msg.Commands[msgCommandIndex].Address)
                {
                    msgCommandIndex++;
                }
                msg.Commands[msgCommandIndex++].Value = command.Value;
            }
        }

        long postRequestReplyTick = DateTime.UtcNow.Ticks;

        byte[] repsonse = Serialize(msg);

        long finishTicks = DateTime.UtcNow.Ticks;

        return (repsonse, (startTicks, postRequestReplyTick, finishTicks), msg.VerticalInterruptCounter);
    }

    /// <summary>
    /// Lazily yields commands in request order. Reads and full-word writes (bits 0..31) pass
    /// straight through after flushing any pending partial write. Partial writes to one address
    /// build up Value and Mask through the SetBits calls until the mask is full, the address
    /// changes, or the input ends. For example, bits 0..15 then 16..31 of 0x20 become one write
    /// with mask 0xFFFFFFFF.
    /// </summary>
    internal static IEnumerable<Command> MergePartialWrites(IEnumerable<Register> commands)
    {
        Command partialWrite = null;
        foreach (Register register in commands)
        {
            if (!register.IsWrite)
            {
                if (partialWrite != null)
                {
                    yield return partialWrite;
                    partialWrite = null;
                }
                yield return new Command { Address = register.Address, Op = Operation.Read };
            }
            else if (register.StartBit == 0 && register.EndBit == 31)
            {
                if (partialWrite != null)
                {
                    yield return partialWrite;
                    partialWrite = null;
                }
                yield return new Command { Op = Operation.Write, Address = register.Address, Value = register.Value, Mask = uint.MaxValue };
            }
            else // partial write, merge into partialWrite per address till we get a full mask
            {
                if (partialWrite != null && partialWrite.Address != register.Address)
                {
                    yield return partialWrite;
                    partialWrite = null;
                }

                if (partialWrite == null)
                {
                    partialWrite = new Command { Address = register.Address, Op = Operation.Write, Value = 0, Mask = 0 };
                }

                partialWrite.Value.SetBits(register.StartBit, register.EndBit, register.Value);
                partialWrite.Mask.SetBits(register.StartBit, register.EndBit, uint.MaxValue);

                if (partialWrite.Mask == uint.MaxValue)
                {
                    yield return partialWrite;
                    partialWrite = null;
                }
            }
        }

        if (partialWrite != null)
        {
            yield return partialWrite;
        }
    }

    private void PerformCommand(Command command)
    {
        // Addresses must be multiples of 4; 0x1002 has low bits 2 and is rejected here, and
        // HandleFiddlerCommand then logs and skips it.
        if ((command.Address & 0x003) != 0)
        {
            throw new ArgumentOutOfRangeException("Command.Address", $"{command.Address} is not 32-bit aligned");
        }
        switch (command.Op)
        {
        case Operation.Read:
            command.Value = _memIo.ReadUInt32(command.Address);
            break;
        case Operation.Write:
            // A full mask uses the plain write; any narrower mask is passed on to
            // WriteUInt32Masked.
            if (command.Mask == uint.MaxValue)
            {
                _memIo.WriteUInt32(command.Address, command.Value);
            }
            else
            {
                _memIo.WriteUInt32Masked(command.Address, command.Value, command.Mask);
            }
            break;
        default:
            throw new ArgumentOutOfRangeException("command.Op");
        }
    }

    private static byte[] Serialize<T>(T message) where T : Google.Protobuf.IMessage
    {
        using MemoryStream ms = new();
        message.WriteTo(ms);
        return ms.ToArray();
    }
}
