using FENVAVEL.Drawing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FENVAVEL.Echo.Configuration
{
    /// <summary>
    /// Shelf packing: items are sorted tallest first, laid left to right in rows, and a new row
    /// starts when the next item would pass shelfWidth.
    /// </summary>
    public static class RectanglePacker
    {
        // Lightweight item to keep track of original index
        private class Item
        {
            public RectangleI R;
            public int Index;
        }

        private class ItemPlacement
        {
            public Item Item;
            public int X;
            public int Y;
        }

        /// <summary>
        /// Finds positions for the given rectangles such that they are in a regular grid pattern,
        /// with a roughly square aspect ratio, and with as much of the area at the top-left
        /// as possible.
        /// Returns a <see cref="List{RectangleI}"/> containing positions for each rectangle in input list in the same order.
        /// </summary>
        /// <param name="rects"></param>
        /// <returns></returns>
        public static List<RectangleI> Pack(List<RectangleI> rects)
        {
            // Output order always follows input order, because each item keeps its original index.
            if (rects == null)
                throw new ArgumentNullException(nameof(rects));

            if (rects.Count == 0)
                return new List<RectangleI>();

            var items = rects
                .Select((r, i) => new Item { R = r, Index = i })
                .ToList();

            // Sum of areas
            long areaSum = items.Sum(it => (long)Math.Max(0, it.R.Width) * (long)Math.Max(0, it.R.Height));

            // Max width among items (can't reduce this)
            int maxWidth = items.Max(it => it.R.Width);

            // Target shelf width to aim for a roughly square overall shape.
            // We at least need room for the widest single rectangle.
            int shelfWidth = (int)Math.Max(maxWidth, Math.Ceiling(Math.Sqrt(areaSum)));

            // Sort items by height descending (prefer tall first to reduce wasted vertical space)
            // Tie-break by width.
            items.Sort((a, b) =>
            {
                int c = b.R.Height.CompareTo(a.R.Height);   // height desc
                if (c != 0) return c;
                return b.R.Width.CompareTo(a.R.Width);      // width desc
            });

            // Shelf-based top-left placement
            var columns = new SortedSet<int> { 0 }; // global column positions

            int currentY = 0;
            int shelfHeight = 0;

            var currentShelf = new List<ItemPlacement>();
            var shelves = new List<List<ItemPlacement>>();

            int currentX = 0;

            foreach (var item in items)
            {
                int w = item.R.Width;
                int h = item.R.Height;

                // Start new shelf if needed
                if (currentShelf.Count > 0 && currentX + w > shelfWidth)
                {
                    FinalizeShelf(currentShelf, ref currentY, ref shelfHeight, columns);
                    shelves.Add(currentShelf);
                    currentShelf = new List<ItemPlacement>();
                    currentX = 0;
                }

                // Find the best available column: leftmost candidate that doesn't overlap existing items
                int proposedColumnX = -1;
                // Column positions accumulate across all shelves, so items in lower rows line up
                // with edges from earlier rows when there is room.
                foreach (int candidate in columns)
                {
                    // don't even consider columns that would put some portion of the item out of range
                    if (candidate < 0)
                        continue;

                    // Either a candidate fits inside shelfWidth, or its right edge can reach the
                    // current row end.
                    if (candidate + w > Math.Max(shelfWidth, currentX + w))
                        continue;

                    if (!OverlapsInShelf(currentShelf, candidate, w))
                    {
                        proposedColumnX = candidate;
                        break;
                    }
                }

                if (proposedColumnX < 0)
                {
                    // fallback to currentX (durface snapping to right edge)
                    proposedColumnX = currentX;
                }

                // place item
                currentShelf.Add(new ItemPlacement
                {
                    Item = item,
                    X = proposedColumnX,
                    Y = currentY
                });

                // update shelf height and current X
                shelfHeight = Math.Max(shelfHeight, h);
                // currentX marks the furthest right edge in the row, not the last item placed,
                // since a column can land left of earlier items.
                currentX = Math.Max(currentX, proposedColumnX + w);

                // register column positions
                columns.Add(proposedColumnX);
                columns.Add(proposedColumnX + w); // right edge of the placed item

            }

            // finalize the last shelf
            if (currentShelf.Count > 0)
            {
                FinalizeShelf(currentShelf, ref currentY, ref shelfHeight, columns);
                shelves.Add(currentShelf);
            }

            // left-compact all items but DO NOT allow left-compaction past the shelf's start X
            foreach (var shelf in shelves)
                LeftCompactShelf(shelf);

            // Build result indexed by original positions
            var results = new RectangleI[rects.Count];
            foreach (var shelf in shelves)
            {
                foreach (var placement in shelf)
                {
                    var orig = placement.Item.R;
                    results[placement.Item.Index] = new RectangleI(placement.X, placement.Y, orig.Width, orig.Height);
                }
            }

            // Every slot is filled, because every item lands on exactly one shelf.
            return results.ToList();
        }

        private static bool OverlapsInShelf(List<ItemPlacement> shelf, int proposedX, int width)
        {
            int right = proposedX + width;
            foreach (var p in shelf)
            {
                // p occupies [p.X, p.X + p.Item.R.Width)
                int pRight = p.X + p.Item.R.Width;
                // Half-open intervals: touching edges do not count as overlap.
                bool overlap = (right > p.X) && (proposedX < pRight);
                if (overlap) return true;
            }
            return false;
        }

        /// <summary>
        /// Rows are stacked by their tallest item, so shorter items leave empty space under them.
        /// </summary>
        private static void FinalizeShelf(List<ItemPlacement> shelf, ref int currentY, ref int shelfHeight, SortedSet<int> globalColumns)
        {
            if (shelf.Count == 0) return;

            // normalize Y to currentY and compute final shelf height
            int tallestInShelf = shelf.Max(p => p.Item.R.Height);

            // ensure Items are aligned to top of shelf
            foreach (var p in shelf)
            {
                p.Y = currentY;
            }

            // add column positions (left and right edges)
            foreach (var p in shelf)
            {
                globalColumns.Add(p.X);
                globalColumns.Add(p.X + p.Item.R.Width);
            }

            // advance Y
            currentY += tallestInShelf;
            shelfHeight = 0;
        }

        /// <summary>
        /// Left-compact the shelf but:
        /// 1) Preserve x order
        /// 2) Do not allow left-compaction past shelf start (shelvesStartX >= 0)
        /// </summary>
        private static void LeftCompactShelf(List<ItemPlacement> shelf)
        {
            // sort by X so we compact left to right
            shelf.Sort((a, b) => a.X.CompareTo(b.X));

            // iterate and pull each rect left as far as possible, but not past earliest possible start
            for (int i = 0; i < shelf.Count; i++)
            {
                var p = shelf[i];

                // Reset before each scan; it stays at 0 only if p.X itself overlaps, otherwise the
                // scan always sets it.
                int bestX = 0;

                // Scan candidates from shelfStartX .. p.X downward
                for (int candidate = p.X; candidate >= 0; candidate--)
                {
                    // check overlap against all other placements (not self)
                    bool overlaps = false;
                    foreach (var other in shelf)
                    {
                        if (ReferenceEquals(other, p)) continue;
                        int oLeft = other.X;
                        int oRight = other.X + other.Item.R.Width;
                        int left = candidate;
                        int right = candidate + p.Item.R.Width;
                        if (right > oLeft && left < oRight)
                        {
                            overlaps = true;
                            break;
                        }
                    }
                    if (!overlaps)
                    {
                        bestX = candidate;
                    }
                    else
                    {
                        // Stops at the first overlap, so an item never jumps over another and x
                        // order is kept.
                        break; // found last place that doesn't overlap
                    }
                }

                p.X = bestX;
            }

            // keep shelf sorted by X to facilitate future operations
            shelf.Sort((a, b) => a.X.CompareTo(b.X));
        }

    }
}
