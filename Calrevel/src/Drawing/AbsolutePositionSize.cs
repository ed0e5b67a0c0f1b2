/*
 * Keeps a tree of rectangles. Each node stores its rectangle relative to its parent and works out
 * its absolute and cropped bounds by walking up the chain of parents. A node is both a member of
 * the tree and a collection of its own children. The Parent setter, Add, Remove and Clear keep the
 * child lists and the parent links in step. Arrange and WrapChildren place the children and size
 * the node around them, while Clone, CopyFrom and Equals work on whole subtrees by value.
 */
using FENVAVEL.Drawing;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using static FENVAVEL.Drawing.Extensions.DrawingHelper;

namespace Calrevel.Drawing {
    [Serializable]
    public class AbsolutePositionSize : ICollection<AbsolutePositionSize>, FENVAVEL.ICloneable<AbsolutePositionSize>, IEquatable<AbsolutePositionSize> {
        /// <summary>
        /// Reading this composes Relative with every ancestor's Absolute in turn. Setting it
        /// converts back through the current parent, so a node must be attached before being given
        /// an absolute rectangle.
        /// </summary>
        public RectangleI Absolute {
            get => Parent == null ? Relative : Relative.AbsoluteFrom(Parent.Absolute);
            set => Relative = Parent == null ? value : value.RelativeTo(Parent.Absolute);
        }

        public ThicknessI Crop { get; set; }
        public RectangleI Relative { get; set; }

        /// <summary>
        /// A root crops its own rectangle by Crop. A child instead clips its Absolute to the
        /// parent's AbsoluteCropped, so the child's own Crop takes no part in this value.
        /// </summary>
        public RectangleI AbsoluteCropped => Parent == null ? Absolute.Crop(Crop) : RectangleI.Intersect(Parent.AbsoluteCropped, Absolute);
        public RectangleI RelativeCropped => Relative.Crop(Crop);

        List<AbsolutePositionSize> _children;
        /// <summary>
        /// Only Clone carries this over; CopyFrom and Equals ignore it.
        /// </summary>
        public PointI ArrayPos = new PointI(0, 0);

        AbsolutePositionSize _parent;
        public AbsolutePositionSize Parent {
            get => _parent;
            set {
                // Setting the same parent again does nothing. A null value only detaches the node,
                // since Remove clears the link.
                if (_parent != value) {
                    _parent?.Remove(this);
                    value?.Add(this);
                }
            }
        }

        public AbsolutePositionSize () {
            _children = new List<AbsolutePositionSize>();
        }

        /// <summary>
        /// The parent must not be null. The node is appended to the parent's list without the
        /// duplicate check that Add makes.
        /// </summary>
        public AbsolutePositionSize(AbsolutePositionSize parent) : this() {
            _parent = parent;
            _parent._children.Add(this);
            _children = new List<AbsolutePositionSize>();
        }

        public void WrapChildren() {
            // Sizes the node to the union of its children's rectangles.
            Relative = RectangleI.Union(_children.Select(c=>c.Relative));
        }

        /// <summary>
        /// Each child moves right and down at the same time, so children end up on a diagonal. For
        /// example, with widths 10 and 20, heights 5 and 5, hGap 2 and vGap 1, the second child
        /// lands at (12,6).
        /// </summary>
        public void Arrange(int hGap, int vGap) {
            if (_children.Count == 0) return;
            var x = 0;
            var y = 0;
            foreach (var c in _children) {
                var raw = c.Relative;
                raw.X = x;
                raw.Y = y;
                x += raw.Width + hGap;
                y += raw.Height + vGap;
                c.Relative = raw;
            }
        }

        #region Collection
        public int Count => ((ICollection<AbsolutePositionSize>)_children).Count;

        public bool IsReadOnly => ((ICollection<AbsolutePositionSize>)_children).IsReadOnly;

        public void Add(AbsolutePositionSize item) {
            // A repeated item is ignored. The back link is set directly, so the item is not
            // removed from any earlier parent.
            if(!_children.Contains(item)){
                item._parent = this;
                ((ICollection<AbsolutePositionSize>)_children).Add(item);
            }
        }

        public void Clear() {
            foreach (var l in _children) { l._parent = null; }
            ((ICollection<AbsolutePositionSize>)_children).Clear();
        }

        public bool Contains(AbsolutePositionSize item) => ((ICollection<AbsolutePositionSize>)_children).Contains(item);

        public void CopyTo(AbsolutePositionSize[] array, int arrayIndex) {
            ((ICollection<AbsolutePositionSize>)_children).CopyTo(array, arrayIndex);
        }

        public bool Remove(AbsolutePositionSize item) {
            var removed = ((ICollection<AbsolutePositionSize>)_children).Remove(item);
            // The parent link is cleared only when the item really was a child.
            if(removed) {
                item._parent = null;
                return true;
            } else return false;
        }

        public IEnumerator<AbsolutePositionSize> GetEnumerator() => ((IEnumerable<AbsolutePositionSize>)_children).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)_children).GetEnumerator();
        #endregion

        #region Clonable

        /// <summary>
        /// The copy is also registered as one more child of the same parent.
        /// </summary>
        public AbsolutePositionSize Clone() => CloneWithParent(_parent);

        AbsolutePositionSize CloneWithParent(AbsolutePositionSize parent)
        {
            var clone = parent == null ? new AbsolutePositionSize() : new AbsolutePositionSize(parent);
            clone.Relative = Relative;
            clone.Crop = Crop;
            clone.ArrayPos = ArrayPos;
            // Each child clone also adds itself to the constructor's list. This list replaces that
            // one, so every child clone appears once.
            clone._children = _children.Select(c => c.CloneWithParent(clone)).ToList();
            return clone;
        }

        public void CopyFrom(AbsolutePositionSize other)
        {
            if (other == null || other == this) return;
            Relative = other.Relative;
            Crop = other.Crop;
            // Children are matched by index up to the shorter count. Extra children on either side
            // are left unchanged.
            for(int i=0;i < Math.Min(_children.Count, other._children.Count); i++)
            {
                _children[i].CopyFrom(other._children[i]);
            }
        }
        #endregion

        public override bool Equals(object obj) => Equals(obj as AbsolutePositionSize);
        public bool Equals(AbsolutePositionSize other) {
            if (other == null ) return false;
            if (other == this) return true;
            // Nodes in different trees can be equal. This needs matching Relative and Crop,
            // matching ancestors up to the root and matching subtrees. ArrayPos is not compared.
            return (this.Relative == other.Relative) && (this.Crop == other.Crop)
                && SameUp(_parent, other._parent)
                && _children.Count == other._children.Count && _children.Zip(other._children, (a, b) => SameDown(a, b)).All(s => s);
        }

        /// <summary>
        /// Both chains must reach a null parent at the same depth, and each level must match on
        /// Relative, Crop and child count.
        /// </summary>
        static bool SameUp(AbsolutePositionSize a, AbsolutePositionSize b) =>
            a == null || b == null ? a == b
            : a.Relative == b.Relative && a.Crop == b.Crop && a._children.Count == b._children.Count && SameUp(a._parent, b._parent);

        static bool SameDown(AbsolutePositionSize a, AbsolutePositionSize b) =>
            a.Relative == b.Relative && a.Crop == b.Crop && a._children.Count == b._children.Count
            && a._children.Zip(b._children, (x, y) => SameDown(x, y)).All(s => s);

        public override int GetHashCode() {
            var hashCode = 2058229263;
            hashCode = hashCode * -1521134295 + _children.Count.GetHashCode();
            hashCode = hashCode * -1521134295 + Absolute.GetHashCode();
            hashCode = hashCode * -1521134295 + Relative.GetHashCode();
            // The parent's own hash includes its parent, so the whole chain up to the root feeds
            // in. Crop is left out.
            hashCode = hashCode * -1521134295 + EqualityComparer<AbsolutePositionSize>.Default.GetHashCode(Parent);
            return hashCode;
        }

        public override string ToString() => $"Abs:{Absolute}, Rel:{Relative}, Crop:{Crop}, Children:{_children.Count}";
    }
}
