using System;

namespace FENVAVEL.Extensions
{
    /// <summary>
    /// Holds a function that builds an instance's text; <see cref="ToString"/> calls it each time.
    /// </summary>
    public class ToStringFunction
    {
        private readonly Func<string> _function;

        public ToStringFunction(Func<string> function)
        {
            _function = function ?? throw new ArgumentNullException(nameof(function));
        }

        public override string ToString() => _function();
    }
}
