/*
 * Stores EDIDs as separate files in one folder and keeps a separate XML map file, loading, saving
 * and deleting both. EDID listing, existence checks and deletes go through the wrapped file I/O,
 * while saving an EDID calls EdidData.Save and the map is read and written through XmlSerializer.
 * Loading the map passes the serializer an upgrade callback that rewrites older map XML into newer
 * layouts. Failures are mostly logged and absorbed, so callers get skipped EDIDs, an empty map or
 * false rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FENVAVEL.Data;
using FENVAVEL.Edid;
using FENVAVEL.Logging;
using FENVAVEL.Serialization;
using FENVAVEL.Sys;
using FENVAVEL.Sys.FileIo;
using File = FENVAVEL.Sys.File;

namespace Calrevel.Edids
{
    public class EdidStorage
    {

        #region Member variables

        private static readonly TraceQueue Log = new TraceQueue(typeof(EdidStorage));

        /// <summary>
        /// Folder listing, existence checks and deletes go through this wrapper; saving EDIDs and
        /// reading or writing the map do not.
        /// </summary>
        private readonly IFileIo _fileIo;

        private readonly Folder _edidFolder;
        /// <summary>
        /// GetEdids compares listed paths to this with exact string equality, so it must be spelled
        /// the same way the folder listing spells paths for the map file to be skipped.
        /// </summary>
        private readonly string _edidMapFullPath;

        #endregion

        #region Constructors

        public EdidStorage(string edidFolder, string edidMapFullPath)
        {
            _edidFolder = new Folder(edidFolder);
            _edidMapFullPath = edidMapFullPath;
            _fileIo = new LoggingFileIo(new SystemFileIo());
        }

        #endregion

        #region Methods

        #region Edid file methods

        /// <summary>
        /// Lazy query: the folder is listed and every file reloaded each time the result is
        /// enumerated. The map path is excluded, failed loads come back null from LoadEdid, and
        /// both those and EDIDs whose data is not valid are dropped.
        /// </summary>
        public IEnumerable<EdidData> GetEdids()
        {
            return _fileIo.GetAllFilesInFolder(_edidFolder)
                .Where(fullPath => (string) fullPath != _edidMapFullPath)
                .Select(LoadEdid)
                .Where(edidData => edidData != null && edidData.IsValidEdidData);
        }

        /// <summary>
        /// Checks for a file named edidName directly in the EDID folder, the same folder-plus-name
        /// location StoreEdid writes and DeleteEdid removes.
        /// </summary>
        public bool DoesEdidFileExist(string edidName)
        {
            return _fileIo.DoesFileExist(new FullFile(_edidFolder, new File(edidName)));
        }

        /// <summary>
        /// The EDID's Name is used as its file name inside the folder. Any exception is logged and
        /// swallowed, so unlike StoreEdidMap the caller gets no sign of failure.
        /// </summary>
        public void StoreEdid(EdidData edidData)
        {
            try
            {
                Log.Debug("Saving " + edidData.Name);
                edidData.Save(Path.Combine((string) _edidFolder,edidData.Name));
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to save EdidData to {0}", edidData.Name);
            }
        }

        public void DeleteEdid(string name)
        {
            _fileIo.Delete(new FullFile(_edidFolder, new File(name)));
        }

        /// <summary>
        /// The listing is snapshotted with ToList before deleting, so deletes do not overlap the
        /// enumeration. Unlike GetEdids it does not exclude the map path, so a map file kept in
        /// this folder is deleted too.
        /// </summary>
        public void DeleteAllEdids()
        {
            var files = _fileIo.GetAllFilesInFolder(_edidFolder).ToList();
            foreach (var file in files)
                _fileIo.Delete(file);
        }
        #endregion

        #region Edid xml Map file methods

        /// <summary>
        /// Overwrites the map file; returns true on success, or logs and returns false on any
        /// exception.
        /// </summary>
        public bool StoreEdidMap(EdidXmlMap edidMap)
        {
            try
            {
                XmlSerializer.Serialize(_edidMapFullPath, edidMap);
                return true;
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to save edid-input map.");
            }

            return false;
        }

        /// <summary>
        /// Never returns null: a missing file, a file that deserializes to null, or any exception
        /// all yield a new empty EdidXmlMap. Nothing is written here, so an empty map reaches disk
        /// only if a caller later stores it.
        /// </summary>
        public EdidXmlMap LoadEdidMap()
        {
            try
            {
                // Fully qualified because File is aliased to FENVAVEL.Sys.File in this file.
                if (System.IO.File.Exists(_edidMapFullPath))
                {
                    var edidMap = XmlSerializer.Deserialize<EdidXmlMap>(_edidMapFullPath, false, HandleFileUpgrade);
                    if (edidMap != null)
                    {
                        return edidMap;
                    }
                    Log.Debug("EDID map deserialized to a null object.  The file format is likely invalid.");
                }
                else
                {
                    Log.Debug("EDID map file not found. Creating empty one.");
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to load EDID map.");
            }

            return new EdidXmlMap();
        }

        /// <summary>
        /// Name comes from the file part of the path, matching the names StoreEdid and DeleteEdid
        /// join to the folder. Returning null on failure lets GetEdids filter the file out.
        /// </summary>
        private EdidData LoadEdid(FullFile file)
        {
            try
            {
                return new EdidData((string) file) {Name = file.File};
            }
            catch (Exception e)
            {
                Log.Error(e, "Failed to load EdidData from {0}", file);
            }

            return null;
        }

        #endregion

        #region File upgrade methods

        /// <summary>
        /// The first block turns a version 0 map, keyed by a frame/port pair plus connector, into a
        /// layout keyed by a single InputID and assigns it to UpgradedData. The second block lowers
        /// version 1 InputIDs by one, editing the elements of CurrentData in place.
        /// </summary>
        private void HandleFileUpgrade(XmlSerializer sender, UpgradeEventArgs args)
        {
            if (args.FromVersion <= 0 && args.ToVersion >= 1)
            {
                // Parses the old XML into anonymous rows. A missing FrameId counts as 0 and
                // Connector is parsed by name into ConnectorType; any other required element being
                // absent makes parsing throw. These Select queries are lazy and run again on each
                // enumeration.
                var version0Model =
                    new
                    {
                        EdidToInput = args.CurrentData.Element("EdidToInput")
                            .Elements("Item")
                            .Select(item =>
                                new
                                {
                                    FrameId =
                                        int.Parse(item.Element("Key").Element("Port").Element("FrameId")?.Value ?? "0"),
                                    Port = int.Parse(item.Element("Key").Element("Port").Element("Port").Value),
                                    Connector = Enum.Parse(typeof(ConnectorType), item.Element("Key").Element("Connector").Value),
                                    Value = item.Element("Value").Value,
                                }),
                        InputToFrameRate = args.CurrentData.Element("InputToFrameRate")
                            .Elements("Item")
                            .Select(item =>
                                new
                                {
                                    FrameId =
                                        int.Parse(item.Element("Key")
                                            .Element("Port")
                                            .Element("FrameId")?.Value ?? "0"),
                                    Port = int.Parse(item.Element("Key").Element("Port").Element("Port").Value),
                                    Connector = Enum.Parse(typeof(ConnectorType), item.Element("Key").Element("Connector").Value),
                                    Value = item.Element("Value").Value,
                                }),
                        EdidToFrameRate = args.CurrentData.Element("EdidToFrameRate")
                            .Elements("Item")
                            .Select(item =>
                                new
                                {
                                    Key = item.Element("Key").Value,
                                    Value = int.Parse(item.Element("Value").Value),
                                }),
                    };

                // Maps a frame/port pair to a flat index. Frame 0 keeps its port number. Otherwise
                // InputToFrameRate rows are sorted by FrameId then Port and the rows before the
                // match are counted: with rows (1,0), (1,1), (2,0), the pair (2,0) gets 2. A pair
                // with no matching row gets the total row count.
                Func<int, int, int> xmlIndexOf =
                    (frameID, portID) =>
                        frameID == 0
                            ? portID
                            :
                              version0Model.InputToFrameRate.OrderBy(item => item.FrameId).ThenBy(item => item.Port).TakeWhile(item => item.FrameId != frameID || item.Port != portID).Count();

                // Same connector and value as before, with the frame/port key replaced by the
                // computed InputID.
                var edidToInput = new XElement("EdidToInput");
                foreach (var item in version0Model.EdidToInput)
                {
                    edidToInput.Add(
                        new XElement("Item",
                            new XElement("Key",
                                new XElement("InputID", xmlIndexOf(item.FrameId, item.Port)),
                                new XElement("Connector", item.Connector)),
                            new XElement("Value", item.Value)));
                }

                var inputToFrameRate = new XElement("InputToFrameRate");
                foreach (var item in version0Model.InputToFrameRate)
                {
                    inputToFrameRate.Add(
                        new XElement("Item", 
                            new XElement("Key",
                                new XElement("InputID", xmlIndexOf(item.FrameId, item.Port)),
                                new XElement("Connector", item.Connector)),
                            new XElement("Value", item.Value)));
                }

                // EdidToFrameRate keys are not port-based, so its items are copied over unchanged.
                var edidToFrameRate = new XElement("EdidToFrameRate");
                foreach (var item in version0Model.EdidToFrameRate)
                {
                    edidToFrameRate.Add(
                        new XElement("Item", 
                            new XElement("Key", item.Key),
                            new XElement("Value",
                                item.Value)));
                }

                // The upgraded root holds the three rebuilt collections under the map type's
                // element name.
                args.UpgradedData = new XElement("EdidXmlMap",
                    edidToInput,
                    inputToFrameRate,
                    edidToFrameRate);
            }

            // Runs only when starting from version 1, so a map converted from version 0 above is
            // not lowered in this call. Each InputID drops by one, e.g. 3 becomes 2.
            if (args.FromVersion == 1 && args.ToVersion >= 2)
            {
                // ToList collects the elements before their values are rewritten in place.
                var edidInputIdElement = args.CurrentData.Element("EdidToInput").Elements("Item").Select(item => item.Element("Key").Element("InputID")).ToList();
                foreach (var element in edidInputIdElement)
                {
                    // convert to 0-based indexing
                    var inputValue = int.Parse(element.Value);
                    element.Value = $"{(inputValue-1)}";
                }

                var inputToFrameRateIdElement = args.CurrentData.Element("InputToFrameRate").Elements("Item").Select(item => item.Element("Key").Element("InputID")).ToList();
                foreach (var element in inputToFrameRateIdElement)
                {
                    // convert to 0-based indexing
                    var inputValue = int.Parse(element.Value);
                    element.Value = $"{(inputValue-1)}";
                }

            }
        }
        #endregion
        #endregion
    }
}
