// Stand-in for Microsoft.VisualBasic.FileIO of the .NET Framework, which Debian's Mono lacks:
// only the members that DTCsvReportFile calls. It splits delimited lines into fields; a field
// enclosed in double quotes may hold a delimiter, and "" inside it stands for one quote.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.VisualBasic.FileIO
{
    public enum FieldType
    {
        Delimited
    }

    public class TextFieldParser : IDisposable
    {
        private readonly StreamReader _reader;
        private string _delimiter;
        private string _line;

        public TextFieldParser(string path, Encoding defaultEncoding)
        {
            _reader = new StreamReader(path, defaultEncoding);
        }

        public FieldType TextFieldType { get; set; }

        /// <summary>
        /// True when no line but blank ones is left
        /// </summary>
        public bool EndOfData
        {
            get
            {
                while (_line == null || _line.Trim().Length == 0)
                {
                    if ((_line = _reader.ReadLine()) == null) return true;
                }
                return false;
            }
        }

        public void SetDelimiters(params string[] delimiters)
        {
            _delimiter = delimiters[0];
        }

        public string[] ReadFields()
        {
            if (EndOfData) return null;
            var line = _line;
            _line = null;
            var fields = new List<string>();
            var pos = 0;
            while (true)
            {
                var field = new StringBuilder();
                var quoted = pos < line.Length && line[pos] == '"';
                if (quoted)
                {
                    for (pos++; ; pos++)
                    {
                        if (pos >= line.Length) throw new InvalidDataException("Unclosed quote: " + line);
                        if (line[pos] == '"')
                        {
                            if (pos + 1 >= line.Length || line[pos + 1] != '"') break;
                            pos++;
                        }
                        field.Append(line[pos]);
                    }
                }
                var next = line.IndexOf(_delimiter, pos, StringComparison.Ordinal);
                if (!quoted) field.Append(line, pos, (next < 0 ? line.Length : next) - pos);
                fields.Add(quoted ? field.ToString() : field.ToString().Trim());
                if (next < 0) return fields.ToArray();
                pos = next + _delimiter.Length;
            }
        }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
