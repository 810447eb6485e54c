using System;
using System.Globalization;

namespace OpenRTM.Core
{
    /// <summary>
    /// Accepts a value from lower to upper, both included, once it is converted to T.
    /// </summary>
    public class RangeValidator<T> : IValidator where T : IComparable
    {
        private readonly T _lower;
        private readonly T _upper;

        public RangeValidator(T lower, T upper)
        {
            _lower = lower;
            _upper = upper;
        }

        public bool Validate(object value)
        {
            T converted = (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            return _lower.CompareTo(converted) <= 0 && _upper.CompareTo(converted) >= 0;
        }
    }
}
