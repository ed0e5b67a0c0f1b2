/*
 * Event arguments carrying why a name failed validation, set in the constructor and not changeable
 * from outside.
 */
using FENVAVEL.Desktop.Contracts.Data;
using System;

namespace FENVAVEL.Desktop.Modules.Properties.Models
{
    public class InvalidNameValueArgs : EventArgs
    {
        public InvalidNameValueArgs (NameValidationEnum invalidReason)
        {
            InvalidReason = invalidReason;
        }

        public NameValidationEnum InvalidReason { get; private set; }
    }
}
