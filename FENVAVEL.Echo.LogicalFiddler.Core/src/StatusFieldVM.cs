/*
 * Shows one 32-bit value of a status block, read from each update the parent block passes on. Any
 * change to its other properties raises ChangedRecently, which returns to false 0.9 seconds after
 * the last change. The parent is held weakly, so once it is collected the block-derived properties
 * give 0 or an empty string.
 */
#nullable enable

using System;
using System.Reactive.Linq;
using ReactiveUI;

namespace FENVAVEL.Echo.LogicalFiddler.Core;

public class StatusFieldVM : ReactiveObject
{
	private readonly WeakReference<StatusBlockVM> _parent;
	private readonly ushort _fieldIdx;
	private uint _currentValue;
	private readonly ObservableAsPropertyHelper<bool> _changedRecently;

	public StatusFieldVM(StatusBlockVM parent, string name, ushort fieldIdx, IObservable<Block<FENVAVEL.Echo.Discovery.StatusType>> blockUpdates)
	{
		_parent = new WeakReference<StatusBlockVM>(parent);
		Name = name;
		_fieldIdx = fieldIdx;

		// Switch drops the pending false whenever a newer change arrives, so the flag stays true
		// until 0.9 s after the last change. Leaving ChangedRecently out of the filter keeps its
		// own change from restarting the timer.
		_changedRecently = this
			.Changed
			.Where(c => c.PropertyName != nameof(ChangedRecently))
			.Select(c => Observable.Return(true, parent.Scheduler).Concat(Observable.Return(false, parent.Scheduler).Delay(TimeSpan.FromSeconds(0.9), parent.Scheduler)))
			.Switch()
			.DistinctUntilChanged()
			.ToProperty(this, nameof(ChangedRecently));

		blockUpdates
			.ObserveOn(parent.Scheduler)
			.Subscribe(block =>
		{
			// Each field takes four bytes: field index 3 reads bytes 12 to 15.
			CurrentValue = block.Data!.ReadUInt32(_fieldIdx*4);
		});
	}

	public byte NodeId => _parent.TryGetTarget(out var vm) ? vm.NodeId : (byte)0;
	public string BlockType => _parent.TryGetTarget(out var vm) ? vm.BlockType.ToString() : string.Empty;
	public ushort BlockIndex => _parent.TryGetTarget(out var vm) ? vm.Index : (ushort)0;
	public ushort BlockOffset => _parent.TryGetTarget(out var vm) ? vm.Offset : (ushort)0;
	public ushort FieldIndex => _fieldIdx;
	/// <summary>
	/// A block offset of 100 with field index 3 gives 112. The ushort cast wraps any sum above
	/// 65535.
	/// </summary>
	public ushort FieldOffset => (ushort)(BlockOffset + FieldIndex*4);
	public string Name { get; private set; }
	public uint CurrentValue
	{
		get => _currentValue;
		private set => this.RaiseAndSetIfChanged(ref _currentValue, value);
	}
	internal ushort IndexInBlock { get; set; }
	public bool ChangedRecently => _changedRecently.Value;
}
