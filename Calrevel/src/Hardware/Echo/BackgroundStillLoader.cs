/*
 * Loads still images into per-frame input framebuffers in the background, one image at a time,
 * paced by the vertical interrupt. AddStill reserves one framebuffer slot per input of a
 * background source, records the still as Queued and enqueues an iterator built by LoadImage.
 * VerticalInterruptProcessing advances that iterator one step per call. The iterator freezes the
 * inputs, has an ImageLoader resize and slice the image, loads and transfers each slice with
 * retries, then marks the still Loaded. Free slots, the queue and per-still results each have
 * their own lock, and Startup must run first so the free slot lists exist.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using FENVAVEL.Drawing;
using FENVAVEL.Logging;
using Calrevel.Common;
using Calrevel.SystemManager;

namespace Calrevel.Hardware.Echo
{
	internal class BackgroundStillLoader : IHardware
	{
		/// <summary>
		/// Steps the load iterator yields; most mirror ImageLoader state text via FromString, while
		/// InputsFrozen, InputReady and Complete are yielded by the iterator itself.
		/// </summary>
		private enum LoadState
		{
			Unknown,
			Idle,
			InputsFrozen,
			ImageOpening,
			ImageOpened,
			ImageConverted,
			ResizingImage,
			ImageResized,
			ImageSliced,
			ImageLoaded,
			InputReady,
			SendingImage,
			SendFailed,
			SendFinished,
			AbortingTransfer,
			Complete,
			Error,
		}
		/// <summary>
		/// Everything one queued load needs: the source file, the pixel-space size to resize to,
		/// and one slice per input with the framebuffer slot reserved for it in AddStill.
		/// </summary>
		private class LoadArguments
		{
			public string Filename { get; set; }
			public SizeI TotalSize { get; set; }
			public int StillId { get; set; }
			public int BgsId { get; set; }
			public List<(int InputId, int FrameId, byte FbIdx, RectangleI Slice)> Slices { get; } =
				new List<(int InputId, int FrameId, byte FbIdx, RectangleI Slice)>();
		}

		static readonly TraceQueue Log = new TraceQueue("BackgroundStillLoader");

		private readonly List<FrameBufferCtrl> _bufferCtrls = new List<FrameBufferCtrl>();
		private readonly SystemMgr _sys;

		/// <summary>
		/// Free framebuffer slots per frame. Startup fills each list with 0..15, keyed by position
		/// in _bufferCtrls, which is ordered by frame ID; lookups use FrameID.
		/// </summary>
		private readonly Dictionary<int, List<byte>> _availableFrameBuffers = new Dictionary<int, List<byte>>();
		private object _fbLock = new object();
		
		private const byte MaxSlotsPerFrame = 16;

		/// <summary>
		/// Pending load iterators; only one runs at a time, held in _currentLoader.
		/// </summary>
		private readonly Queue<IEnumerator<LoadState>> _loadQueue = new Queue<IEnumerator<LoadState>>();
		private object _queueLock = new object();
		private readonly System.Net.IPAddress _remoteIp;

		private IEnumerator<LoadState> _currentLoader;

		/// <summary>
		/// Last known result per (background source, still) pair and, once Loaded, the input/slot
		/// pairs holding the image.
		/// </summary>
		private readonly Dictionary<(int bgsId, int stillId), (LoadResult, IReadOnlyList<(int inputId, byte fbIdx)>)> _bgsToLoadedStills =
			new Dictionary<(int bgsId, int stillId), (LoadResult, IReadOnlyList<(int inputId, byte fbIdx)>)>();
		private object _loadedLock = new object();

		public BackgroundStillLoader(SystemMgr sys, IPAddress remoteIp)
		{
			_sys = sys;
			_remoteIp = remoteIp;
		}

		/// <summary>
		/// Returns an input-to-slot map only for a Loaded still; any other state or an unknown pair
		/// gives an empty dictionary.
		/// </summary>
		public IReadOnlyDictionary<int, byte> GetFrameBufferIndexes(BackgroundSource bgs, BackgroundStill still)
		{
			lock (_loadedLock)
			{
				if (_bgsToLoadedStills.TryGetValue((bgs.Id, still.Id), out var result))
				{
					if (result.Item1 == LoadResult.Loaded && result.Item2 != null)
						return result.Item2.ToDictionary(x => x.inputId, x => x.fbIdx);
				}
			}

			return ImmutableDictionary<int, byte>.Empty;
		}
		public bool AddStill(BackgroundSource source, BackgroundStill still)
		{
			PixelSpace bgSpace = _sys.PixelSpaces[still.PixelSpaceID];
			var args = new LoadArguments()
			{
				Filename = Constants.PathCombine(OSPlatform.Linux, Constants.GetStillsPath(OSPlatform.Linux), still.FileName),
				StillId = still.Id,
				BgsId = source.Id,
				TotalSize = bgSpace.Rect.Size
			};

			// The existence check runs only on embedded platforms; elsewhere a missing file shows
			// up later as a "File not found" error from the ImageLoader.
			if (Constants.IsEmbeddedPlatform && !File.Exists(args.Filename))
			{
				lock (_loadedLock)
				{
					Log.Error($"Still {still.FileName} not found");
					_bgsToLoadedStills[(source.Id, still.Id)] = (LoadResult.FileNotFound, Array.Empty<(int, byte)>());
				}
				return false;
			}

			// Only inputs known to the HAL get a slice; other inputs of the source are skipped.
			foreach (var (input, bgsInput) in source.BackgroundInputs.Where(kp => _sys.HAL.Inputs.ContainsID(kp.Key))
				.Select(kp => (_sys.HAL.Inputs[kp.Key], kp.Value)))
			{
				byte fbIdx = 255;
				lock (_fbLock)
				{
					// If any input lacks a free slot, the slots already taken for earlier inputs
					// in this call are given back, so a failed add leaves the free lists
					// unchanged.
					if (!_availableFrameBuffers.TryGetValue(input.FrameID, out var frameBufferIndexes)
						|| frameBufferIndexes.Count == 0)
					{
						Log.Error($"Failed to load {still.FileName} for {source.Name} not enough input framebuffers");
						foreach (var (_, frameId, fb, _) in args.Slices)
						{
							_availableFrameBuffers[frameId].Add(fb);
						}

						lock (_loadedLock)
						{
							_bgsToLoadedStills[(source.Id, still.Id)] = (LoadResult.NotEnoughFrameBuffers, Array.Empty<(int, byte)>());
						}
						return false;
					}

					// Takes the highest free index: with a fresh list 0..15 the first still gets
					// slot 15 and the next gets 14.
					fbIdx = frameBufferIndexes.Last();
					frameBufferIndexes.RemoveAt(frameBufferIndexes.Count - 1);
				}

				args.Slices.Add((input.Id, input.FrameID, fbIdx, bgsInput.DisplayRect));
			}

			lock (_loadedLock)
			{
				// Queued is also what LoadImage checks at the end before it marks the still
				// Loaded.
				_bgsToLoadedStills[(source.Id, still.Id)] = (LoadResult.Queued, Array.Empty<(int, byte)>());
			}

			lock (_queueLock)
			{
				Log.Info($"Added {still.FileName} for {source.Name} to queue");
				_loadQueue.Enqueue(LoadImage(args, _remoteIp).GetEnumerator());
			}

			return true;
		}

		/// <summary>
		/// Records Unloaded even for pairs never added. Slots are released here only if the stored
		/// entry holds them, which happens after Loaded. A still that is queued or loading keeps
		/// its slots until its iterator's finally block returns them.
		/// </summary>
		public void RemoveStill(BackgroundSource bgs, BackgroundStill still)
		{
			IReadOnlyList<(int inputId, byte fbIdx)> buffersToRelease = Array.Empty<(int inputId, byte fbIdx)>();
			var key = (bgs.Id, still.Id);
			lock (_loadedLock)
			{
				if (_bgsToLoadedStills.TryGetValue(key, out var result))
				{
					buffersToRelease = result.Item2;
				}
				_bgsToLoadedStills[key] = (LoadResult.Unloaded, Array.Empty<(int, byte)>());
			}

			foreach (var (input, fbIdx) in buffersToRelease.Select(x => (_sys.HAL.Inputs[x.inputId], x.fbIdx)))
			{
				lock (_fbLock)
				{
					_availableFrameBuffers[input.FrameID].Add(fbIdx);
				}
			}
		}

		public bool IsStillLoaded(BackgroundSource bgs, BackgroundStill still)
		{
			lock (_loadedLock)
			{
				return _bgsToLoadedStills.TryGetValue((bgs.Id, still.Id), out var loadResult) && loadResult.Item1 == LoadResult.Loaded;
			}
		}

		public bool LoadingActive => _bgsToLoadedStills.Values.Any(x => x.Item1 == LoadResult.Queued);

		public List<(int bgsId, int stillId, LoadResult result)> ImageStates
		{
			get
			{
				lock (_loadedLock)
				{
					return _bgsToLoadedStills.Select(kp => (kp.Key.bgsId, kp.Key.stillId, kp.Value.Item1))
						.ToList();
				}
			}
		}

		/// <summary>
		/// Calls Shutdown first so that repeated startups do not duplicate controllers or slot
		/// lists. It then takes the port-0 inputs ordered by frame ID and gives each one 16 free
		/// slots.
		/// </summary>
		public virtual void Startup()
		{
			Shutdown();

			_bufferCtrls.AddRange(_sys.HAL.Inputs.Where(i => i.PortID == 0).OrderBy(i => i.FrameID));

			for (int i = 0; i < _bufferCtrls.Count; i++)
			{
				lock (_fbLock)
				{
					_availableFrameBuffers.Add(i, Enumerable.Range(0, BackgroundStillLoader.MaxSlotsPerFrame).Select(x => (byte)x).ToList());
				}
			}
		}

		/// <summary>
		/// Queues every still for every background source that shares its pixel space; a failed add
		/// is only logged.
		/// </summary>
		public virtual void AppInit()
		{
			foreach (var still in _sys.BackgroundContents.OfType<BackgroundStill>())
			{
				PixelSpace bgSpace = _sys.PixelSpaces[still.PixelSpaceID];
				var args = new LoadArguments()
				{
					Filename = Constants.PathCombine(OSPlatform.Linux, Constants.GetStillsPath(OSPlatform.Linux), still.FileName),
					StillId = still.Id,
					TotalSize = bgSpace.Rect.Size
				};

				foreach (var bgSrc in _sys.BackgroundContents.OfType<BackgroundSource>()
					.Where(s => s.PixelSpaceID == still.PixelSpaceID))
				{
					if (!AddStill(bgSrc, still)) Log.Warn($"AddStill({bgSrc.Name}, {Path.GetFileName(still.FileName)})");
				}
			}
		}

		/// <summary>
		/// Runs once per vertical interrupt, and each call runs the current loader to its next
		/// yield, so there is at most one load step per frame. A new loader is dequeued only when
		/// none is running.
		/// </summary>
		public virtual void VerticalInterruptProcessing(ulong viCount)
		{
			if (_currentLoader == null)
			{
				lock (_queueLock)
				{
					if (_loadQueue.Count > 0)
						_currentLoader = _loadQueue.Dequeue();
				}
			}

			if (_currentLoader != null)
			{
				// A load ends when the iterator runs out or yields Complete; an Error yield also
				// ends it. Dispose runs the iterator's finally block, which returns slots and
				// unfreezes inputs.
				bool isLoadComplete = _currentLoader.MoveNext() && _currentLoader.Current != LoadState.Complete;
				if (!isLoadComplete || _currentLoader.Current == LoadState.Error)
				{
					_currentLoader.Dispose();
					_currentLoader = null;
				}
			}
		}

		public virtual void Shutdown()
		{
			_bufferCtrls.Clear();
			lock (_fbLock)
			{
				_availableFrameBuffers.Clear();
			}
		}

		/// <summary>
		/// Iterator that performs one still load as a state machine. Each yield pauses until the
		/// next vertical interrupt, so polling the ImageLoader never blocks. Failures record a
		/// LoadResult and stop with yield break.
		/// </summary>
		private IEnumerable<LoadState> LoadImage(LoadArguments args, IPAddress remoteIp)
		{
			LoadState state = LoadState.Unknown;
			Log.Info("Starting load of " + Path.GetFileName(args.Filename));
			try
			{
				using (var imageLoader = new ImageLoader(args.Filename, remoteIp))
				{
					int loops = 0;
					// Polls once per frame until the loader reports a first state; with loops
					// checked after each yield, it gives up after 301 frames.
					while (!imageLoader.HasStateChanged)
					{
						yield return LoadState.Unknown;
						if (loops++ >= 300)
						{
							lock (_loadedLock)
							{
								_bgsToLoadedStills[(args.BgsId, args.StillId)] = (LoadResult.InternalError, Array.Empty<(int, byte)>());
							}
							Log.Error($"Failed to launch ImageLoader, if you're running inproc server, verify that you can ssh to {remoteIp}");
							yield return LoadState.Error;
							yield break;
						}
					}
					// An initial error counts as FileNotFound when the message starts with "File
					// not found", otherwise as InternalError.
					if ((state = FromString(imageLoader.State)) == LoadState.Error)
					{
						LoadResult loadResult =
							imageLoader.Error.StartsWith("File not found") ? LoadResult.FileNotFound : LoadResult.InternalError;
						lock (_loadedLock)
						{
							_bgsToLoadedStills[(args.BgsId, args.StillId)] = (loadResult, Array.Empty<(int, byte)>());
						}

						Log.Error($"Image Loader error: {imageLoader.Error}");
						yield break;
					}
					yield return state;

					// Freezes each target input and enters image-loading mode before any slice is
					// produced, skipping frame IDs beyond the controller list.
					for (int j = 0; j < args.Slices.Count; j++)
					{
						var piece = args.Slices[j];
						if (piece.FrameId < _bufferCtrls.Count)
						{
							_bufferCtrls[piece.FrameId].Freeze();
							_bufferCtrls[piece.FrameId].BeginImageLoading();
						}
					}
					Log.Info($"Inputs Frozen for {Path.GetFileName(args.Filename)} load, BGS:{args.BgsId}");
					yield return LoadState.InputsFrozen;

					// The whole image is resized once to the pixel-space size; each slice then
					// selects one input's display rectangle from it.
					imageLoader.Resize = args.TotalSize;

					for (int j = 0; j < args.Slices.Count; j++)
					{
						var (inputId, frameId, fbIdx, slice) = args.Slices[j];
						imageLoader.Slice = slice;

						imageLoader.Load();
						Log.Debug($"Slice {slice}");

						// Polls once per frame until this slice reports Image Loaded.
						do
						{
							if ((state = FromString(imageLoader.State)) == LoadState.Error)
							{
								var loadResult = imageLoader.Error.StartsWith("File not found")
									? LoadResult.FileNotFound
									: LoadResult.ImageTxfrFailure;
								lock (_loadedLock)
								{
									_bgsToLoadedStills[(args.BgsId, args.StillId)] = (loadResult, Array.Empty<(int, byte)>());
								}
								Log.Error($"Image Loader error: {imageLoader.Error}");
								yield break;
							}
							yield return state;
						} while (state != LoadState.ImageLoaded && state != LoadState.Error);

						// load input buffer
						var bufCtrl = _bufferCtrls[frameId];
						Log.Debug($"FrameBufferCtrl {bufCtrl} LoadImage(FB:{fbIdx}, Size:{slice.Size})");
						// Prepares the reserved slot for a slice of this size, then waits two
						// frames before the transfer starts.
						bufCtrl.LoadImage(fbIdx, slice.Size);

						yield return LoadState.InputReady;
						yield return LoadState.InputReady;

						Log.Info($"Start DMA for {Path.GetFileName(args.Filename)}{{{slice}}}");

						imageLoader.Transfer(false);
						byte retries = 0;
						// On Error the transfer is aborted with Transfer(true). When the loader is
						// back at Image Loaded it restarts with Transfer(false) and counts a
						// retry. The loop exits on Complete or once retries reaches 3; for
						// example, the third restart sets retries to 3 and exits with state Image
						// Loaded, which then takes the failure branch.
						do
						{
							switch (state = FromString(imageLoader.State))
							{
								case LoadState.Error:
									Log.Warn($"got error during transfer, attempt {retries + 1}; {imageLoader.Error}");
									imageLoader.Transfer(true);
									yield return LoadState.AbortingTransfer;
									break;

								case LoadState.ImageLoaded:
									imageLoader.Transfer(false);
									retries++;
									yield return state;
									break;

								default:
									yield return state;
									break;
							}
						} while (state != LoadState.SendFinished && retries < 3);

						if (state != LoadState.SendFinished)
						{
							lock (_loadedLock)
							{
								_bgsToLoadedStills[(args.BgsId, args.StillId)] = (LoadResult.ImageTxfrFailure, Array.Empty<(int, byte)>());
							}
							Log.Error($"Image Loader error: {imageLoader.Error}");
							yield break;
						}
						Log.Info($"DMA Complete for {Path.GetFileName(args.Filename)}{{{slice}}}");

						// signal input that image was sent
						bufCtrl.ImageLoaded();
						Log.Debug($"FrameBufferCtrl {bufCtrl} ImageLoaded");
						// Two yields give two frames between finishing one slice and starting the
						// next.
						yield return state;

						yield return state;
					}
				}

				Log.Info("Finished loading of " + Path.GetFileName(args.Filename));
				// These input/slot pairs become the Loaded entry and are later used by
				// GetFrameBufferIndexes and RemoveStill.
				var fbIdxes = args.Slices.Select(x => (x.InputId, x.FbIdx)).ToList();

				bool stillQueued;
				lock (_loadedLock)
				{
					// A still removed while queued or loading is no longer Queued; its buffers are
					// then returned by the finally block instead of being marked Loaded.
					stillQueued = _bgsToLoadedStills.TryGetValue((args.BgsId, args.StillId), out var current)
						&& current.Item1 == LoadResult.Queued;
					if (stillQueued)
						_bgsToLoadedStills[(args.BgsId, args.StillId)] = (LoadResult.Loaded, fbIdxes);
				}

				if (!stillQueued)
					yield break;

				// On success the inputs are unfrozen here, and Slices is cleared so the finally
				// block returns no slots, because they now belong to the loaded still.
				ReleaseFrameBufferCtrls(args);

				args.Slices.Clear();
				yield return LoadState.Complete;
			}
			finally
			{
				// Runs on normal end, yield break or Dispose, and returns any slots still listed
				// in Slices to the free lists. After success Slices is empty, so this returns
				// nothing.
				lock (_fbLock)
				{
					foreach (var (_, frmId, fbIdx, _) in args.Slices)
					{
						_availableFrameBuffers[frmId].Add(fbIdx);
					}
				}

				ReleaseFrameBufferCtrls(args);

				Log.Info("Inputs Unfrozen for " + Path.GetFileName(args.Filename) + " load");
			}
		}

		/// <summary>
		/// Ends image loading and clears the freeze on each slice's controller, skipping frame IDs
		/// beyond the controller list just as the freeze step does.
		/// </summary>
		private void ReleaseFrameBufferCtrls(LoadArguments args)
		{
			// clear freeze on input buffer
			for (int j = 0; j < args.Slices.Count; j++)
			{
				var piece = args.Slices[j];
				if (piece.FrameId < _bufferCtrls.Count)
				{
					_bufferCtrls[piece.FrameId].FinishImageLoading();
					_bufferCtrls[piece.FrameId].ClearFreeze();
				}
			}
		}

		/// <summary>
		/// Maps ImageLoader state text to LoadState. "Complete" means the transfer finished and
		/// maps to SendFinished, not to the iterator's own Complete. Unrecognized text is logged
		/// and becomes Unknown, which the polling loops treat as still in progress.
		/// </summary>
		private static LoadState FromString(string value)
		{
			switch (value)
			{
				case "Opening Image":
					return LoadState.ImageOpening;
				case "Image Opened":
					return LoadState.ImageOpened;
				case "Image Converted":
					return LoadState.ImageConverted;
				case "Image Resized":
					return LoadState.ImageResized;
				case "Image Sliced":
					return LoadState.ImageSliced;
				case "Image Loaded":
					return LoadState.ImageLoaded;
				case "Sending Image":
					return LoadState.SendingImage;
				case "Complete":
					return LoadState.SendFinished;
				case "Aborting Transfer":
					return LoadState.AbortingTransfer;
				case "Error":
					return LoadState.Error;
				case "Idle":
					return LoadState.Idle;
				default:
					Log.Warn($"Unknown state \"{value}\"");
					return LoadState.Unknown;
			}
		}
	}
}
