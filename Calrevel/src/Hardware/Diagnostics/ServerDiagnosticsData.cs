/*
 * Gathers diagnostic results from every frame on the server into one status view and an XML
 * report. GetCurrentStatus merges each frame's per-test statuses by keeping the highest one for
 * each test type. OverallStatus, TestTypes and GetTestStatus are all built from that merge, so
 * each call recomputes it from the live frame data. ToXml walks the frames, then their modules
 * grouped by slot, then each module's tests and their last results, and ends with one description
 * per test type; ToXmlString and ToXmlFile both go through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using FENVAVEL.Data.Diagnostics;
using FENVAVEL.Logging;
using Calrevel.Common;

namespace Calrevel.Hardware.Diagnostics
{
	/// <summary>
	/// Container for diagnostic data for entire server
	/// </summary>
	[Serializable]
	public class ServerDiagnosticsData
	{
		/// <summary>
		/// Keyed by frame ID, so frames are read and written in ascending ID order;
		/// GetCurrentStatus and the module search treat a null list as having no frames.
		/// </summary>
		public SortedList<Int32, FrameDiagnostics> Frames { get; set; }

		public DiagnosticStatus OverallStatus
		{
			get
			{
				// Starts from NotRun and keeps the greatest status by enum order, so a server with
				// no reported tests reports NotRun.
				DiagnosticStatus result = DiagnosticStatus.NotRun;
				foreach (DiagnosticStatus testStatus in GetCurrentStatus().Values)
				{
					if (testStatus > result)
					{
						result = testStatus;
					}
				}
				return result;
			}
		}

		public List<DiagnosticType> TestTypes
		{
			get
			{
				var status = GetCurrentStatus();
				if (status == null)
				{
					return new List<DiagnosticType>();
				}
				// Keys come from a SortedList, so test types come back in sorted order, in a new
				// list the caller may change.
				return new List<DiagnosticType>(status.Keys);
			}
		}

		public ServerDiagnosticsData()
		{
			Frames = new SortedList<int, FrameDiagnostics>();
		}
		
		/// <summary>
		/// Keeps the caller's list itself rather than a copy, so frames later added to or removed
		/// from that list show up here.
		/// </summary>
		public ServerDiagnosticsData(SortedList<int, FrameDiagnostics> frames)
		{
			Frames = frames;
		}

		/// <summary>
		/// Searches frames in ascending ID order and each frame's modules in list order, skipping
		/// null entries, and returns the first module that defines the test, or null if none does.
		/// </summary>
		protected ModuleDiagnosticData getFirstModuleWithTest(DiagnosticType testType)
		{
			if (Frames != null)
			{
				foreach (FrameDiagnostics frame in Frames.Values)
				{
					foreach (ModuleDiagnosticData module in frame.Modules)
					{
						if (module != null && module.ContainsTest(testType))
						{
							return module;
						}
					}
				}
			}
			return null;
		}

		public DiagnosticStatus GetTestStatus(DiagnosticType testType)
		{
			var status = GetCurrentStatus();
			if (status.ContainsKey(testType))
			{
				return status[testType];
			}

			// A type missing from the merged status, meaning no frame reports it at NotRun or
			// above, gives Unknown.
			return DiagnosticStatus.Unknown;
		}

		public string GetTestDescription(DiagnosticType testType)
		{
			var module = getFirstModuleWithTest(testType);
			// The description comes only from the first matching module, even when later frames
			// also define the test.
			return module == null ? String.Empty : module.GetDescription(testType);
		}
		
		public SortedList<DiagnosticType, DiagnosticStatus> GetCurrentStatus()
		{
			// With NotRun as the filter, every type whose highest status ranks at NotRun or above
			// is kept.
			return GetCurrentStatus(DiagnosticStatus.NotRun);
		}
		
		public SortedList<DiagnosticType, DiagnosticStatus> GetCurrentStatus(DiagnosticStatus minLevelFilter)
		{
			SortedList<DiagnosticType, DiagnosticStatus> result = new SortedList<DiagnosticType, DiagnosticStatus>();
			if (Frames == null)
			{
				return result;
			}
			
			foreach (FrameDiagnostics frame in Frames.Values)
			{
				var frameStatus = frame.GetCurrentStatus();
				foreach (DiagnosticType type in frameStatus.Keys)
				{
					DiagnosticStatus status = frameStatus[type];
					// A type already present is only ever raised, so each entry holds that type's
					// highest status across frames. For example, if frame 1 reports a type below
					// the filter and frame 2 reports it at or above, frame 1 is skipped and frame
					// 2's status is added, so the filter in effect tests each type's maximum.
					if(result.ContainsKey(type))
					{
						DiagnosticStatus oldStatus = result[type];
						if (status > oldStatus)
						{
							result[type] = status;
						}
					}
					else if (status >= minLevelFilter)
					{
						result.Add(type, frameStatus[type]);
					}					
				}
			}
			return result;
		}

		/// <summary>
		/// Return this object serialized as a string
		/// </summary>
		public string ToXmlString()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				if (ToXml(stream))
				{
					// ToArray still returns the written bytes after the writer has closed the stream.
					return Encoding.ASCII.GetString(stream.ToArray());
				}
			}
			// Reached when ToXml fails; the error has already been logged there.
			return String.Empty;
		}
		
		/// <summary>
		/// Save this object to disk as XML
		/// </summary>
		/// <returns>
		/// False if there was an error, true if the file was saved OK
		/// </returns>
		public bool ToXmlFile(string fileName)
		{
			try
			{
				// File.Create overwrites any existing file; errors opening it are logged here,
				// while ToXml logs its own write errors.
				using (FileStream stream = File.Create(fileName))
				{
					return ToXml(stream);
				}
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception creating XML: " + ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Save this object as XML to the given stream
		/// </summary>
		/// <returns>
		/// False if there was an error, true if the file was saved OK
		/// </returns>
		public bool ToXml(Stream stream)
		{
			try
			{
				// Disposing the XmlTextWriter also closes the stream passed in, so callers cannot
				// keep writing to it afterwards.
				using (XmlTextWriter writer = new XmlTextWriter(stream, Encoding.ASCII))
				{
					writer.Formatting = Formatting.Indented;
					writer.WriteStartDocument();
					writer.WriteStartElement("UserDiagnostics");
					// Local time formatted with the current culture, so this text depends on
					// machine settings.
					writer.WriteElementString("GeneratedTime", DateTime.Now.ToString());
					writer.WriteElementString("SoftwareVersion", VersionPathUtility.GetLocalVersionText());
					writer.WriteElementString("Status", OverallStatus.ToString());
					writer.WriteStartElement("Frames");
					foreach (FrameDiagnostics frame in Frames.Values)
					{
						writer.WriteStartElement("Frame");
						writer.WriteAttributeString("FrameID", frame.FrameID.ToString());
						writer.WriteElementString("Status", frame.OverallStatus.ToString());
						// GroupBy keeps slots in the order their first module appears and keeps
						// modules within a slot in list order; slots are not sorted by ID.
						var slotGroups = frame.Modules.GroupBy(module => module.SlotID).Select(g => new { SlotID = g.Key, Modules = g });
						
						writer.WriteStartElement("Slots");
						foreach (var moduleGroup in slotGroups)
						{
							writer.WriteStartElement("Slot");
							writer.WriteAttributeString("SlotID", moduleGroup.SlotID.ToString());

							foreach (ModuleDiagnosticData module in moduleGroup.Modules)
							{
								writer.WriteStartElement("Module");
								writer.WriteAttributeString("FrameID", module.FrameID.ToString());
								writer.WriteAttributeString("SlotID", module.SlotID.ToString());
								writer.WriteAttributeString("PortID", module.PortID.ToString());
								writer.WriteElementString("Name", module.Name);
								writer.WriteElementString("Status", module.OverallStatus.ToString());
								writer.WriteStartElement("Tests");
								foreach (DiagnosticType testType in module.GetDefinedTests())
								{
									TestDefinition test = module.GetTest(testType);
									// A defined test with no TestDefinition is left out of the
									// report.
									if (test != null)
									{
										writer.WriteStartElement("Test");
										writer.WriteAttributeString("DiagnosticType", testType.ToString());
										writer.WriteElementString("Name", test.Name);
										writer.WriteElementString("Description", test.Description.ToString());
										writer.WriteElementString("Status", test.LastRunStatus.ToString());
										writer.WriteElementString("LastRunTime", test.LastRunTime.ToString());
										writer.WriteElementString("CollectionTime", test.CollectionTime.ToString());
										writer.WriteElementString("RunMode", test.RunMode.ToString());
										writer.WriteStartElement("TestResults");
										// Each result from the test's last run becomes one
										// TestResult element.
										foreach (TestInfo info in test.LastTestRunInfo.Values)
										{
											writer.WriteStartElement("TestResult");
											writer.WriteElementString("Status", info.Status.ToString());
											writer.WriteElementString("Message", info.Description);
											writer.WriteEndElement();
										}
										// Closes TestResults, then Test.
										writer.WriteEndElement();
										writer.WriteEndElement();
									}
								}
								// Closes Tests, then Module; the ends that follow close Slot,
								// Slots, Frame and Frames in turn.
								writer.WriteEndElement();
								writer.WriteEndElement();
							}
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
					
					// Write descriptions of all test types
					writer.WriteStartElement("TestDescriptions");
					// Only types in the merged status get a description, each taken from the first
					// module defining it, or empty if none does.
					foreach(DiagnosticType testType in TestTypes)
					{
						writer.WriteStartElement("TestDescription");
						writer.WriteAttributeString("TestName", testType.ToString());
						writer.WriteElementString("Description", GetTestDescription(testType));
						writer.WriteEndElement();
					}
					
					// Closes TestDescriptions, then the UserDiagnostics root.
					writer.WriteEndElement();
					writer.WriteEndElement();
					writer.WriteEndDocument();
					writer.Flush();
					writer.Close();
				}
				return true;
			}
			catch (Exception ex)
			{
				TraceQueue.Warn(this, "Exception creating XML: " + ex.Message);
				return false;
			}
		}
	}
}
