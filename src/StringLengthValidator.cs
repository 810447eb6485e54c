using System;
using System.Globalization;

namespace OpenRTM.Core
{
    /// <summary>
    /// Accepts a value whose text is from lower to upper characters long, both included.
    /// </summary>
    public class StringLengthValidator : IValidator
    {
        private readonly int _lower;
        private readonly int _upper;

        public StringLengthValidator(int lower, int upper)
        {
            _lower = lower;
            _upper = upper;
        }

        public bool Validate(object value)
        {
            int length = Convert.ToString(value, CultureInfo.InvariantCulture).Length;
            return _lower <= length && length <= _upper;
        }
    }
}
