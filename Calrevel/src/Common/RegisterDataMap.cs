/*
 * Keeps the register tables that map numbered slots to system items: sources, treatments, command
 * keys, play items, effects, function keys, transitions, stills and background content. It also
 * keeps panel layouts and control devices. Nearly every lookup, edit, move and automap call goes
 * through GetRegisterList to pick the collection for a RegTypes value. Layout and Device have
 * their own collections and get null from it. Register IDs can carry a page as page * 1000 + slot,
 * which the page-filtered reads and the key automaps use. Automap rebuilds a table from the live
 * SystemMgr, mostly by clearing it and refilling through SetRegister.
 */
using System;
using System.IO;
using System.Linq;
using Calrevel.SystemManager;
using System.Collections.Generic;
using Calrevel.Controller;
using Calrevel.Controller.Modules;
using Calrevel.CommandKeys;
using Calrevel.FunctionKeys;
using Calrevel.IO;
using FENVAVEL.Reflection;
using System.Collections;
using Calrevel.Elements;
using FENVAVEL;
using FENVAVEL.Extensions;
using FENVAVEL.Serialization;

namespace Calrevel.Common
{
    [Serializable]
	public class RegisterDataMap
	{
		/// <summary>
		/// Each collection is keyed by the item's Id, which for registers is the slot number and
		/// may hold a page in the thousands.
		/// </summary>
		public SortedCollection<Register> SourceRegs = new SortedCollection<Register>();
		public SortedCollection<Register> BackgroundContentRegs = new SortedCollection<Register>();
		public SortedCollection<Register> TreatmentRegs = new SortedCollection<Register>();
		public SortedCollection<Register> CommandKeyRegs = new SortedCollection<Register>();
		public SortedCollection<Register> PlayItemRegs = new SortedCollection<Register>();
		public SortedCollection<Register> EffectRegs = new SortedCollection<Register>();
		public SortedCollection<Register> FunctionKeyRegs = new SortedCollection<Register>();
		public SortedCollection<Register> TransitionRegs = new SortedCollection<Register>();
		public SortedCollection<Register> StillRegs = new SortedCollection<Register>();
		public SortedCollection<PanelLayout> Layouts = new SortedCollection<PanelLayout>();
		public SortedCollection<ControlDevice> Devices = new SortedCollection<ControlDevice>();
		/// <summary>
		/// Checked by FileNameIsValidStill, which compares against the lowercased, trimmed
		/// extension including its leading dot.
		/// </summary>
		private static readonly List<string> SupportedImageTypes = new List<string>() { ".png", ".gif", ".jpg", ".jpeg", ".tiff", ".tif", ".tga", ".dds", ".dib", ".bmp" };

		public static bool FileNameIsValidStill(string fileName)
		{
			// Null or empty names are rejected before Path.GetExtension runs; e.g. " Photo.PNG "
			// becomes "photo.png", whose extension ".png" matches.
			return !string.IsNullOrEmpty(fileName) && SupportedImageTypes.Contains(Path.GetExtension(fileName.ToLower().Trim()));
		}

		public RegisterDataMap() { }

		/// <summary>
		/// Layout and Device have no entry in GetRegisterList, so they are cleared directly; any
		/// other type with no list is skipped by the null-conditional.
		/// </summary>
		public void ClearRegisterList(RegTypes type)
		{
			if (type == RegTypes.Layout)
				Layouts?.Clear();
			else if (type == RegTypes.Device)
				Devices?.Clear();
			else
				GetRegisterList(type)?.Clear();
		}

		public void ClearAll()
		{
			// Walks every RegTypes value, so layouts and devices are emptied together with the
			// register tables.
			foreach (RegTypes regType in Enum.GetValues(typeof(RegTypes)))
				ClearRegisterList(regType);
		}

		/// <summary>
		/// Types with no register table, including Layout and Device, fall through to null, so
		/// callers that do not check for null need a register type here.
		/// </summary>
		public SortedCollection<Register> GetRegisterList(RegTypes type)
		{
			if (type == RegTypes.CmdKey)
			{
				return CommandKeyRegs;
			} 
			else if (type == RegTypes.DDR)
			{
				return PlayItemRegs;
			}
			else if (type == RegTypes.Effect) 
			{
				return EffectRegs;
			} 
			else if (type == RegTypes.FuncKey)
			{
				return FunctionKeyRegs;
			} 
			else if (type == RegTypes.Source)
			{
				return SourceRegs;
			} 
			else if (type == RegTypes.TransDur)
			{
				return TransitionRegs;
			} 
			else if (type == RegTypes.Treat)
			{
				return TreatmentRegs;
			} 
			else if (type == RegTypes.Still)
			{
				return StillRegs;
			}
			else if (type == RegTypes.BGContent)
			{
				return BackgroundContentRegs;
			}
			return null;
		}

		/// <summary>
		/// Reads all registers of the specified type, page constrained.  
		/// To get a complete list from a type, pass in page = -1.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="page"></param>
		/// <returns></returns>
		public SortedCollection<Register> GetRegisterList(RegTypes type, int page)
		{
			SortedCollection<Register> list = GetRegisterList(type);
			SortedCollection<Register> listItems = list;
			// A missing table or page -1 returns the live collection itself, not a copy, so
			// changes to the result change the map.
			if (listItems == null || page == -1)
				return listItems;

			listItems = new SortedCollection<Register>();
			foreach (int index in list.Keys)
			{
				// Integer division recovers the page from the ID; e.g. ID 2005 is page 2 and ID
				// 999 is page 0.
				int listPage = index / 1000;
				if (listPage == page)
					listItems.Add(list[index]);
			}
			return listItems;
		}

		/// <summary>
		/// Returns one past the highest key, not the lowest gap; e.g. keys {0, 3, 7} give 8, and an
		/// empty list gives 0.
		/// </summary>
		public int GetFreeID(SortedCollection<Register> list)
		{
			if (list.Count == 0)
				return 0;
			return list.Keys[list.Count - 1] + 1;
		}

		/// <summary>
		/// Returns the first key greater than afterID in ascending order, or -1 for a null, empty
		/// or exhausted list. With allowWrap it returns the smallest key instead; e.g. keys {2, 5}
		/// with afterID 5 give -1, or 2 when wrapping.
		/// </summary>
		public int GetNextUsedID<T>(int afterID, SortedCollection<T> list, bool allowWrap = false) where T : IIdentifiable<int>
		{
			if (list == null || list.Count == 0)
				return -1;

			foreach (int index in list.Keys)
			{
				if (index > afterID)
					return index;
			}

			if (allowWrap)
			{
				return list.Keys[0];
			}
			else
			{
				return -1;
			}
		}

		public Register GetRegister(RegTypes type, int page, int regID)
		{
			// Builds the combined ID; e.g. page 3, register 12 gives 3012.
			int id = 1000 * page + regID;
			return GetRegister(type, id);
		}

		public Register GetRegister(RegTypes type, int regID)
		{
			SortedCollection<Register> list = GetRegisterList(type);
			// The register is looked up by its ID in the sorted collection for this type.
			if (list != null)
				return list[regID];
			else
				return null;
		}

		/// <summary>
		///	Add register provided overrides any existing register with the same ID
		/// </summary>
		/// <param name="type"></param>
		/// <param name="registerID"></param>
		/// <param name="reg"></param>
		public void AddRegister(RegTypes type, int registerID, Register reg)
		{
			SortedCollection<Register> list = GetRegisterList(type);
			// The Id and Type are overwritten on the passed object, so the caller's register is
			// rekeyed before it is stored. The table must exist, since Add is called on it without
			// a null check.
			reg.Id = registerID;
			reg.Type = type;
			list.Add(reg);
		}

		public Register SetRegister(RegTypes type, int regID, int lookupID, string name)
		{
			SortedCollection<Register> list = GetRegisterList(type);
			// Any register already at regID is removed first, so the fresh Register takes over the
			// slot.
			if (list.ContainsID(regID))
				list.Remove(regID);

			Register reg = new Register(type, lookupID, name)
			{
				Id = regID
			};
			list.Add(reg);
			return reg;
		}

		public void RemoveRegistersByLookupID(RegTypes type, int lookupID)
		{
			// The matches are gathered into a separate collection first, so removing from the real
			// table does not disturb this enumeration.
			SortedCollection<Register> listToEdit = GetRegistersByLookupID(type, lookupID);
			foreach (int id in listToEdit.Keys)
			{
				RemoveRegister(type, id);
			}
		}

		public void RemoveRegistersByLookupName(RegTypes type, string lookupName)
		{
			SortedCollection<Register> listToEdit = GetRegistersByLookupName(type, lookupName);
			foreach (int id in listToEdit.Keys)
			{
				RemoveRegister(type, id);
			}
		}

		/// <summary>
		/// The matches are the same Register objects held in the table, so setting Name renames
		/// them in place. AddRegister then re-adds each one under its own Id and type.
		/// </summary>
		public void RenameRegister(RegTypes type, int lookupID, string newName)
		{
			SortedCollection<Register> list = GetRegistersByLookupID(type, lookupID);
			if (list != null)
			{
				foreach (Register reg in list)
				{
					reg.Name = newName;
					AddRegister(type, reg.Id, reg);
				}
			}
		}
		
		public Register GetFirstRegisterByLookupName(RegTypes type, string name, bool ignoreCase)
		{
			var list = GetRegisterList(type);
			if (list != null)
			{
				foreach (Register entry in list)
					if (string.Compare(name, entry.Name, ignoreCase) == 0)
						return entry;
			}
			return null;
		}

		public Register GetFirstRegisterByLookupID(RegTypes type, int lookupID)
		{
			var list = GetRegistersByLookupID(type, lookupID);
			return list?.FirstOrDefault();
		}
		
		public SortedCollection<Register> GetRegistersByLookupID(RegTypes type, int lookupID)
		{
			// Unlike the name lookups, this calls Where on the result of GetRegisterList without a
			// null check, so it needs a type that has a register table.
			List<Register> target = GetRegisterList(type).Where(r => r.LookupID == lookupID).ToList();
			return new SortedCollection<Register>(target);
		}

		public SortedCollection<Register> GetRegistersByLookupName(RegTypes type, string lookupName)
		{
			// Still names are matched without regard to case, while every other type needs an
			// exact-case match.
			bool ignoreCase = type == RegTypes.Still;
			var target = GetRegisterList(type).Where(r => string.Compare(r.Name, lookupName, ignoreCase) == 0);
			return new SortedCollection<Register>(target);
		}

		public void RemoveRegister(RegTypes type, int regID)
		{
			SortedCollection<Register> list = GetRegisterList(type);
			if (list == null) return;
			list.Remove(regID);
		}

		public void EditSource(string origName, string newName)
		{
			editRegisterName(RegTypes.Source, origName, newName);
		}

		public void EditStill(string origName, string newName)
		{
			editRegisterName(RegTypes.Still, origName, newName);
		}

		protected void editRegisterName(RegTypes type, string origName, string newName)
		{
			SortedCollection<Register> list = GetRegisterList(type);
			if (list != null)
			{
				// Uses == for an exact, case-sensitive match. ToList takes a snapshot of the
				// matches before they are renamed in place, keeping their IDs.
				List<Register> targets = list.Where(r => r.Name == origName).ToList();
				targets.ForEach(r => r.Name = newName);
			}
		}

		public void Automap(SystemMgr sys, RegTypes type)
		{
			if (type == RegTypes.Treat)
			{
				TreatmentRegs.Clear();
				TreatmentList tlist = sys.Treatments;
				int id = 0;
				foreach (Treatment t in tlist)
				{
					// Treatments get consecutive slots from 0 in list order, with the treatment's
					// own Id as the lookup.
					SetRegister(RegTypes.Treat, id++, t.Id, t.Name);
				}
			}
			else if (type == RegTypes.CmdKey)
			{
				// Get the command keys in the system and for each one associate it with the same number key register that it is on
				// A command key is assumed to be triggered from key pad presses after a HOLD event was received.

				// Right now, automap is destructive on the command key registers.
				// While they map to numeric "registers," they themselves
				// have a unique ID associated with them that defines what
				// commands (assign, open a window, etc.) should happen.

				List<Register> originalRegisters = CommandKeyRegs.ToList();
				
				CommandKeyRegs.Clear();
				SortedCollection<CommandKey> list = sys.GetCommandKeys();

				foreach (CommandKey cmdKey in list)
				{
					// The slot mirrors the key's position: page 2, key 7 becomes register 2007,
					// with the command key's Id as the lookup and its display text as the name.
					int regID = (cmdKey.Page * 1000);
					var reg = SetRegister(RegTypes.CmdKey, regID + cmdKey.KeyID, cmdKey.Id, cmdKey.DisplayText);
				}

				// remove scripts that are no longer mapped
				SortedCollection<ScriptFile> scripts = sys.ScriptManager.Scripts;
				// Any script whose Id is not the ScriptID of some command key is removed from the
				// script manager after the remap.
				List<int> used = list.Select(s => s.ScriptID).ToList();
				List<int> unused = scripts.Where(s => !used.Contains(s.Id)).Select(s => s.Id).ToList();
				foreach (int scriptID in unused)
					scripts.Remove(scriptID);
			}
			else if (type == RegTypes.Source)
			{
				SourceRegs.Clear();
				SourceList list = sys.Sources;
				int id = 0;
				foreach (Source src in list)
				{
					// Arguments are evaluated left to right, so id++ yields the slot before id is
					// incremented. The first source goes to slot 0 with lookup 1, the second to
					// slot 1 with lookup 2, and so on.
					SetRegister(RegTypes.Source, id++, id, src.Name);
				}
			}
			else if (type == RegTypes.DDR)
			{
				PlayItemRegs.Clear();
				SortedCollection<PlayItem> list = sys.PlayItems;
				int id = 0;
				foreach (PlayItem item in list)
				{
					SetRegister(RegTypes.DDR, id, item.Id, item.Name);
					id++;
				}
			}
			else if (type == RegTypes.FuncKey)
			{
				FunctionKeyRegs.Clear();
				SortedCollection<FunctionKey> list = sys.FunctionKeys;
				foreach (FunctionKey key in list)
				{
					int regID = (key.Page * 1000);
					SetRegister(RegTypes.FuncKey, regID + key.KeyID, key.Id, key.Name);
				}
			}
			else if (type == RegTypes.Still)
			{
				StillRegs.Clear();
				int id = 0;
				// Only names that are plain ASCII and carry one of the listed extensions become
				// stills. Slots and lookups are both the running count of accepted files, in the
				// order Directory.GetFiles returns them.
				foreach (string fileName in Directory.GetFiles(Constants.ImageFolder))
				{
					string fileOrig = Path.GetFileName(fileName);
					// The extension is wrapped as "*" + ext + ";" so that, e.g., ".jpg" matches
					// only "*.jpg;" and not a longer extension that merely starts with it.
					if (FileSystemHelper.IsFileNameAscii(fileOrig) && "*.bmp;*.dib;*.png;*.jpg;*.jpeg;*.jpe;*.gif;*.tif;*.tiff;*.tga;*.dds;".Contains("*" + Path.GetExtension(fileOrig).ToLower() + ";"))
					{
						SetRegister(RegTypes.Still, id, id, fileOrig);
						id++;
					}
				}
			}
			else if (type == RegTypes.Device)
			{
				// Calrevel 1.x creates a number of devices in each instance of a Calrevel controller by default
				int layerCount = sys.GetLayerCount();
				// Twenty layers give 10 devices and six layers give 8. Unlike the other branches,
				// nothing is cleared, and only IDs not already present are added.
				int numDevsDefault = Math.Max(8, layerCount / 2);
				for (int i = 0; i < numDevsDefault; i++)
				{
					if (!Devices.ContainsID(i))
						Devices.Add(GetNewDevice(i));
				}
			}
			else if (type == RegTypes.BGContent)
			{
				BackgroundContentRegs.Clear();
				SortedCollection<BackgroundContent> list = sys.BackgroundContents;
				int id = 0;
				foreach (BackgroundContent block in list)
				{
					SetRegister(RegTypes.BGContent, id++, block.Id, block.Name);
				}
			}
		}

		private ControlDevice GetNewDevice(int id)
		{
			// Each device controls a bottom/top layer pair. For example, id 3 gets layers 6 and 7
			// and the name "MX04", and id 9 gets "MX10", because the zero pad is added only when
			// id < 9.
			int bot = id * 2;
			return new ControlDevice()
			{
				Id = id,
				BotLayer = bot,
				TopLayer = bot + 1,
				Name = "MX" + (id < 9 ? "0" : "") + (id + 1).ToString(),
				Type = DeviceTypes.MIXR
			};
		}

		public void LearnLayout(int id, Calrevel.Controller.Console con)
		{
			PanelLayout layout = null;
			// A new layout is learned from the console before it is stored. An existing ID is
			// relearned in place, and a null entry under that ID is first replaced by a fresh
			// PanelLayout.
			if (!Layouts.ContainsID(id))
			{
				layout = new PanelLayout();
				layout.Id = id;
				layout.LearnLayout(con);
				Layouts.Add(layout);
			}
			else
			{
				layout = Layouts[id];
				if (layout == null)
				{
					Layouts.Remove(id);
					layout = new PanelLayout();
					layout.Id = id;
					Layouts.Add(layout);
				}
				if (layout != null)
				{
					layout.LearnLayout(con);
				}
			}
		}

		public void RecallLayout(int id, Calrevel.Controller.Console con)
		{
			PanelLayout layout = null;
			// For an unknown ID, a temporary layout is learned from the console, every segment is
			// set to SRCE, and it is recalled. It is not stored and ActiveRegs is left unchanged.
			if (!Layouts.ContainsID(id))
			{
				layout = new PanelLayout();
				layout.LearnLayout(con);
				foreach (SegmentConfig mbrInfo in layout.SegmentConfigs.Values)
					mbrInfo.Type = SubControllerTypes.SRCE;
				layout.RecallLayout(con);
			}
			else
			{
				layout = Layouts[id];
				if (layout != null)
				{
					layout.RecallLayout(con);
					// The active layout register is set only after a stored layout is recalled.
					con.ActiveRegs[RegTypes.Layout] = id;
				}
			}
		}

		public ControlDevice GetDevice(int id)
		{
			// Devices are created on demand, so this returns a device for any ID and grows Devices
			// as a side effect.
			if (!Devices.ContainsID(id))
				Devices.Add(GetNewDevice(id));
			return Devices[id];
		}

		public void ReLocateRegister(RegTypes type, int regID, int destIndex)
		{
			// The register is read before removal and then re-added under destIndex; AddRegister
			// rewrites its Id, replacing anything already at the destination.
			Register reg = GetRegister(type, regID);
			RemoveRegister(type, regID);
			AddRegister(type, destIndex, reg);
		}

		public void InsertRegister(RegTypes type, int regID)
		{
			SortedCollection<Register> regs = GetRegisterList(type);

			// This is a shuffle method using a stack
			Stack<int> indexesUsed = new Stack<int>();
			// Every occupied ID from regID up to the highest key is pushed in ascending order, so
			// popping moves the highest one first. That way each +1 move lands in a slot that is
			// already free. For example, keys {2, 3, 5} with an insert at 3 become {2, 4, 6}.
			int first = GetFreeID(regs);
			for (int i = regID; i < first; i++)
			{
				if (regs.ContainsID(i))
					indexesUsed.Push(i);
			}
			if (indexesUsed.Count == 0)
			{
				// A new empty Register is created only when nothing at or above regID was
				// occupied. Otherwise the shift just frees slot regID and leaves it empty.
				AddRegister(type, regID, new Register(type));
			}
			else
			{
				while (indexesUsed.Count > 0)
				{
					int index = indexesUsed.Pop();
					Register moveMe = GetRegister(type, index);
					if (moveMe != null)
					{
						RemoveRegister(type, index);
						AddRegister(type, index + 1, moveMe);
					}
				}
			}
		}

		public void RemoveRegisterSlot(RegTypes type, int regID)
		{
			SortedCollection<Register> regs = GetRegisterList(type);
			// After removing the slot, every higher ID drops by one; e.g. keys {1, 2, 4} with slot
			// 2 removed become {1, 3}.
			regs.Remove(regID);
			// This is a shuffle method using a stack
			Stack<int> indexesUsed = new Stack<int>();
			int first = GetFreeID(regs);
			// Pushing from the top down makes the pops run lowest first, so each -1 move fills the
			// slot just vacated below it.
			for (int i = first; i > regID; i--)
			{
				if (regs.ContainsID(i))
					indexesUsed.Push(i);
			}
			while (indexesUsed.Count > 0)
			{
				int index = indexesUsed.Pop();
				Register moveMe = regs[index];
				if (moveMe != null)
				{
					regs.Remove(index);
					moveMe.Id = index - 1;
					regs.Add(moveMe);
				}
			}
		}

		public RegisterDataMap Clone()
		{
			RegisterDataMap clone = new RegisterDataMap();
			clone.CopyFrom(this);
			return clone;
		}

		public void CopyFrom(RegisterDataMap other)
		{
			// Each non-null collection is replaced by a RecursiveMemberwiseClone of the other
			// map's collection; a null one in the other map leaves this map's own collection in
			// place.
			if (other.CommandKeyRegs != null)
				CommandKeyRegs = other.CommandKeyRegs.RecursiveMemberwiseClone();
			if (other.PlayItemRegs != null)
				PlayItemRegs = other.PlayItemRegs.RecursiveMemberwiseClone();
			if (other.EffectRegs != null)
				EffectRegs = other.EffectRegs.RecursiveMemberwiseClone();
			if (other.FunctionKeyRegs != null)
				FunctionKeyRegs = other.FunctionKeyRegs.RecursiveMemberwiseClone();
			if (other.SourceRegs != null)
				SourceRegs = other.SourceRegs.RecursiveMemberwiseClone();
			if (other.TransitionRegs != null)
				TransitionRegs = other.TransitionRegs.RecursiveMemberwiseClone();
			if (other.TreatmentRegs != null)
				TreatmentRegs = other.TreatmentRegs.RecursiveMemberwiseClone();
			if (other.StillRegs != null)
				StillRegs = other.StillRegs.RecursiveMemberwiseClone();
			if (other.Layouts != null)
				Layouts = other.Layouts.RecursiveMemberwiseClone();
			if (other.Devices != null)
				Devices = other.Devices.RecursiveMemberwiseClone();
			if (other.BackgroundContentRegs != null)
				BackgroundContentRegs = other.BackgroundContentRegs.RecursiveMemberwiseClone();
		}

		public static string GetRegTypeName(RegTypes regType)
		{
			switch (regType)
			{
				case RegTypes.CmdKey:
					return "Command Keys";
				case RegTypes.DDR:
					return "Play Items";
				case RegTypes.Device:
					return "Devices";
				case RegTypes.Effect:
					return "Effects";
				case RegTypes.FuncKey:
					return "Function Keys";
				case RegTypes.Layout:
					return "Console Layouts";
				case RegTypes.Source:
					return "Sources";
				case RegTypes.Still:
					return "Stills";
				case RegTypes.Treat:
					return "Treatments";
				case RegTypes.TransDur:
					return "Transition Durations";
				case RegTypes.BGContent:
					return "Background Content";
				default:
					// Any value without a display name falls back to the enum member's own name.
					return regType.ToString();
			};
		}
	}
}
