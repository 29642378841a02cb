// Stand-in for the LINQtoCSV library (not served): reads a CSV file into objects whose
// properties carry CsvColumnAttribute, by column name when the first line holds the names,
// else by FieldIndex, converting each field to the property's type.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace LINQtoCSV
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class CsvColumnAttribute : Attribute
    {
        public string Name { get; set; }
        public int FieldIndex { get; set; }
    }

    /// <summary>
    /// By default the first line holds the column names (the HSBC parser writes one and relies on it).
    /// </summary>
    public class CsvFileDescription
    {
        public char SeparatorChar { get; set; } = ',';
        public bool FirstLineHasColumnNames { get; set; } = true;
    }

    public class CsvContext
    {
        public IEnumerable<T> Read<T>(string fileName, CsvFileDescription description) where T : class, new()
        {
            var rows = File.ReadAllLines(fileName).Where(l => l.Trim().Length > 0)
                .Select(l => Split(l, description.SeparatorChar)).ToList();
            var columns = typeof(T).GetProperties()
                .Select(p => new { Property = p, Column = p.GetCustomAttribute<CsvColumnAttribute>() })
                .Where(c => c.Column != null).ToList();
            var positions = columns.ToDictionary(c => c.Property, c => c.Column.FieldIndex);
            if (description.FirstLineHasColumnNames && rows.Count > 0)
            {
                var names = rows[0];
                rows.RemoveAt(0);
                foreach (var c in columns)
                {
                    positions[c.Property] = Array.FindIndex(names, n => string.Equals(n, c.Column.Name ?? c.Property.Name, StringComparison.OrdinalIgnoreCase));
                }
            }
            foreach (var fields in rows)
            {
                var item = new T();
                foreach (var position in positions.Where(p => p.Value >= 0 && p.Value < fields.Length))
                {
                    var converter = TypeDescriptor.GetConverter(position.Key.PropertyType);
                    position.Key.SetValue(item, converter.ConvertFromString(fields[position.Value]));
                }
                yield return item;
            }
        }

        /// <summary>
        /// Splits one line at the separator, outside double quotes; quotes are removed and each
        /// field is trimmed.
        /// </summary>
        private static string[] Split(string line, char separator)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"') field.Append(line[++i]);
                else if (c == '"') quoted = !quoted;
                else if (c == separator && !quoted)
                {
                    fields.Add(field.ToString().Trim());
                    field.Clear();
                }
                else field.Append(c);
            }
            fields.Add(field.ToString().Trim());
            return fields.ToArray();
        }
    }
}
