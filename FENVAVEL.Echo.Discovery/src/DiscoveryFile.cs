/*
 * Loads and saves lists of Discovery as XML, one Node element per node, each holding Entry
 * elements. On load, a node with entries converts directly, while a node with none is expanded to
 * the default entries for its model and version. Saving takes model, version and entries from each
 * Discovery.
 */
using FENVAVEL.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace FENVAVEL.Echo.Discovery
{
    [Serializable]
    [XmlRoot("DiscoveryFile")]
    public class DiscoveryFile
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(DiscoveryFile));

        public static IReadOnlyList<Discovery> Load(string fileName)
        {
            // Opens an existing file only; DTD processing is prohibited and no XmlResolver is set,
            // so no external references are fetched.
            using (var stream = new FileStream(fileName, FileMode.Open))
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                if (Serializer.Deserialize(reader) is DiscoveryFile xml)
                {
                    var result = new List<Discovery>(xml.Nodes.Count);
                    foreach (var xmlDiscovery in xml.Nodes)
                    {
                        //special thing. If no entries were supplied, it just means we want all the defaults. This is the convenient and intuitive work-around.
                        if (xmlDiscovery.Entries.Count == 0) {
                            // A node with neither model nor entries, and whose id is not a defined
                            // model, is dropped without error.
                            if (xmlDiscovery.Model == 0)
                            {
                                //if no model was supplied, we can assume they only supplied an id.
                                if (Enum.IsDefined(typeof(HardwareModel), xmlDiscovery.Id)){
                                    // The node's Version serves both as the node version and as
                                    // the default version of every entry.
                                    result.Add(new Discovery((HardwareModel)xmlDiscovery.Id, xmlDiscovery.Version, xmlDiscovery.Version));
                                }
                            }
                            else
                            {
                                result.Add(new Discovery(xmlDiscovery.Model, xmlDiscovery.Version, xmlDiscovery.Version));
                            }
                         }
                        else
                        {
                            result.Add(xmlDiscovery.AsDiscovery());
                        }

                    }
                    return result;
                }
            }
            // Returned when the XML root does not deserialize to a DiscoveryFile.
            return Array.Empty<Discovery>();
        }

        public DiscoveryFile()
        {
            Nodes = new List<NodeDiscovery>();
        }

        /// <summary>
        /// In the saved nodes Id stays 0 and Name stays null; Entries gets a fresh list copied from
        /// each Discovery.
        /// </summary>
        public DiscoveryFile(IReadOnlyList<Discovery> values)
        {
            Nodes = values.Select(d =>
                new NodeDiscovery
                {
                    Model = d.Model,
                    Version = d.Version,
                    Entries = d.ToList(),
                }
                ).ToList();
        }

        [XmlElement("Node", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public List<NodeDiscovery> Nodes { get; set; } = new List<NodeDiscovery>();

        /// <summary>
        /// StreamWriter creates the file or overwrites an existing one.
        /// </summary>
        public void SaveAs(string fileName)
        {
            using (var writer = new StreamWriter(fileName))
            {
                Serializer.Serialize(writer, this);
                writer.Flush();
                writer.Close();
            }

        }

        [Serializable]
        public class NodeDiscovery
        {
            /// <summary>
            /// Used only when model is absent or 0; 0 is its default.
            /// </summary>
            [XmlAttribute("id")]
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            [DefaultValue(0)]
            public ushort Id { get; set; }
            [XmlAttribute("model")]
            public HardwareModel Model { get; set; }
            [XmlAttribute("version")]
            public ushort Version { get; set; }
            [XmlAttribute("name")]
            public string Name { get; set; }
            /// <summary>
            /// Model 0 falls back to Id through the ushort constructor, which turns an undefined id
            /// into HardwareModel.Unknown; in both branches the entries are copied into a new
            /// array.
            /// </summary>
            public Discovery AsDiscovery()
            {
                return Model == 0
                    ? new Discovery(Id, Version, Entries.Select(e => new DiscoveryEntry(e.Type, e.Version)).ToArray())
                    : new Discovery(Model, Version, Entries.Select(e => new DiscoveryEntry(e.Type, e.Version)).ToArray())
                    ;
            }

            [XmlElement("Entry", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
            public List<DiscoveryEntry> Entries { get; set; } = new List<DiscoveryEntry>();
        }
    }
}
