using Makaretu.Dns;
using FENVAVEL.Network.Mdns;
using System;
using System.Linq;
using FENVAVEL.Echo.Common;

namespace FENVAVEL.Echo.Network
{
    public partial class NodeDiscovery
    {
        /// <summary>
        /// Reads what a node advertises: its id is the instance label, host_name, model_id and
        /// fw_version come from the instance's TXT record. False when the id or the TXT record is
        /// missing or the id is not a Guid.
        /// </summary>
        private static bool GetNodeInfo(ServiceInstanceDiscoveryEventArgs e, out Guid nodeId, out string nodeName, out ModelId modelId, out Version version)
        {
            nodeName = null;
            modelId = null;
            version = null;
            var txt = e.Message.Answers.Concat(e.Message.AdditionalRecords).OfType<TXTRecord>().FirstOrDefault(r => r.Name == e.ServiceInstanceName);
            if (!Guid.TryParse(e.ServiceInstanceName.Labels[0], out nodeId) || txt == null)
            {
                return false;
            }

            var properties = txt.Strings.Select(s => s.Split(new[] { '=' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            properties.TryGetValue("host_name", out nodeName);
            modelId = new ModelId(properties.TryGetValue("model_id", out var model) ? model : null);
            version = properties.TryGetValue("fw_version", out var fw) && Version.TryParse(fw, out var v) ? v : null;
            return true;
        }
    }
}
