namespace Calrevel.Extensions {
	/// <returns>a valie over zero: ID property of item being tested.  a value less or equal to zero: invalid value for ID property.</returns>
	public delegate int ListItemIDHandler<T>(T item);
}
