using System.ServiceModel;
using FENVAVEL.Data.Multiviewer;
using FENVAVEL.Extensions;
using Calrevel.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Calrevel.Multiviewer
{
	/// <summary>
	/// One place for all Configuration Data.
	/// It is expected that id will not change once created.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227", Justification = "DataModels need to support settability so they can be serialized/deserialized")]
	[Serializable]
	public class MultiviewerList : IMultiviewerList
	{
		private readonly List<MultiviewerConfigData> _configurations;

		public int Count => _configurations.Count;
		public bool IsReadOnly => false;
		
		public MultiviewerConfigData this[int id] => GetById(id);

		public MultiviewerList()
		{
			_configurations = new List<MultiviewerConfigData>();
		}

		public void Add(MultiviewerConfigData newConfig)
		{
			if (newConfig == null)
				throw new ArgumentNullException("newConfig");

			// The list stores a deep copy, so later edits to the caller's object don't reach the
			// stored entry; the new id is written back so the caller can still find it.
			var newCopiedConfig = MakeCopyWithNewId(newConfig);
			newConfig.Id = newCopiedConfig.Id;
			_configurations.Add(newCopiedConfig);
		}

		public void Remove(int id)
		{
			_configurations.RemoveAll(c => c.Id.Equals(id));
		}

		public bool Remove(MultiviewerConfigData item)
		{
			// This matches by the list's own item equality; a caller's object passed to Add is a
			// separate instance from the stored copy.
			return _configurations.Remove(item);
		}

		public void Clear()
		{
			_configurations.Clear();			
		}

		public bool Contains(MultiviewerConfigData item)
		{
			return _configurations.Contains(item);
		}

		public void CopyTo(MultiviewerConfigData[] array, int arrayIndex)
		{
			_configurations.CopyTo(array, arrayIndex);
		}

		public IEnumerator<MultiviewerConfigData> GetEnumerator()
		{
			return _configurations.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _configurations.GetEnumerator();
		}

		/// <summary>
		/// Saves the passed in config data to the configurations list.
		/// This will replace any pre-existing settings.
		/// </summary>
		/// <param name="config"></param>
		public void Update(MultiviewerConfigData config)
		{
			if (config == null)
				throw new ArgumentNullException("config");

			// Unknown ids are ignored rather than added; use Add for new entries.
			var existingConfig = GetById(config.Id);
			if (existingConfig == null)
				return;

			// Copying into the stored object keeps the instance already held by the list and by
			// callers.
			existingConfig.CopyFrom(config);
		}

		public IList<MultiviewerConfigData> GetAllThatMatch(Predicate<MultiviewerConfigData> match)
		{
			return _configurations.FindAll(match);
		}
		
		public MultiviewerConfigData GetById(int id)
		{
			return _configurations.Find(c => c.Id.Equals(id));
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo", MessageId = "Contains")]
		public MultiviewerConfigData GetByName(string name)
		{
			if (name == null)
				return null;

			// Name matching ignores case under the current culture, and the first match wins.
			return _configurations.Find(c => c.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase));
		}

		/// <summary>
		/// Returns the multiviewer config on a selected output port.
		/// If there are multiple multiviewers defined on an output port only the first one will be returned.
		/// </summary>
		/// <param name="frameId"></param>
		/// <param name="outputId"></param>
		/// <returns></returns>
		public MultiviewerConfigData GetByOutputId(int frameId, int outputId)
		{
			// Both the frame and the port must match, since port ids alone can repeat across
			// frames.
			return _configurations.Find(c => c.FrameId == frameId && c.OutputPortId == outputId);
		}

		private MultiviewerConfigData MakeCopyWithNewId(MultiviewerConfigData configData)
		{
			var copy = configData.RecursiveMemberwiseClone();
			// A new id comes from the ids already in use, so ids freed by Remove can be handed out
			// again.
			copy.Id = _configurations.Select(c => c.Id).ToList().GetFirstAvailableValue();
			return copy;
		}

	}
}
