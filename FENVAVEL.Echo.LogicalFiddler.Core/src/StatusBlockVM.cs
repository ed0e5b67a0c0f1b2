/*
 * Builds one view model per status block that a node declares for its hardware model and version,
 * skipping block types with no field map, and gives each block one field view model per named
 * field. A single shared update stream is filtered per block so that each field hears only its own
 * block's updates. The block object is kept only to identify the node, type and index.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using ReactiveUI;
using FENVAVEL.Data;
using FENVAVEL.Echo.Discovery;

namespace FENVAVEL.Echo.LogicalFiddler.Core;

public class StatusBlockVM : ReactiveObject
{
	internal IScheduler Scheduler { get; private set; }
	private readonly Block<StatusType> _block;

	public StatusBlockVM(IScheduler scheduler, ushort offset, Block<StatusType> block, IReadOnlyDictionary<string, ushort> fields, IObservable<Block<StatusType>> updates)
	{
		Scheduler = scheduler;
		_block = block;
		Offset = offset;
		Fields = new ObservableCollection<StatusFieldVM>();
		DistinctFields = fields.Count;
		// NodeId, Index and BlockType are read from _block on each notification, so only updates
		// for this exact block pass. AsObservable hides the source from the fields.
		var idxUpdates = updates
			.Where(u => u.NodeId == NodeId && u.Index == Index && u.Type == BlockType)
			.AsObservable();
		foreach (
			var kvp in fields
		)
		{
			var statusField = new StatusFieldVM(this, kvp.Key, kvp.Value, idxUpdates)
			{
				IndexInBlock = kvp.Value
			};
			Fields.Add(statusField);
		}
		// Values reach the fields only through the update stream, so no block data is held here.
		_block.Data = null;
	}

	public StatusType BlockType => _block.Type;
	public byte NodeId => _block.NodeId;
	public ushort Index => _block.Index;
	public ushort Offset { get; private set; }
	public ObservableCollection<StatusFieldVM> Fields { get; private set; }

	public static IReadOnlyList<StatusBlockVM> CreateBlocks(IScheduler scheduler, byte nodeIdx, HardwareModel hardwareModel, ushort version, IObservable<Block<StatusType>> updateEvents)
	{
		var blocks = new List<StatusBlockVM>();
		foreach (var (type, blockIdx, blockOffset) in StatusDeclarations.Blocks[(hardwareModel, version)])
		{
			// Block types with no field map produce no view model, so the result can be shorter
			// than the declared list.
			if(!StatusTypeLookup.TryGetValue(type, out var fieldDic))
				continue;
			blocks.Add(new StatusBlockVM(
				scheduler,
				blockOffset,
				new Block<StatusType>
				{
					NodeId = nodeIdx,
					Type = type,
					Index = blockIdx
				},
				fieldDic,
				updateEvents)
			);
		}
		return blocks;
	}

	/// <summary>
	/// Counts the entries in the field map given to the constructor.
	/// </summary>
	internal int DistinctFields { get; private set; }
}
