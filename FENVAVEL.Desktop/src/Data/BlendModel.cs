/*
 * Holds a blend setup made of a black level, a blend calculation type and a collection of per-side
 * edge models, and raises Prism change notifications for each. The Edges setter moves the model's
 * edge subscriptions from the old collection to the new one. CopyFrom copies the two scalar values
 * and then reconciles edges by location instead of replacing the collection. A change to an edge's
 * calculation type is pushed up into BlendCalculation, and any other edge change is reported as
 * "OneEdge".
 */
namespace FENVAVEL.Desktop.Data
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using Contracts.Data;

    using FENVAVEL.Data;

    using Prism.Mvvm;

    public class BlendModel : BindableBase, IBlendModel
    {
        private int _blackLevel;
        private BlendCalculationType _blendCalculation;
        /// <summary>
        /// Starts empty, so UpdateEdges and the side lookups can run before Edges is ever assigned.
        /// </summary>
        private ObservableCollection<IBlendEdgeModel> _edges = new ObservableCollection<IBlendEdgeModel>();

        public BlendModel()
        { }

        public BlendModel(IBlendModel otherModel) => CopyFrom(otherModel);

        public int BlackLevel
        {
            get
            {
                return _blackLevel;
            }
            set
            {
                SetProperty(ref _blackLevel, value);
            }
        }

        public BlendCalculationType BlendCalculation
        {
            get
            {
                return _blendCalculation;
            }
            set
            {
                SetProperty(ref _blendCalculation, value);
            }
        }

        public ObservableCollection<IBlendEdgeModel> Edges
        {
            get
            {
                return _edges;
            }
            set
            {
                // The old collection is captured before SetProperty replaces the field so its
                // edges can be unhooked; handlers move only when the reference actually changes.
                var originalEdges = _edges;
                if (SetProperty(ref _edges, value))
                {
                    foreach (var edge in originalEdges)
                    {
                        edge.PropertyChanged -= Edge_PropertyChanged;
                    }
                    foreach (var edge in _edges)
                    {
                        edge.PropertyChanged += Edge_PropertyChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Yields null when no edge has this location; if several share it, the first in collection
        /// order wins.
        /// </summary>
        public IBlendEdgeModel Left => Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Left);

        public IBlendEdgeModel Right => Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Right);

        public IBlendEdgeModel Top => Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Top);

        public IBlendEdgeModel Bottom => Edges.FirstOrDefault(x => x.EdgeLocation == BlendEdgeLocation.Bottom);

        public IBlendModel Copy() => new BlendModel(this);

        public void CopyFrom(IBlendModel otherModel)
        {
            BlackLevel = otherModel.BlackLevel;
            BlendCalculation = otherModel.BlendCalculation;

            UpdateEdges(otherModel.Edges);
        }

        private void Edge_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // An edge changing its calculation type overwrites the model-wide BlendCalculation,
            // which raises a notification only if the value differs.
            if (e.PropertyName == nameof(IBlendEdgeModel.BlendCalculationType) && sender is IBlendEdgeModel edge)
            {
                BlendCalculation = edge.BlendCalculationType;
            }
            else
            {
                // Every other edge property change is surfaced as one generic "OneEdge"
                // notification rather than a named property.
                RaisePropertyChanged("OneEdge");
            }
        }

        private void UpdateEdges(IEnumerable<IBlendEdgeModel> updatedEdges)
        {
            // ToList materialises the matches first, so _edges is not modified while it is being
            // enumerated.
            foreach (var edge in _edges.Where(x => !updatedEdges.Any(y => y.EdgeLocation == x.EdgeLocation)).ToList())
            {
                edge.PropertyChanged -= Edge_PropertyChanged;
                _edges.Remove(edge);
            }

            // Matching edges are updated in place and keep their subscription; e.g. current Left
            // and Top with incoming Left and Right removes Top, copies into Left, then adds Right.
            foreach (var edgeToUpdate in _edges.Where(x => updatedEdges.Any(y => y.EdgeLocation == x.EdgeLocation)))
            {
                var matchingEdge = updatedEdges.FirstOrDefault(x => x.EdgeLocation == edgeToUpdate.EdgeLocation);
                if (matchingEdge != null)
                {
                    edgeToUpdate.CopyFrom(matchingEdge);
                }
            }
            // The incoming edge's Copy() result is added, not the incoming instance; because
            // _edges.Any is checked lazily per item, a second incoming edge with a location
            // already added is skipped.
            foreach (var newEdge in updatedEdges.Where(x => !_edges.Any(y => y.EdgeLocation == x.EdgeLocation)))
            {
                var newEdgeCopy = newEdge.Copy();
                newEdgeCopy.PropertyChanged += Edge_PropertyChanged;
                _edges.Add(newEdgeCopy);
            }
        }
    }
}
