// Stand-in for Prism 4 (Microsoft.Practices.Prism, not served): IActiveAware and UriQuery, the query string of a
// navigation URI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// An object that a region tells when it becomes, or stops being, the active view (or its view model).
    /// </summary>
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }

    /// <summary>
    /// Name/value pairs of a URI's query; ToString gives "?a=1&amp;b=2", or "" when empty.
    /// </summary>
    public class UriQuery : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        public UriQuery()
        {
        }

        public UriQuery(string query)
        {
            foreach (var pair in query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '=' }, 2);
                Add(Uri.UnescapeDataString(parts[0]), parts.Length > 1 ? Uri.UnescapeDataString(parts[1]) : "");
            }
        }

        /// <summary>
        /// The first value given for the name, or null.
        /// </summary>
        public string this[string key]
        {
            get { return _entries.Where(e => e.Key == key).Select(e => e.Value).FirstOrDefault(); }
        }

        public void Add(string key, string value)
        {
            _entries.Add(new KeyValuePair<string, string>(key, value));
        }

        public override string ToString()
        {
            return _entries.Count == 0 ? "" : "?" + string.Join("&", _entries.Select(e => Uri.EscapeDataString(e.Key) + "=" + Uri.EscapeDataString(e.Value)));
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
