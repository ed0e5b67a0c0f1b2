/*
 * Implements hardware-locked licensing. A license options object is bound to a machine's MAC
 * address, C: volume serial and processor ID, saved as XML and signed by a caller-supplied
 * handler. The XML and its signature are zipped into a .lic package whose name carries the target
 * server's IP. On the target, ProcessLicenseFile extracts any packages in the license folder and
 * checks the XML bytes against the embedded DSA public key. It then deserializes the XML into the
 * same object and compares the stored hardware values and expiry with the live machine, read
 * through WMI and the network interfaces. Any failure ends in the derived class's
 * disableAllLicenseOptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using System.Net;
using System.Management;
using System.Text;
using FENVAVEL.Sys.Network;
using System.Threading;
using System.Linq;
using Calrevel.SystemManager;

namespace Calrevel.Licensing
{
    /// <summary>
    /// Holds a customer's contact details for a license request, compared field by field in Equals
    /// and copied by CopyFrom.
    /// </summary>
    [Serializable]
    public class LicenseCustomerInformation
    {
        private string companyName;
        private string firstName;
        private string lastName;
        private string telephone;
        private string email;
        private string notes;

        public LicenseCustomerInformation()
        {
        }
        /// <summary>
        /// Copy constructor: a null argument leaves every field null, because CopyFrom returns
        /// early instead of clearing.
        /// </summary>
        public LicenseCustomerInformation(LicenseCustomerInformation copyFrom)
        {
            CopyFrom(copyFrom);
        }

        #region Properties
        public string CompanyName { get { return companyName; } set { companyName = value; } }
        public string FirstName { get { return firstName; } set { firstName = value; } }
        public string LastName { get { return lastName; } set { lastName = value; } }
        public string Telephone { get { return telephone; } set { telephone = value; } }
        public string Email { get { return email; } set { email = value; } }
        public string Notes { get { return notes; } set { notes = value; } }
        #endregion

        /// <summary>
        /// Copies all six string references; a null source is a no-op, so existing values stay as
        /// they were.
        /// </summary>
        public void CopyFrom(LicenseCustomerInformation source)
        {
            if (source == null)
                return;
            email = source.email;
            companyName = source.companyName;
            firstName = source.firstName;
            lastName = source.lastName;
            notes = source.notes;
            telephone = source.telephone;
        }
        /// <summary>
        /// Equality uses string == on all six fields, which is ordinal and case-sensitive; two null
        /// fields count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            LicenseCustomerInformation info = obj as LicenseCustomerInformation;
            if (info == null)
                return false;
            if (info.email != email)
                return false;
            if (info.companyName != companyName)
                return false;
            if (info.firstName != firstName)
                return false;
            if (info.lastName != lastName)
                return false;
            if (info.notes != notes)
                return false;
            if (info.telephone != telephone)
                return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Base class for custom license classes
    /// </summary>
    /// <remarks>
    /// ** To create new license enabled applications, derive a new class
    /// from this class, add the required propeties and methods.
    /// </remarks>
    [Serializable]
    public abstract class LicensedOptions : ICloneable
    {
        /// <summary>
        /// RSA public key in XML form, exposed through FilePublicKey; signature checks in
        /// loadLicenseFile use signaturePublicKey instead.
        /// </summary>
        private static string filePublicKey =
            "<RSAKeyValue><Modulus>spLrETTMLZn2CPSYdr85Kc4t2deGeRXcUzl8+V6f9Ht2m2d5fGjRzopExIaZK1gjGMZnH/6sAc6fTkovUVT+aRQE4fTfYxPnfSNEalyv/bF2clLYCHR95Bn1jOAvGU7c8fEgMgdWZR5spTSo5S34Fe2FdT4K7diHAIYPHwt5btk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        /// <summary>
        /// DSA public key in XML form that loadLicenseFile loads to verify the .hsh file; every
        /// license must be signed by the matching private key, so replacing this key invalidates
        /// all existing licenses.
        /// </summary>
        private static string signaturePublicKey =
            "<DSAKeyValue><P>gzJBZbuX7s7UfiC13aXNhxRM10oaI+BsP/X7Jv2ccL+asFPvxQEBTsoy+HyIbALCut9KwDB1YmeV9oOOPgp5+gMxvezlVge8zzgIoNESochCeCzdjfiEIkK44P36rojjGqsFFPAjuk7pFHeeyxTftQbvHyd9aReW5wOh4uJG9ns=</P><Q>kEJBOt/8k6sEKiiiVfwhtWtfqbE=</Q><G>KA8Rf6mxyLE4Oc5Jzp6E+gWvlu+2tIV5BaSZiKJkuTlkHdxKEfULnA590V/eGiPGqv3zMM1JUQ0WoTHWDU/SZFLb4atelxfx+oQZFHsJg0SrgM+JbuL114Vrvd2DwfZg+9+F1zW8EhEqPdqGcr+r2rp400V1uk2KcJ3Hq0Ciaxc=</G><Y>IanSpRV5Lx4Fl7nhLaY6zjAVFkCx6AXD4XzsweNlF6P3zhgoPzAw/bnXYVwhcxjvoUDqO+wOHZqyrhZ4CGqHaVM0LfWg+IaFd2XHvlavJPeyKU4Thwd+7AyUmwfyQplQqcwSciSsWUCMc6bFJ8OZkyYkrrB1ntnzuf8mhpCBDV8=</Y><J>6NHHGCuxvo2Xi70/W055SzZ1ECJRMjjQEIUCreg5agKmWu//rZ7+qwxoHbkGy3Ix00n4n2faoq/Uqk+on2K5WkgzgxurzQbgdSaAhIXRNEUDuS6f5PspCwVyMHWvN//NKDy9MPdl6Wc0P4Ka</J><Seed>0Q2mHPCgd5UdjWU91UEOEXFMzlM=</Seed><PgenCounter>Ig==</PgenCounter></DSAKeyValue>";

        /// <summary>
        /// Hardware binding values: filled by Load from the signed XML or by
        /// SetFromHardwareSignature, and compared against the live machine after loading.
        /// </summary>
        private string macAddress;
        private string hardDriveSerial;
        private string processorSerial;
        /// <summary>
        /// Left at DateTime.MinValue unless set, which makes LicenseIsExpired true, so a license
        /// with no expiration is treated as expired.
        /// </summary>
        private DateTime expirationDate;
        /// <summary>
        /// Taken from the local clock when the object is constructed; it takes part in Equals and
        /// CopyFrom.
        /// </summary>
        private DateTime creationDate = DateTime.Now;

        /// <summary>
        /// Static folder and file names shared by every derived license class: packages are looked
        /// for here and extracted here, and loadLicenseFile reads the .xml and .hsh pair from here.
        /// </summary>
        private static string licensePath = Constants.ConfigRoot;
        private static string licensePackageExtension = ".lic";
        private static string licenseFile = "LicenseOptions.xml";
        private static string licenseSignature = "LicenseOptions.hsh";

        /// <summary>
        /// Clone builds copies through the runtime type's public parameterless constructor, so
        /// derived classes must keep one.
        /// </summary>
        public LicensedOptions()
        {
        }

        #region Public Methods
        /// <summary>
        /// Processes license files in the license folder.
        /// The process works as follows:
        /// 1) for each license package (.lic extension) in the folder, upack the 
        /// license file and license signature files (with the extensions .xml and .hsh)
        /// 2) validate license using MAC address, processor and hard disk serials
        /// 3) if license is validated, load option values else disable all license options
        /// When virtual options are requested, all license options are enabled instead.
        /// </summary>
        public bool ProcessLicenseFile(bool loadVirtualOptions)
        {
            // Virtual mode skips the disk, signature and hardware checks entirely, enables every
            // option and reports success.
            if (loadVirtualOptions)
            {
                enableAllLicenseOptions();
                return true;
            }
            // extract any license packages in the license folder
            string[] packages = Directory.GetFiles(licensePath, "*" + licensePackageExtension);
            // Every package is extracted before loading, so a newly delivered package overwrites
            // the current xml/hsh pair; a package that fails to unpack is only logged, and loading
            // continues with whatever files are present.
            foreach (string package in packages)
                unpackLicenseFile(package);
            // The overall result is decided only by loadLicenseFile; the unpack results are not
            // used here.
            return loadLicenseFile();
        }
        /// <summary>
        /// Upacks an archive containing a license file and its signature to the license folder
        /// then renames the source file with the extension .old
        /// </summary>
        /// <param name="fileName">The path of the zip file to unpack</param>
        private bool unpackLicenseFile(string fileName)
        {
            if (!File.Exists(fileName))
            {
                TraceQueue.Warn(this, "Unable to unpack license package, because specified package file does not exist");
                return false;
            }
            try
            {
                // The package is opened with FileMode.Open and the default read/write access, then
                // read as a zip archive.
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(fs, System.IO.Compression.ZipArchiveMode.Read))
                    {
                        // An empty licensePath falls back to the current directory. The trailing
                        // separator keeps the prefix check from matching a sibling folder: base
                        // "C:\cfg" would otherwise also accept "C:\cfg2\x.xml".
                        string baseFolder = Path.GetFullPath(string.IsNullOrEmpty(licensePath) ? Directory.GetCurrentDirectory() : licensePath);
                        if (!baseFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            baseFolder += Path.DirectorySeparatorChar;
                        foreach (var entry in archive.Entries)
                        {
                            // Each entry path is resolved to an absolute path. For example, entry
                            // "..\x.xml" under base "C:\cfg\" resolves to "C:\x.xml", fails the
                            // StartsWith test, and is skipped with a warning.
                            var newFile = Path.GetFullPath(Path.Combine(baseFolder, entry.FullName));
                            if (!newFile.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                            {
                                TraceQueue.Warn(this, "Skipping license package entry outside the license folder: " + entry.FullName);
                                continue;
                            }
                            // Overwrite is enabled so a new package replaces the xml and hsh files
                            // from an earlier one.
                            entry.ExtractToFile(newFile, true);
                        }
                    }
                }
                // The package is renamed to .old so the next ProcessLicenseFile call does not
                // extract it again; for example, License_10_1_2_3.lic becomes
                // License_10_1_2_3.old. An existing .old file is deleted first because File.Move
                // throws when the target exists.
                string oldFile = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".old");
                if (File.Exists(oldFile))
                    File.Delete(oldFile);
                File.Move(fileName, oldFile);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, such as a corrupt zip or a locked file, is logged and returns
                // false. If it happens before the move, the package keeps its .lic name and is
                // tried again next time.
                TraceQueue.Error(this, ex, "Exception unpacking license file: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// The checks run in this order: both files exist, the signature over the raw bytes,
        /// deserialization into this instance, hardware match, then expiry. The finally block
        /// disables options on every path that did not reach the success flag, so after a hardware
        /// or expiry failure disableAllLicenseOptions runs twice.
        /// </summary>
        private bool loadLicenseFile()
        {
            string licenseFileFilePath = Path.Combine(licensePath, licenseFile);
            string signatureFilePath = Path.Combine(licensePath, licenseSignature);
            bool bLicenseLoaded = false;
            try
            {
                if (!File.Exists(licenseFileFilePath))
                {
                    TraceQueue.Warn(this, "License file not found");
                    return false;
                }
                if (!File.Exists(signatureFilePath))
                {
                    TraceQueue.Warn(this, "License signature not found");
                    return false;

                }
                // The signature covers the exact file bytes, so any change to whitespace, encoding
                // or line endings in the XML makes verification fail.
                byte[] licenseFileData = File.ReadAllBytes(licenseFileFilePath);
                byte[] signatureData = File.ReadAllBytes(signatureFilePath);
                // DSACryptoServiceProvider.VerifyData hashes the data with SHA-1, so the signing
                // handler must produce a DSA signature over SHA-1 of the same bytes.
                DSACryptoServiceProvider verificationProvider = new DSACryptoServiceProvider();
                verificationProvider.FromXmlString(signaturePublicKey);
                if (!verificationProvider.VerifyData(licenseFileData, signatureData))
                {
                    TraceQueue.Warn(this, "Failed to validate license file.");
                    return false;
                }
                // Load deserializes over this same instance, replacing the hardware fields, the
                // dates and any derived option values before they are checked below.
                if (!Load(licenseFileFilePath))
                {
                    TraceQueue.Error(this, "Failed to load license file after validation.");
                    return false;
                }
                // The stored MAC only has to match one of the machine's current qualifying
                // adapters, using exact, case-sensitive List.Contains. The volume serial and
                // processor ID are compared case-insensitively. If getMacAddresses returns null,
                // Contains throws, and the catch turns that into a failed load.
                if (!getMacAddresses().Contains(this.macAddress) ||
                    string.Compare(this.hardDriveSerial, getHardDriveSerial(), true) != 0 ||
                    string.Compare(this.processorSerial, getProcessorID(), true) != 0)
                {
                    TraceQueue.Warn(this, "License file hardware values do not match the current hardware environment.  License is invalid.");
                    disableAllLicenseOptions();
                    return false;
                }
                // Expiry is judged against local DateTime.Now through LicenseIsExpired.
                if (LicenseIsExpired)
                {
                    TraceQueue.Warn(this, "License file has expired, all licensed options will be disabled.");
                    disableAllLicenseOptions();
                    return false;
                }
                // This flag is set only here, so the finally block leaves the loaded options in
                // place only on full success.
                bLicenseLoaded = true;
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception loading license file: " + ex.Message);
                bLicenseLoaded = false;
                return false;
            }
            finally
            {
                // failing license file --> no licensed options
                if (!bLicenseLoaded)
                    disableAllLicenseOptions();
            }
        }
        /// <summary>
        /// Binds this license to the machine it runs on by reading the current hardware values.
        /// </summary>
        public void SetFromHardwareSignature()
        {
            SetFromHardwareSignature(GenerateHardwareSignature(null));
        }
        /// <summary>
        /// Only the first MAC address, MACAddress, is stored; a null signature throws
        /// NullReferenceException.
        /// </summary>
        public void SetFromHardwareSignature(LicenseHardwareInformation hardwareSignature)
        {
            this.hardDriveSerial = hardwareSignature.HardDriveSerial;
            this.macAddress = hardwareSignature.MACAddress;
            this.processorSerial = hardwareSignature.ProcessorSerial;
        }
        /// <summary>
        /// Collects every qualifying MAC, the C: volume serial, the first local IP and the
        /// processor ID. A value whose query fails comes back null, and the MAC list can be null.
        /// The sys argument is not read.
        /// </summary>
        public static LicenseHardwareInformation GenerateHardwareSignature(SystemMgr sys = null)
        {
            LicenseHardwareInformation hardwareInfo = new LicenseHardwareInformation();
            hardwareInfo.MACAddresses = getMacAddresses();
            hardwareInfo.HardDriveSerial = getHardDriveSerial();
            hardwareInfo.IPAddress = getIPAddress();
            hardwareInfo.ProcessorSerial = getProcessorID();
            return hardwareInfo;
        }
        protected static string getProcessorID()
        {
            // Only the first processor object WMI returns is used, so on machines with several
            // processors the ID comes from whichever one is listed first.
            return executeWMIQuery("SELECT ProcessorID FROM WIN32_Processor", "ProcessorID");
        }
        protected static string getHardDriveSerial()
        {
            // This is the volume serial of the C: logical disk, which changes when that volume is
            // reformatted.
            return executeWMIQuery("SELECT VolumeSerialNumber FROM WIN32_LogicalDisk WHERE Caption = 'C:'", "VolumeSerialNumber");
        }
        protected static string getIPAddress()
        {
            // The IP address is informational: it goes into the hardware signature, but
            // loadLicenseFile never compares it.
            var ip = NetworkStatusMgr.GetFirstLocalIPAddress(); 
            return ip?.ToString();
        }
        /// <summary>
        /// Returns the first qualifying MAC, or an empty string when the list is empty or null
        /// because of an error.
        /// </summary>
        protected static string getMacAddress()
        {
            List<string> macs = getMacAddresses();
            if (macs == null || macs.Count == 0)
                return string.Empty;
            return macs[0];
        }
        protected static List<string> getMacAddresses()
        {
            // Only Ethernet and wireless adapter types count, so loopback, tunnel and dial-up
            // interfaces never enter the list.
            var types = new List<NetworkInterfaceType>(new NetworkInterfaceType[] {
                NetworkInterfaceType.Ethernet,
                NetworkInterfaceType.FastEthernetFx,
                NetworkInterfaceType.FastEthernetT,
                NetworkInterfaceType.GigabitEthernet,
                NetworkInterfaceType.Wireless80211
            });
            try
            {
                List<string> macs = new List<string>();
                foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // An adapter is skipped when its type is not in the list above, when its
                    // description contains the fixed remote-adapter text, or when it is
                    // receive-only.
                    if (!types.Contains(nic.NetworkInterfaceType) ||
                        nic.Description.Contains("Microsoft Windows Mobile Remote Adapter") ||
                        nic.IsReceiveOnly)
                        continue;
                    // PhysicalAddress.ToString gives uppercase hex with no separators, such as
                    // "001A2B3C4D5E"; stored license MACs must use the same form because the
                    // Contains check is case-sensitive.
                    var address = nic.GetPhysicalAddress();
                    if (address != null)
                        macs.Add(address.ToString());
                }
                // The order follows GetAllNetworkInterfaces, and the list may be empty when no
                // adapter qualifies.
                return macs;
            }
            catch (Exception ex)
            {
                TraceQueue.Info(typeof(LicensedOptions), "Exception getting local addresses: " + ex.Message);
                // Returns null, not an empty list, when interface enumeration throws.
                return null;
            }
        }
        /// <summary>
        /// Reads one property from the first object returned by the query. Convert.ToString(object)
        /// turns a null property value into an empty string, so the result stays null only when no
        /// object was found or an exception was caught.
        /// </summary>
        protected static string executeWMIQuery(string queryText, string propertyToReturn)
        {
            string result = null;
            try
            {
                var obj = executeWMIQuery(queryText);
                if (obj != null)
                    result = Convert.ToString(obj[propertyToReturn]);
                if (result == null)
                    TraceQueue.Warn(typeof(LicensedOptions), "Failed to obtain property '" + propertyToReturn + "' for license check");
            }
            catch
            {
                TraceQueue.Error(typeof(LicensedOptions), "Exception processing license request for property: " + propertyToReturn);
            }
            return result;
        }
        /// <summary>
        /// Runs the query against a default ManagementScope, the local root\cimv2 namespace, and
        /// returns the first non-null object, or null if there is none.
        /// </summary>
        protected static ManagementObject executeWMIQuery(string queryText, bool retryOnError = true)
        {
            try
            {
                ManagementScope scope = new ManagementScope();
                ObjectQuery query = new ObjectQuery(queryText);
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, query);
                ManagementObjectCollection items = searcher.Get();
                foreach (ManagementObject item in items)
                {
                    if (item == null)
                        continue;
                    return item;
                }
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                // On a COMException with retry enabled, it makes up to three more attempts, each
                // after a 10-second sleep, with retry turned off so the recursion is only one
                // level deep. The worst case is about 30 seconds of waiting before null is
                // returned.
                if (retryOnError)
                {
                    for (int retryCount = 0; retryCount < 3; retryCount++)
                    {
                        TraceQueue.Info(typeof(LicensedOptions), "COMException encountered while running WMI Query.  Will wait and retry");
                        Thread.Sleep(TimeSpan.FromSeconds(10));
                        var val = executeWMIQuery(queryText, false);
                        if (val == null)
                        {
                            TraceQueue.Warn(typeof(LicensedOptions), "Failed to obtain requested value after retry attempt " + (retryCount + 1));
                            continue;
                        }
                        TraceQueue.Info(typeof(LicensedOptions), "Successfully obtained value after WMI retry attempt " + (retryCount + 1));
                        return val;
                    }
                }
                else
                {
                    // In a retry attempt, a COMException is logged and returns null, which sends
                    // the outer loop on to its next attempt.
                    TraceQueue.Warn(typeof(LicensedOptions), "COMException encountered while running WMI Query." + ex.Message);
                    return null;
                }
            }
            catch (Exception ex)
            {
                TraceQueue.Warn(typeof(LicensedOptions), "Exception executing WMI Query: " + ex.Message);
            }
            // Reached when the query returns no objects, on a non-COM exception, or after all
            // retries fail.
            return null;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Constructs and saves a license request at the specified location
        /// </summary>
        /// <param name="fileName">The path to which the license should be saved</param>
        public static bool GenerateLicenseRequest(string fileName, LicenseCustomerInformation customerInfo, params LicenseHardwareInformation[] hardware)
        {
            try
            {
                // A missing customer record stops the request; the hardware array may be empty.
                if (customerInfo == null)
                {
                    TraceQueue.Warn(typeof(LicensedOptions), "Failed to generate customer license request becuase customer information is null");
                    return false;
                }
                // An existing file at the target path is deleted before the request is built, so a
                // failure afterwards leaves no file there.
                if (File.Exists(fileName))
                    File.Delete(fileName);
                LicenseRequest request = new LicenseRequest(customerInfo, hardware);
                return request.Save(fileName);
            }
            catch (Exception ex)
            {
                TraceQueue.Error(typeof(LicensedOptions), "Exception generating license request: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Creates a license file, signs and packages it, then returns the file location
        /// </summary>
        /// <param name="serverIP">IP address of the target server</param>
        /// <param name="options">License file to save</param>
        /// <param name="signatureProvider">Object used to generate the signature hash</param>
        /// <returns>Path of the license package (including name)</returns>
        public static string GenerateLicensePackage(string serverIP, LicensedOptions options, GenerateSignatureHandler signatureProvider)
        {
            // The license must already carry a MAC address, volume serial and processor ID, or the
            // target machine could never match it.
            if (!options.IsHardwareSignatureDefined)
                throw new InvalidOperationException("Required hardware signature is not defined in license options object.");

            // GetTempFileName creates three empty files at once; the finally block deletes
            // whichever of them still exist, whether the method succeeds or fails.
            string licenseFilePath = Path.GetTempFileName();
            string signatureFilePath = Path.GetTempFileName();
            string zipDestPath = Path.GetTempFileName();

            try
            {
                // save license file
                if (!options.Save(licenseFilePath))
                {
                    TraceQueue.Error(typeof(LicensedOptions), "Failed to save license file");
                    return null;
                }
                // calculate signature
                byte[] fileData = File.ReadAllBytes(licenseFilePath);
                // The handler receives the exact bytes that were saved, and its output is written
                // unchanged as the signature file that the target verifies with the embedded DSA
                // key.
                byte[] signatureData = signatureProvider(fileData);
                File.WriteAllBytes(signatureFilePath, signatureData);

                // create packages files
                using (FileStream fs = new FileStream(zipDestPath, FileMode.Create))
                {
                    // The entries are named LicenseFile and LicenseSignature, so extraction puts
                    // them at exactly the paths loadLicenseFile reads.
                    using (System.IO.Compression.ZipArchive archive = new System.IO.Compression.ZipArchive(fs, System.IO.Compression.ZipArchiveMode.Update))
                    {
                        archive.CreateEntryFromFile(licenseFilePath, LicenseFile, System.IO.Compression.CompressionLevel.Optimal);
                        archive.CreateEntryFromFile(signatureFilePath, LicenseSignature, System.IO.Compression.CompressionLevel.Optimal);
                    }
                }
                // build full output path (with license package file name)
                string outputPath = GenerateLicensePackageFileName(serverIP);
                outputPath = Path.Combine(Path.GetDirectoryName(zipDestPath), outputPath);
                if (File.Exists(outputPath))
                    File.Delete(outputPath);

                // move zip to final destination
                File.Move(zipDestPath, outputPath);
                return outputPath;
            }
            catch (Exception ex)
            {
                // Errors return null; the finally block still runs and removes the temporary
                // files.
                TraceQueue.Error(typeof(LicensedOptions), "Exception generating license package: " + ex.Message);
                return null;
            }
            finally
            {
                // attempt to delete temp files
                if (File.Exists(licenseFilePath))
                    File.Delete(licenseFilePath);
                if (File.Exists(signatureFilePath))
                    File.Delete(signatureFilePath);
                // After a successful move, nothing is left at zipDestPath, so only the failure
                // paths delete the zip here.
                if (File.Exists(zipDestPath))
                    File.Delete(zipDestPath);
            }
        }
        /// <summary>
        /// Parses server IP from license package file name
        /// </summary>
        /// <param name="licensePackageFile">Full license package file name, including extension, or just the file name.</param>
        public static IPAddress GetTargetServerAddress(string licensePackageFile)
        {
            try
            {
                if (string.IsNullOrEmpty(licensePackageFile))
                    return null;
                // The extension is compared case-insensitively with ".lic"; any other extension
                // returns null.
                if (string.Compare(Path.GetExtension(licensePackageFile), LicensePackageExtension, true) != 0)
                    return null;
                StringBuilder sb = new StringBuilder();
                bool foundUnderscore = false;
                foreach (char c in licensePackageFile)
                {
                    if (c == '_' && foundUnderscore)
                        sb.Append('.');
                    else if (char.IsNumber(c))
                    {
                        sb.Append(c);
                        foundUnderscore = true;
                    }
                }
                IPAddress ip;
                // The placeholder name "License_<Unknown>.lic" contains no digits, so TryParse of
                // the empty string fails and null is returned.
                if (IPAddress.TryParse(sb.ToString(), out ip))
                    return ip;
                return null;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(typeof(LicensedOptions), "Exception parsing license file name: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Constructs a license package file name given an IP address.  The destination 
        /// server should have the same IP address.
        /// </summary>
        /// <param name="serverIP">IP address of destination server</param>
        public static string GenerateLicensePackageFileName(string serverIP)
        {
            IPAddress ip;
            // Dots become underscores so the IP can sit in a file name; a null or unparsable
            // serverIP gives the fixed placeholder name.
            if (IPAddress.TryParse(serverIP, out ip))
                return String.Format("License_{0}.lic", serverIP.Replace('.', '_'));
            return "License_<Unknown>.lic";
        }
        #endregion

        #region Public Properties
        [XmlSerializer(false)]
        public static string FilePublicKey { get { return LicensedOptions.filePublicKey; } }
        [XmlSerializer(false)]
        public static string SignaturePublicKey { get { return LicensedOptions.signaturePublicKey; } }
        public static string LicensePath { get { return LicensedOptions.licensePath; } }
        public static string LicensePackageExtension { get { return LicensedOptions.licensePackageExtension; } }
        public static string LicenseFile { get { return LicensedOptions.licenseFile; } }
        public static string LicenseSignature { get { return LicensedOptions.licenseSignature; } }
        /// <summary>
        /// True only when all three binding values are non-empty; GenerateLicensePackage refuses to
        /// package a license without them.
        /// </summary>
        public bool IsHardwareSignatureDefined
        {
            get
            {
                return !string.IsNullOrEmpty(this.macAddress) &&
                    !string.IsNullOrEmpty(this.hardDriveSerial) &&
                    !string.IsNullOrEmpty(this.processorSerial);
            }
        }
        public string MACAddress { get { return macAddress; } set { macAddress = value; } }
        public string HardDriveSerial { get { return hardDriveSerial; } set { hardDriveSerial = value; } }
        public string ProcessorSerial { get { return processorSerial; } set { processorSerial = value; } }
        public DateTime ExpirationDate { get { return expirationDate; } set { expirationDate = value; } }
        /// <summary>
        /// The comparison is strict, so a license is still valid at exactly its expiration instant;
        /// the default MinValue counts as expired.
        /// </summary>
        public bool LicenseIsExpired { get { return DateTime.Now > expirationDate; } }
        public DateTime CreationDate { get { return creationDate; } set { creationDate = value; } }
        #endregion

        #region XML Serialization
        /// <summary>
        /// Deletes any existing file first, then serializes this instance; if serialization throws,
        /// the old file is already gone and false is returned.
        /// </summary>
        public bool Save(string fileName)
        {
            try
            {
                if (File.Exists(fileName))
                    File.Delete(fileName);
                XmlSerializer.Serialize(fileName, this);
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception saving license file: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Fills this existing instance instead of creating a new one, so values missing from the
        /// file keep what the object already held.
        /// </summary>
        public bool Load(string fileName)
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    TraceQueue.Error(this, "Specified license file does not exist");
                    return false;
                }
                XmlSerializer.Deserialize(fileName, this);
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception saving license file: " + ex.Message);
                return false;
            }
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Copies only the base binding fields and dates; Clone calls this virtual method, so
        /// overrides that add options copy them here as well.
        /// </summary>
        public virtual void CopyFrom(LicensedOptions source)
        {
            if (source == null)
                return;
            this.hardDriveSerial = source.hardDriveSerial;
            this.macAddress = source.macAddress;
            this.processorSerial = source.processorSerial;
            this.expirationDate = source.expirationDate;
            this.creationDate = source.creationDate;
        }
        /// <summary>
        /// Takes only the first MAC address; a null argument throws NullReferenceException.
        /// </summary>
        public virtual void CopyFrom(LicenseHardwareInformation hardware)
        {
            this.hardDriveSerial = hardware.HardDriveSerial;
            this.macAddress = hardware.MACAddress;
            this.processorSerial = hardware.ProcessorSerial;
        }
        /// <summary>
        /// Compares the three binding strings with ordinal == and the two dates exactly; option
        /// values of derived classes are compared only if an override adds them.
        /// </summary>
        public override bool Equals(object obj)
        {
            LicensedOptions options = obj as LicensedOptions;
            if (options == null)
                return false;
            if (options.hardDriveSerial != this.hardDriveSerial)
                return false;
            if (options.macAddress != this.macAddress)
                return false;
            if (options.processorSerial != this.processorSerial)
                return false;
            if (options.expirationDate != this.expirationDate)
                return false;
            if (options.creationDate != this.creationDate)
                return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Creates an instance of the runtime type through its public parameterless constructor and
        /// fills it through the virtual CopyFrom. A derived type without such a constructor gives a
        /// null ctor and a NullReferenceException.
        /// </summary>
        public virtual object Clone()
        {
            var types = new Type[] { };
            var ctor = this.GetType().GetConstructor(types);
            LicensedOptions retVal = (LicensedOptions)ctor.Invoke(null);
            retVal.CopyFrom(this);
            return retVal;
        }
        #endregion

        #region Abstract Methods
        /// <summary>
        /// Called at least once for every failed load, and twice after hardware or expiry failures,
        /// so implementations have to tolerate repeated calls.
        /// </summary>
        protected abstract void disableAllLicenseOptions();
        protected abstract void enableAllLicenseOptions();
        #endregion
    }
    /// <summary>
    /// Describes one board by frame and slot number, board type and serial, and converts it to a
    /// single token inside the hardware signature string.
    /// </summary>
    public class LicenseHardwareBoardInformation
    {
        public int FrameID { get; set; }
        public int SlotID { get; set; }
        public string BoardType { get; set; }
        public string SerialNumber { get; set; }

        public string Serialize()
        {
            // Produces four tilde-separated fields with spaces encoded as %20, so the token holds
            // no spaces within the space-separated hardware string. For example, 1, 4, "IO Card",
            // "A12" gives "1~4~IO%20Card~A12".
            return string.Format("{0}~{1}~{2}~{3}", FrameID, SlotID, BoardType?.Replace(" ","%20"), SerialNumber?.Replace(" ","%20"));
        }
        public bool Deserialize(string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                    return false;
                // Empty fields are dropped, so a null type or serial, written as an empty field,
                // leaves fewer than four parts and the string is rejected.
                string[] parts = data.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 4)
                    return false;
                int nTemp;
                if (int.TryParse(parts[0], out nTemp))
                    FrameID = nTemp;
                else
                    return false;
                if (int.TryParse(parts[1], out nTemp))
                    SlotID = nTemp;
                else
                    return false;
                // Every literal "%20" is turned back into a space, including one that was in the
                // original text.
                BoardType = parts[2]?.Replace("%20", " ");
                SerialNumber = parts[3]?.Replace("%20", " ");
                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception deserializing hardware information: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Returns null on any parse failure, which makes the caller stop reading boards.
        /// </summary>
        public static LicenseHardwareBoardInformation FromString(string data)
        {
            LicenseHardwareBoardInformation board = new LicenseHardwareBoardInformation();
            if (board.Deserialize(data))
                return board;
            return null;
        }

        /// <summary>
        /// Frame and slot must be equal, and type and serial must match with ordinal,
        /// case-sensitive comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            LicenseHardwareBoardInformation info = obj as LicenseHardwareBoardInformation;
            if (info == null)
                return false;
            if (info.FrameID != this.FrameID)
                return false;
            if (info.SlotID != this.SlotID)
                return false;
            if (info.BoardType != this.BoardType)
                return false;
            if (info.SerialNumber != this.SerialNumber)
                return false;
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    /// <summary>
    /// Machine signature that travels inside license requests: every MAC, volume serial, processor
    /// ID, IP and optional boards, with a space-separated text form.
    /// </summary>
    [Serializable]
    public class LicenseHardwareInformation
    {
        private string hardDiskSerial;
        private string processorSerial;
        private string ipAddress;
        private List<string> macAddresses = new List<string>();
        private List<LicenseHardwareBoardInformation> boards = new List<LicenseHardwareBoardInformation>();

        public string Serialize()
        {
            StringBuilder sb = new StringBuilder();
            string sMAC = (macAddresses == null || macAddresses.Count == 0) ? string.Empty : macAddresses[0];
            sb.Append(string.Format("{0} {1} {2} {3} {4}", sMAC, hardDiskSerial, processorSerial, ipAddress, macAddresses.Count-1));
            for (int nIndex = 1; nIndex < macAddresses.Count; nIndex++)
                sb.AppendFormat(" {0}", macAddresses[nIndex]);
            sb.Append(string.Format(" {0}", boards?.Count));
            if (boards != null)
            {
                for (int nIndex = 0; nIndex < boards.Count; nIndex++)
                    sb.Append(" " + boards[nIndex].Serialize());
            }
            return sb.ToString();
        }
        public bool Deserialize(string data)
        {
            try
            {
                if (data == null)
                    return false;
                string[] parts = data.Split(new char[] { ' ' });
                if (parts.Length < 4)
                    return false;
                // The lists are cleared before parsing, so a later int.Parse failure returns false
                // and leaves the object partly updated.
                macAddresses.Clear();
                boards.Clear();
                macAddresses.Add(parts[0]);
                hardDiskSerial = parts[1];
                processorSerial = parts[2];
                ipAddress = parts[3];
                int nIndex = 4;
                // A string with only the first four tokens still loads, with a single MAC address
                // and no boards.
                if (nIndex < parts.Length)
                {
                    int nMacCount = int.Parse(parts[nIndex++]);
                    // A count of -1, written when there are no MACs, skips this loop; a truncated
                    // string stops at its end rather than failing.
                    for (int nMac = 0; nMac < nMacCount; nMac++)
                    {
                        if (nIndex >= parts.Length) break;
                        macAddresses.Add(parts[nIndex++]);
                    }
                }
                if (nIndex < parts.Length)
                {
                    int nBoardCount = int.Parse(parts[nIndex++]);
                    for (int nBoard = 0; nBoard < nBoardCount; nBoard++)
                    {
                        if (nIndex >= parts.Length) break;
                        // Reading stops at the first board token that fails to parse; the boards
                        // read before it are kept.
                        LicenseHardwareBoardInformation board = LicenseHardwareBoardInformation.FromString(parts[nIndex++]);
                        if (board == null)
                            break;
                        boards.Add(board);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                TraceQueue.Error(this, ex, "Exception deserializing hardware information: " + ex.Message);
                return false;
            }
        }

        public LicenseHardwareInformation()
        {
        }
        public LicenseHardwareInformation(LicenseHardwareInformation copyFrom)
        {
            CopyFrom(copyFrom);
        }
        public string IPAddress { get { return ipAddress; } set { ipAddress = value; } }
        public string ProcessorSerial { get { return processorSerial; } set { processorSerial = value; } }
        public string HardDriveSerial { get { return hardDiskSerial; } set { hardDiskSerial = value; } }
        public string MACAddress
        {
            get 
            {
                if (macAddresses == null || macAddresses.Count == 0)
                    return string.Empty;
                return macAddresses[0];
            }
        }
        /// <summary>
        /// Both setters replace null with an empty list, so Serialize and Equals can use the lists
        /// without null checks.
        /// </summary>
        public List<string> MACAddresses { get { return macAddresses; } set { if (value == null) macAddresses = new List<string>(); else macAddresses = value; } }
        public List<LicenseHardwareBoardInformation> Boards { get { return boards; } set { if (value == null) boards = new List<LicenseHardwareBoardInformation>(); else boards = value; } }
        /// <summary>
        /// Copies the scalar fields and builds a new MAC list; the boards list is left as it is,
        /// and a null source throws.
        /// </summary>
        public void CopyFrom(LicenseHardwareInformation source)
        {
            this.hardDiskSerial = source.hardDiskSerial;
            this.ipAddress = source.ipAddress;
            this.processorSerial = source.processorSerial;
            this.macAddresses = new List<string>(source.macAddresses);
        }
        /// <summary>
        /// The IP, processor and disk strings must match exactly, and the MACs must match in order,
        /// case-insensitively. Boards are matched by serial in any order, but their counts must be
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            LicenseHardwareInformation hardwareInfo = obj as LicenseHardwareInformation;
            if (hardwareInfo == null)
                return false;

            if (hardwareInfo.ipAddress != this.ipAddress)
                return false;
            if (hardwareInfo.processorSerial != this.processorSerial)
                return false;
            if (hardwareInfo.hardDiskSerial != this.hardDiskSerial)
                return false;
            if (hardwareInfo.macAddresses.Count != this.macAddresses.Count)
                return false;
            for (int nIndex = 0; nIndex < this.macAddresses.Count; nIndex++)
            {
                string sMac1 = this.macAddresses[nIndex];
                string sMac2 = hardwareInfo.macAddresses[nIndex];
                if (string.Compare(sMac1, sMac2, true) != 0)
                    return false;
            }
            if (hardwareInfo.boards.Count != this.boards.Count)
                return false;
            for (int nIndex = 0; nIndex < this.boards.Count; nIndex++)
            {
                LicenseHardwareBoardInformation myBoard = this.boards[nIndex];
                // The lookup takes the first board with the same serial, so duplicate serials on
                // the other side always resolve to that first board.
                LicenseHardwareBoardInformation otherBoard = hardwareInfo.boards.FirstOrDefault(board => board.SerialNumber == myBoard.SerialNumber);
                if (otherBoard == null || !myBoard.Equals(otherBoard))
                    return false;
            }
            return true;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
