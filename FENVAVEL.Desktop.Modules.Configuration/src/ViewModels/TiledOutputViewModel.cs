/*
 * Maps a TiledOutputConfig onto a tree of view models: the whole output, its halves as
 * QuadTileViewModel, and their quarter tiles. It then applies drag-and-drop source assignments
 * back to the config. CopyFrom rebuilds the tree from a config. SetTiles changes the full, half or
 * quarter state for a drop target, writes it into the same Config object through CopyTo, and sends
 * it through the SystemManagerClient on a background task. IsSourceDropAllowd asks the client
 * whether a source fits the target's tile size. Tiles keeps a flat list of every quarter next to
 * Quads, for highlighting and writing back.
 */
using FENVAVEL.Extensions;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calrevel.Common.Tiling;
using Calrevel.Controls;
using Calrevel.Net;

namespace FENVAVEL.Desktop.Modules.Configuration.ViewModels
{
    public class TiledOutputViewModel : BindableBase, IIdentifiable<int>
    {
        /// <summary>
        /// May be null; every client call is guarded with ?., so a null client yields empty names,
        /// -1 ids, false for drop checks and no apply.
        /// </summary>
        SystemManagerClient _smc;

        string _name;
        int _sourceId;
        string _sourceName;        
        bool _isFull;
        
        public int Id { get; set; }
        /// <summary>
        /// Holds the reference passed in, and CopyTo writes into this same instance, so the
        /// caller's config object is changed in place.
        /// </summary>
        public TiledOutputConfig Config { get; private set; }        
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }        
        public int SourceId
        {
            get => _sourceId;
            set => SetProperty(ref _sourceId, value);
        }        
        public string SourceName
        {
            get => _sourceName;
            set => SetProperty(ref _sourceName, value);
        }        
        public bool IsFull
        {
            get => _isFull;
            set => SetProperty(ref _isFull, value);
        }
        /// <summary>
        /// Computed, so CopyFrom raises its change manually. Two or more quads give 2 columns (e.g.
        /// 3 quads gives 2), and 0 or 1 quad gives 1.
        /// </summary>
        public int Columns => Quads.Count > 1 ? 2 : 1;

        /// <summary>
        /// A flat list of every quarter tile across all quads, rebuilt together with Quads in
        /// CopyFrom.
        /// </summary>
        internal List<TileViewModel> Tiles = new List<TileViewModel>();
        public ObservableCollection<QuadTileViewModel> Quads { get; } = new ObservableCollection<QuadTileViewModel>();

        public TiledOutputViewModel(SystemManagerClient smc, TiledOutputConfig config)
        {
            _smc = smc;
            Id = config.Id;
            CopyFrom(config);
        }
        public override string ToString() => Name;
        /// <summary>
        /// Both collections are cleared and refilled, so previous tile view models and their
        /// highlight state are discarded.
        /// </summary>
        public void CopyFrom(TiledOutputConfig config)
        {
            Config = config;

            Name = config.Name;
            Tiles.Clear();
            Quads.Clear();

            var quarters = new List<TileGroupConfig>();

            // Without a Full group, the output shows as not full, with source id -1 and a null
            // name.
            if (config.Full != null)
            {
                IsFull = config.Full.Active;
                SourceId = config.Full.SourceId;
                SourceName = GetSourceNameFromInputId(SourceId);
            }
            else
            {
                IsFull = false;
                SourceId = -1;
                SourceName = null;
            }

            var halfCount = config.Halves.Length;
            for (var hIdx = 0; hIdx < halfCount; hIdx++)
            {
                quarters.Clear();
                // The same list is reused and cleared on each pass; GetChildrenOf fills it with
                // the quarters of half hIdx.
                config.GetChildrenOf(TileGroupType.Half, hIdx, quarters);

                // A half is shown only if every one of its quarters is active. All returns true
                // for an empty list, so a half with no quarters still appears as a quad with no
                // tiles.
                if (!quarters.All(t => t.Active))
                    continue;

                var half = config.Halves[hIdx];
                var quad = new QuadTileViewModel(half.Id);
                quad.SourceId = half.SourceId;
                quad.SourceName = GetSourceNameFromInputId(quad.SourceId);
                quad.IsFull = half.Active;
                // With a single half the index -1 gives no border. With several halves, the half's
                // position picks a border, and positions beyond 3 get none.
                quad.BorderThickness = GetBorderThickness(halfCount > 1 ? hIdx : -1);


                var tileIdx = 0;
                foreach (var quarter in quarters)
                {
                    var tile = new TileViewModel(quarter.Id);
                    tile.SourceId = quarter.SourceId;
                    tile.SourceName = GetSourceNameFromInputId(tile.SourceId);
                    // A quarter shows its own source only when neither the whole output nor its
                    // half is full; if the output is full, every tile gets false.
                    tile.IsSingle = !IsFull && !quad.IsFull;
                    // The tile counter restarts at 0 for each quad, so borders are chosen by
                    // position within the quad.
                    tile.BorderThickness = GetBorderThickness(tileIdx++);
                    quad.Tiles.Add(tile);
                    Tiles.Add(tile);
                }
                Quads.Add(quad);
            }
            RaisePropertyChanged(nameof(Columns));
        }

        string GetSourceNameFromInputId(int inputId) => _smc?.GetSourceNameFromInputId(_smc.CurrentAccessType, inputId) ?? string.Empty;
        int GetInputIdBySource(string source) => _smc?.GetInputIdBySource(_smc.CurrentAccessType, source) ?? -1;
        /// <summary>
        /// Thickness takes left, top, right, bottom, so this draws 2-unit lines only on the inner
        /// edges of a 2x2 grid. Index 0 (top left) gets right and bottom, and 3 (bottom right) gets
        /// left and top. Any other index, including -1, gets none.
        /// </summary>
        Thickness GetBorderThickness(int index)
        {
            switch (index)
            {
                case 0: return new Thickness(0, 0, 2, 2);
                case 1: return new Thickness(2, 0, 0, 2);
                case 2: return new Thickness(0, 2, 2, 0);
                case 3: return new Thickness(2, 2, 0, 0);
            }

            return new Thickness(0);
        }

        /// <summary>
        /// Groups are matched by Id, and any quad or tile whose id is not in the config is skipped.
        /// Quarters only receive SourceId, never Active.
        /// </summary>
        void CopyTo(TiledOutputConfig config)
        {
            if (config.Full != null)
            {
                config.Full.Active = IsFull;
                config.Full.SourceId = SourceId;
            }

            foreach (var quad in Quads)
            {
                var group = config.Halves.FirstOrDefault(h => h.Id == quad.Id);
                if (group != null)
                {
                    group.Active = quad.IsFull;
                    group.SourceId = quad.SourceId;
                }
            }
            foreach (var tile in Tiles)
            {
                var group = config.Quarters.FirstOrDefault(q => q.Id == tile.Id);
                if (group != null)
                    group.SourceId = tile.SourceId;
            }
        }

        /// <summary>
        /// Except uses default equality, which for these view models is by reference.
        /// </summary>
        internal void Highlight(IEnumerable<TileViewModel> quarters)
        {
            foreach (var quarter in quarters)
                quarter.IsHighlighted = true;

            foreach (var others in Tiles.Except(quarters))
                others.IsHighlighted = false;
        }
        internal void ClearHighlights()
        {
            foreach (var quarter in Tiles)
                quarter.IsHighlighted = false;
        }

        /// <summary>
        /// The drop target picks the size to ask about: this output with one quad asks for Half,
        /// with several for Full; a quad asks for Half and a tile for Quarter. Any other target
        /// returns false without calling the client. The query runs on the thread pool.
        /// </summary>
        internal System.Threading.Tasks.Task<bool> IsSourceDropAllowd(SourceInfo source, object vm)
        {
            TileGroupType type = TileGroupType.Unknown;
            if (vm == this)
                type = Quads.Count == 1 ? TileGroupType.Half : TileGroupType.Full;
            else if (vm is QuadTileViewModel)
                type = TileGroupType.Half;
            else if (vm is TileViewModel)
                type = TileGroupType.Quarter;

            if (type != TileGroupType.Unknown)
                return System.Threading.Tasks.Task<bool>.Run(() => _smc?.IsSourceTileSizeAvailable(_smc.CurrentAccessType, source?.Name, type) ?? false);
            else
                return System.Threading.Tasks.Task.FromResult(false);
        }

        /// <summary>
        /// Dropping onto the whole output when it has one quad redirects to that quad, so a
        /// single-half output is never marked full.
        /// </summary>
        internal System.Threading.Tasks.Task SetTiles(SourceInfo source, object vm)
        {
            if (vm == this)
            {
                if (Quads.Count == 1)
                {
                    return this.SetTiles(source, Quads[0]);
                }
                else
                {
                    // In full mode every tile and quad stops showing its own source.
                    Tiles.ForEach(t => t.IsSingle = false);
                    Quads.ForEach(q => q.IsFull = false);
                    
                    SourceId = GetInputIdBySource(source.Name);
                    SourceName = source.Name;
                    IsFull = true;
                }
            }
            else if (vm is QuadTileViewModel quad)
            {
                quad.Tiles.ForEach(t => t.IsSingle = false);
                quad.SourceId = GetInputIdBySource(source.Name);
                quad.SourceName = source.Name;
                quad.IsFull = true;

                // If the whole output was full, dropping onto one quad restores the other quads
                // from their stored source names.
                if (IsFull)
                {
                    RestoreQuads(Quads.Where(q => q.Id != quad.Id));
                    IsFull = false;
                }
            }
            else if (vm is TileViewModel tile)
            {
                tile.IsSingle = true;
                tile.SourceId = GetInputIdBySource(source.Name);
                tile.SourceName = source.Name;

                // Throws if the tile belongs to no quad.
                quad = Quads.First(q => q.Tiles.Contains(tile));
                // If the output or this tile's quad was full, the quad's source is cleared and all
                // its tiles, siblings included, become single. Other quads are restored only when
                // the whole output was full.
                if (IsFull)
                {
                    quad.Tiles.ForEach(t => t.IsSingle = true);
                    quad.IsFull = false;
                    quad.SourceId = -1;
                    quad.SourceName = null;

                    RestoreQuads(Quads.Where(q => q.Id != quad.Id));
                    IsFull = false;
                }
                else if (quad.IsFull)
                {
                    quad.Tiles.ForEach(t => t.IsSingle = true);
                    quad.IsFull = false;
                    quad.SourceId = -1;
                    quad.SourceName = null;
                }
            }
            else
            {
                // An unrecognised target changes nothing and sends nothing.
                return System.Threading.Tasks.Task.CompletedTask;
            }
            // Config is updated on the calling thread before the background apply starts, so it
            // holds the new state even if the apply fails.
            CopyTo(Config);

            return System.Threading.Tasks.Task.Run(
                ()=> 
                {
                    _smc?.ApplyTiledOutputConfig(_smc.CurrentAccessType, Config);
                });
        }
        /// <summary>
        /// A quad that still has a source name goes back to showing full; one without a name shows
        /// its tiles individually.
        /// </summary>
        private void RestoreQuads(IEnumerable<QuadTileViewModel> quads)
        {
            foreach (var quad in quads)
            {
                if (string.IsNullOrEmpty(quad.SourceName))
                {
                    quad.Tiles.ForEach(t => t.IsSingle = true);
                    quad.IsFull = false;
                }
                else
                {

                    quad.Tiles.ForEach(t => t.IsSingle = false);
                    quad.IsFull = true;
                }
            }
        }
    }
}
