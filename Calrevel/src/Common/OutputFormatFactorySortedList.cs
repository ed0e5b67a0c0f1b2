using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FENVAVEL.Data;
using Calrevel.Extensions;

namespace Calrevel.Common
{
    /// <summary>
    /// The factory output formats (the SMPTE timings) keyed by their Id.
    /// </summary>
    public class OutputFormatFactorySortedList : SortedList<int, OutputFormat>, IEnumerable<OutputFormat>
    {
        /// <summary>
        /// The factory formats an output with connector type can drive; a format naming no
        /// standard goes with every connector.
        /// </summary>
        public static OutputFormatFactorySortedList GetFactoryFormats(ConnectorType type)
        {
            var list = new OutputFormatFactorySortedList();
            foreach (OutputFormat f in OutputFormatExtensions.GetSmpteFormats()
                         .Where(f => f.SupportedOutputStandards == default || f.Supports(type)))
                list[f.Id] = f;
            return list;
        }

        IEnumerator<OutputFormat> IEnumerable<OutputFormat>.GetEnumerator() => Values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Values.GetEnumerator();
    }
}
