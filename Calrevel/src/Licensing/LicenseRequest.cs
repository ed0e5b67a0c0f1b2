/*
 * Holds one customer record and a list of hardware records, and saves or loads them as a file
 * through FENVAVEL.Serialization.XmlSerializer, passing this instance itself. Save and Load report
 * failure as false and log it rather than throw. The file-name constructor wraps Load and turns
 * its false into an exception.
 */
using System;
using System.Collections.Generic;

namespace Calrevel.Licensing
{
    [Serializable]
    public class LicenseRequest
    {
        #region Constructors

        public LicenseRequest()
        {
        }

        /// <summary>
        /// Load returns false for a missing file or any caught exception, so a constructed instance
        /// is one whose Load returned true.
        /// </summary>
        public LicenseRequest(string fileName)
        {
            if(!Load(fileName))
                throw new InvalidOperationException("Failed to deserialize specified filename");
        }

        /// <summary>
        /// Field initializers run before this body, so the list already exists for Add. A null
        /// array adds nothing, and the customer is stored as given, even null.
        /// </summary>
        internal LicenseRequest(LicenseCustomerInformation customer, params LicenseHardwareInformation[] hardware)
        {
            customerInformation = customer;
            if(hardware != null)
            {
                foreach(LicenseHardwareInformation hw in hardware)
                    hardwareInformation.Add(hw);
            }
        }

        #endregion

        #region Public Properties

        public List<LicenseHardwareInformation> HardwareInformation
        {
            get { return hardwareInformation; }
            // No null check, so callers can leave the list null.
            set { hardwareInformation = value; }
        }

        public LicenseCustomerInformation CustomerInformation
        {
            get { return customerInformation; }
            set { customerInformation = value; }
        }

        #endregion

        #region Public Methods

        public bool Save(string fileName)
        {
            // Any exception, including one from deleting the existing file, is logged and ends in
            // false.
            try
            {
                if(System.IO.File.Exists(fileName))
                    System.IO.File.Delete(fileName);

                FENVAVEL.Serialization.XmlSerializer.Serialize(
                    fileName, this, null);
                return true;
            }
            catch(Exception ex)
            {
                FENVAVEL.Logging.TraceQueue.Error(this, ex, "Exception saving license request: " + ex.Message);
            }

            return false;
        }

        public bool Load(string fileName)
        {
            // A missing file is logged as a warning and returns false before deserializing.
            try
            {
                if(!System.IO.File.Exists(fileName))
                {
                    FENVAVEL.Logging.TraceQueue.Warn(this, "Specified file was not found: " + fileName);
                    return false;
                }

                FENVAVEL.Serialization.XmlSerializer.Deserialize(
                    fileName, this, false, null);
                return true;
            }
            catch(Exception ex)
            {
                FENVAVEL.Logging.TraceQueue.Error(this, ex, "Exception loading license request: " + ex.Message);
            }

            return false;
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Both start non-null on a new instance, until a setter or the internal constructor stores
        /// null.
        /// </summary>
        LicenseCustomerInformation customerInformation = new LicenseCustomerInformation();
        List<LicenseHardwareInformation> hardwareInformation = new List<LicenseHardwareInformation>();

        #endregion
    }
}
