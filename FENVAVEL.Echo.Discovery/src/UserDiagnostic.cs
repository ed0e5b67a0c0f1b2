/*
 * Describes one diagnostic value in a status block of 32-bit words: it picks the word at Offset,
 * subtracts an optional baseline with wraparound, then formats it or tests it for a warning
 * through the supplied functions.
 */
using System;
using FENVAVEL.Data.Diagnostics;

namespace FENVAVEL.Echo.Discovery
{
    public class UserDiagnostic
    {
        private readonly Func<uint, string> _toValue;
        private readonly Func<uint, bool>   _isWarning;

        public string Units { get; private set; } = string.Empty;

        public UserDiagnostic( StatusType statusType, ushort offset, DiagnosticType diagType, string name,
                               string units,
                               bool isResettableCounter, Func<uint, string> toValue,
                               Func<uint, bool> isWarning )
        {
            StatusType          = statusType;
            Offset              = offset;
            DiagnosticType      = diagType;
            Name                = name;
            Units               = units;
            IsResettableCounter = isResettableCounter;
            _toValue            = toValue;
            _isWarning          = isWarning;
        }

        public StatusType StatusType { get; private set; }

        public ushort Offset { get; private set; }

        public DiagnosticType DiagnosticType { get; private set; }

        public string Name { get; private set; }

        public bool IsResettableCounter { get; private set; }

        public string Value( ReadOnlySpan<uint> statusBlock, uint baseValue = 0 )
        {
            // An offset beyond the block yields an empty string rather than an exception; Warn
            // returns false in the same case.
            if (Offset >= statusBlock.Length)
                return string.Empty;

            var value = statusBlock[ Offset ];

            return Value( value, baseValue );
        }

        public string Value( uint value, uint baseValue = 0 )
        {
            // With the default baseline of 0 the raw value passes through unchanged.
            uint adjustedValue = SubtractWithWrap( value, baseValue );

            return _toValue( adjustedValue );
        }

        public bool Warn( ReadOnlySpan<uint> statusBlock, uint baseValue = 0 )
        {
            return Offset < statusBlock.Length && Warn( statusBlock[ Offset ], baseValue );
        }

        public bool Warn( uint value, uint baseValue = 0 )
        {
            uint adjustedValue = SubtractWithWrap( value, baseValue );

            return _isWarning( adjustedValue );
        }

        /// <summary>
        /// Gives the modular difference so counters that wrapped past uint.MaxValue since the
        /// baseline still count up. Example: baseline 4294967293 and current 5 give 2 + 1 + 5 = 8;
        /// baseline 10 and current 25 give 15.
        /// </summary>
        private static uint SubtractWithWrap( uint current, uint baseline )
        {
            if (current < baseline) //wrap
                return uint.MaxValue - baseline + 1 + current;

            return current - baseline;
        }
    }
}
