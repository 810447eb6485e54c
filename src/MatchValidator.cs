using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace OpenRTM.Core
{
    /// <summary>
    /// Accepts a value whose text the regular expression matches.
    /// </summary>
    public class MatchValidator : IValidator
    {
        private readonly Regex _regex;

        public MatchValidator(string regex)
        {
            _regex = new Regex(regex);
        }

        public bool Validate(object value)
        {
            return _regex.IsMatch(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
