/*
 * Pairs a 16-bit offset and length, ordered by offset first and then by length, with equality and
 * hashing over both fields.
 */
using System;

namespace Calrevel.Common
{
	public struct BufferSpan : IEquatable<BufferSpan>, IComparable<BufferSpan>
	{
		public ushort Offset;
		public ushort Length;

		public int CompareTo(BufferSpan other)
		{
			// Offset decides the order and Length only breaks ties, so offset 4 with length 100
			// sorts before offset 5 with length 1.
			var offsetComp = Offset.CompareTo(other.Offset);
			if (offsetComp != 0)
				return offsetComp;

			return Length.CompareTo(other.Length);
		}

		/// <summary>
		/// Compares two spans for equality
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(BufferSpan other) => (Offset == other.Offset) && (Length == other.Length);

		/// <summary>
		/// Any object that isn't a BufferSpan, null included, compares unequal.
		/// </summary>
		public override bool Equals(object obj) => (obj is BufferSpan other) ? Equals(other) : false;

		public override int GetHashCode()
		{
			// Folds both fields in by multiply-and-add, so spans that Equals treats as equal
			// always hash alike.
			int hashCode = -1016213585;
			hashCode = (hashCode * -1521134295) + Offset.GetHashCode();
			hashCode = (hashCode * -1521134295) + Length.GetHashCode();
			return hashCode;
		}
	}


}
