using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Soltera.Utilities.Csv
{
    /// <summary>
    /// Reads CSV text into objects of T. The first non-blank line names the columns, each one a
    /// public settable property of T that is not marked with <see cref="CsvIgnoreAttribute"/>;
    /// every later non-blank line becomes one T.
    /// </summary>
    /// <typeparam name="T">type of one row</typeparam>
    public class CsvSerializer<T> where T : new()
    {
        /// <summary>
        /// When set, a field wrapped in double quotes loses them and may hold commas.
        /// </summary>
        public bool UseTextQualifier { get; set; }

        /// <summary>
        /// When set, the first field of each line is a line number and is skipped.
        /// </summary>
        public bool UseLineNumbers { get; set; }

        /// <summary>
        /// Reads every row of the stream. A column that names no property, or a row whose field
        /// count differs from the header's, throws <see cref="InvalidCsvFormatException"/>.
        /// </summary>
        public IList<T> Deserialize(Stream stream)
        {
            List<T> rows = new List<T>();
            PropertyInfo[] columns = null;
            int lineNumber = 0;
            using (StreamReader reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lineNumber++;
                    if (line.Trim().Length == 0)
                        continue;

                    List<string> fields = Split(line);
                    if (UseLineNumbers)
                        fields.RemoveAt(0);

                    if (columns == null)
                    {
                        columns = new PropertyInfo[fields.Count];
                        for (int i = 0; i < fields.Count; i++)
                        {
                            PropertyInfo property = typeof(T).GetProperty(fields[i].Trim(), BindingFlags.Public | BindingFlags.Instance);
                            if (property == null || !property.CanWrite || property.IsDefined(typeof(CsvIgnoreAttribute), true))
                                throw new InvalidCsvFormatException(string.Format("Line {0}: column \"{1}\" names no property of {2}", lineNumber, fields[i], typeof(T).Name));
                            columns[i] = property;
                        }
                        continue;
                    }

                    if (fields.Count != columns.Length)
                        throw new InvalidCsvFormatException(string.Format("Line {0}: {1} fields where the header has {2}", lineNumber, fields.Count, columns.Length));

                    T row = new T();
                    for (int i = 0; i < columns.Length; i++)
                        columns[i].SetValue(row, ObjectHelper.ConvertFromString(columns[i].PropertyType, fields[i], null));
                    rows.Add(row);
                }
            }
            return rows;
        }

        private List<string> Split(string line)
        {
            if (!UseTextQualifier)
                return new List<string>(line.Split(','));

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(c);
            }
            fields.Add(field.ToString());
            return fields;
        }
    }
}
