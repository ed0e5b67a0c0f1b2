/*
 * Serializable holder for HDMI or DisplayPort input diagnostics.
 */
using System;

namespace FENVAVEL.Data
{
    [Serializable]
    public class HardwareInputDiagnosticStatusData
    {
        public HDMIInputDiagnosticStatus HDMI { get; set; }
        public DPInputDiagnosticStatus DP { get; set; }

        public HardwareInputDiagnosticStatusData() { }

        /// <summary>
        /// Each typed constructor sets one property and leaves the other null; the parameterless
        /// one leaves both null, and public setters allow filling them later.
        /// </summary>
        public HardwareInputDiagnosticStatusData(HDMIInputDiagnosticStatus hdmiStatus)
        {
            HDMI = hdmiStatus;
        }

        public HardwareInputDiagnosticStatusData(DPInputDiagnosticStatus dpStatus)
        {
            DP = dpStatus;
        }
    }
}
