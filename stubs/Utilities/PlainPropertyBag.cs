// Stand-in for the maker's Obrotro.GroupPolicy.Utilities library: PlainPropertyBag, the plain
// name -> value store in which the filters keep their values (name, mode, enabled and their own values).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Obrotro.GroupPolicy.Utilities
{
    /// <summary>A plain bag of named string values (names compare ordinally).</summary>
    public class PlainPropertyBag : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>Gets or sets a value; null when never set. Setting null removes the value.</summary>
        public string this[string name]
        {
            get => _values.TryGetValue(name, out var value) ? value : null;
            set
            {
                if (value == null)
                {
                    _values.Remove(name);
                }
                else
                {
                    _values[name] = value;
                }
            }
        }

        /// <summary>Tells whether a value of this name is set.</summary>
        public bool Contains(string name) => _values.ContainsKey(name);

        /// <summary>Returns a copy of the bag.</summary>
        public PlainPropertyBag Clone()
        {
            var copy = new PlainPropertyBag();
            foreach (var pair in _values)
            {
                copy._values[pair.Key] = pair.Value;
            }

            return copy;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => _values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
