/*
 * Serializable map from integer keys to string values under EdidToInput, saved and loaded by
 * EdidStorage.
 */
using System;
using System.Collections.Generic;
using FENVAVEL.Serialization;

namespace Calrevel.Edids
{
    [Serializable]
    [XmlSerializer]
    public class EdidXmlMap
    {
        public Dictionary<int, string> EdidToInput { get; set; } = new Dictionary<int, string>();
    }
}
