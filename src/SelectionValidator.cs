using System;
using System.Globalization;

namespace OpenRTM.Core
{
    /// <summary>
    /// Accepts a value that, converted to T, is one of the items.
    /// </summary>
    public class SelectionValidator<T> : IValidator
    {
        private readonly T[] _items;

        public SelectionValidator(T[] items)
        {
            _items = items;
        }

        public bool Validate(object value)
        {
            return Array.IndexOf(_items, Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture)) >= 0;
        }
    }
}
