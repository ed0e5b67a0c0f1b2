/*
 * Holds a pair of value-type bounds and prints them as (minimum, maximum).
 */
namespace FENVAVEL.Echo.Common
{
    public struct Range<T> where T : struct
    {
        #region Public Properties

        public T Minimum { get; set; }
        public T Maximum { get; set; }

        #endregion Public Properties

        #region Constructors and Destructor

        /// <summary>
        /// Nothing here enforces Minimum being at most Maximum.
        /// </summary>
        public Range(T minimum, T maximum) : this()
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        #endregion Constructors and Destructor

        #region Public Methods and Operators

        public override string ToString()
        {
            return $"({Minimum}, {Maximum})";
        }

        #endregion Public Methods and Operators
    }
}
