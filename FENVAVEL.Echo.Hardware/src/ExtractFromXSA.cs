/*
 * Reads the XSA platform archive as a zip and builds a table of peripheral modules keyed by VLNV.
 * sysdef.xml lists the hardware hand-off files, and each of those is scanned for MODULE elements
 * of type PERIPHERAL. Every module whose PARAMETERS include C_BASEADDR becomes a Module with a
 * base address, a name and parameters. Modules that share a VLNV are kept in a list sorted by
 * name, which DevMem.OpenCore walks in that order. Any exception during loading is logged and
 * swallowed, leaving the table empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;
using System.Linq;
using System.Xml;
using FENVAVEL.Logging;

namespace FENVAVEL.Echo.Hardware
{
    public class ExtractFromXSA
    {
        private static readonly TraceQueue Log = new TraceQueue(nameof(ExtractFromXSA));

        /// <summary>
        /// Filled only after every hand-off file has been read, so a failure partway through leaves
        /// it empty rather than partial.
        /// </summary>
        private readonly Dictionary<string, IReadOnlyList<Module>> _modules = new Dictionary<string, IReadOnlyList<Module>>();

        public class Module: IComparable<Module>
        {
            public uint BaseAddress { get; internal set; }
            public string Name { get; internal set; } = string.Empty;
            public string FullName { get; internal set; } = string.Empty;
            /// <summary>
            /// Keys have the C_ prefix removed, so C_HIGHADDR is stored as HIGHADDR, and
            /// COREREVISION is added from the MODULE element.
            /// </summary>
            public IReadOnlyDictionary<string,string> Parameters { get; internal set; }

            int IComparable<Module>.CompareTo(Module? other)
            {
                // Orders by Name, and a null other compares as the empty string.
                return Name.CompareTo(other?.Name ?? string.Empty);
            }
        }

        public ExtractFromXSA(string fileName)
        {
            try
            {
                using (FileStream archiveStream = File.OpenRead(fileName))
                using (ZipArchive archive = new ZipArchive(archiveStream))
                {
                    var modules = new Dictionary<string,SortedList<string,Module>>();
                    var totalFiles = 0;
                    var totalCount = 0;
                    foreach (var handOffFile in GetHardwareHandOffFiles(archive.GetEntry("sysdef.xml")))
                    {
                        ++totalFiles;
                        foreach (var (vlnv, module) in ProcessHardwareHandOff(archive.GetEntry(handOffFile)))
                        {
                            ++totalCount;
                            if(!modules.TryGetValue(vlnv, out var collection))
                            {
                                collection = new SortedList<string, Module>();
                                modules.Add(vlnv, collection);
                            }
                            // SortedList.Add throws on a second module with the same name under
                            // one VLNV, which ends the whole load through the catch below.
                            collection.Add(module.Name, module);
                        }
                    }
                    Log.Debug($"Found {totalCount} Modules in {totalFiles} hand off files");
                    foreach(var entry in modules)
                    {
                        // The sorted list's values come out in name order.
                        _modules[entry.Key] = entry.Value.Values.ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller gets an object whose Modules
                // table is empty.
                Log.Error(ex, $"failed to extract from \"{fileName}\"");
            }
        }

        public IReadOnlyDictionary<string, IReadOnlyList<Module>> Modules => _modules;

        private static IEnumerable<string> GetHardwareHandOffFiles(ZipArchiveEntry entry)
        {
            // A missing sysdef.xml yields no hand-off files, so the table stays empty.
            if (entry == null)
            {
                Log.Error("Unable to find sysdef.xml in XSA");
                return Enumerable.Empty<string>();
            }
            // A HW_HANDOFF File element without a Name attribute throws NullReferenceException
            // while being enumerated, and the constructor's catch handles it.
            return XElement.Load(entry.Open()).Descendants("File")
                .Where(e => (e.Attribute("Type")?.Value ?? string.Empty) == "HW_HANDOFF")
                .Select(e => e.Attribute("Name").Value);
        }

        private static IEnumerable<(string, Module)> ProcessHardwareHandOff(ZipArchiveEntry? entry)
        {
            // A hand-off name with no matching entry in the archive yields no modules.
            if(entry != null)
            {
                using var reader = XmlReader.Create(entry.Open());
                reader.MoveToContent();
                while (reader.ReadToFollowing("MODULE"))
                {
                    IDictionary<string, string> moduleAttributes = GetAttributeValues(reader);
                    // A module is kept only if it is a peripheral, has a non-empty VLNV, and
                    // passes ProcessModule, which reads only that MODULE's subtree.
                    if (moduleAttributes.TryGetValue("IPTYPE", out var iptype) && (iptype == "PERIPHERAL") && // "BUS_INTERFACE" also exists
                        moduleAttributes.TryGetValue("VLNV", out var vlnv) &&
                        !string.IsNullOrEmpty(vlnv) &&
                        ProcessModule(reader.ReadSubtree(), moduleAttributes, out Module? module))
                    {
                        yield return (vlnv, module!);
                    }
                }
            }
        }

        private static IDictionary<string, string> GetAttributeValues(XmlReader reader)
        {
            var result = new Dictionary<string, string>();
            // Collects every attribute of the current element, and MoveToElement then puts the
            // reader back on the element so ReadSubtree starts at the MODULE.
            for (var i = 0; i < reader.AttributeCount; ++i)
            {
                reader.MoveToAttribute(i);
                result.Add(reader.Name, reader.Value);
            }
            reader.MoveToElement();
            return result;
        }

        private static bool ProcessModule(XmlReader reader, IDictionary<string, string> moduleAttributes, out Module? result)
        {
            result = null;
            if (reader.ReadToDescendant("PARAMETERS"))
            {
                var parameters = new Dictionary<string, string>();
                // Because the reader is a subtree reader, ReadToFollowing stays inside this MODULE
                // and cannot pick up parameters of later modules.
                while (reader.ReadToFollowing("PARAMETER"))
                {
                    var name = reader.GetAttribute("NAME");
                    var value = reader.GetAttribute("VALUE");
                    if (!string.IsNullOrEmpty(name))
                    {
                        // Only C_ parameters and Component_Name are kept, and a repeated name
                        // overwrites the earlier value.
                        if (name.StartsWith("C_") || name.Equals("Component_Name"))
                        {
                            parameters[name] = value ?? string.Empty;
                        }
                    }
                }
                if (parameters.TryGetValue("C_BASEADDR", out var baseAddrString))
                {
                    // When Component_Name is present it becomes Name, and it is removed so the
                    // two-character key strip below does not apply to it.
                    if (parameters.TryGetValue("Component_Name", out var explicitName))
                    {
                        parameters.Remove("Component_Name"); // includes name in instantiating vlnv
                    }
                    // The base address drops its first two characters, the 0x, before hex parsing.
                    // A missing FULLNAME or COREREVISION attribute throws KeyNotFoundException,
                    // which ends the load through the constructor's catch.
                    result = new Module()
                    {
                        BaseAddress = (uint)ulong.Parse(baseAddrString.Substring(2), NumberStyles.HexNumber), // convert base address from hex
                        FullName = moduleAttributes["FULLNAME"],
                        Name = explicitName ?? moduleAttributes["FULLNAME"],
                        Parameters = new SortedDictionary<string, string>(parameters.ToDictionary(kp => kp.Key.Substring(2), kp => kp.Value))
                        {
                            { "COREREVISION", moduleAttributes["COREREVISION"] }
                        }
                    };
                    return true;
                }
            }
            // Closing a subtree reader moves the parent reader to the end of this MODULE, so the
            // next ReadToFollowing continues after it.
            reader.Close(); // We aren't going to process all GENERICS more so we must close/reset reader.
            return false;
        }
    }
}
