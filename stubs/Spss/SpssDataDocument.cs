// Stand-in for the SPSS I/O library (namespace Spss), which is native and not served here. It reads a
// .sav system file itself: the header, the variable records (long strings with their continuation
// records), variable labels, value labels, the extension records for multiple-response sets, long
// variable names, very long strings and the character encoding, and the cases, uncompressed or
// bytecode-compressed.
// Only the members that SAV2TripleS calls are here; files are read as little-endian.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Spss
{
    public enum SpssFileAccess
    {
        Read
    }

    public class SpssDataDocument
    {
        private static readonly double SystemMissing = -double.MaxValue;
        private readonly List<byte[]> mrsets = new List<byte[]>();
        private Encoding encoding = Encoding.GetEncoding(1252);

        public SpssVariablesCollection Variables { get; } = new SpssVariablesCollection();
        public IList<SpssCase> Cases { get; } = new List<SpssCase>();

        /// <summary>
        /// access is ignored and the file only read, where the library can also open for writing.
        /// </summary>
        public static SpssDataDocument Open(string filename, SpssFileAccess access)
        {
            using (BinaryReader reader = new BinaryReader(File.OpenRead(filename)))
                return new SpssDataDocument(reader);
        }

        private SpssDataDocument(BinaryReader r)
        {
            // Header: record type and product name, layout code, case size in 8-byte segments,
            // compression, weight index, case count, compression bias, dates and file label.
            r.ReadBytes(68);
            int case_size = r.ReadInt32();
            int compression = r.ReadInt32();
            r.ReadInt32();
            r.ReadInt32();
            double bias = r.ReadDouble();
            r.ReadBytes(84);

            var segments = new List<SpssVariable>();
            var long_names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var very_long = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            int code_page = 0;
            string encoding_name = null;
            for (int type = r.ReadInt32(); type != 999; type = r.ReadInt32())
            {
                if (type == 2)
                {
                    int width = r.ReadInt32();
                    bool has_label = r.ReadInt32() != 0;
                    int missing = Math.Abs(r.ReadInt32());
                    r.ReadBytes(8);
                    SpssVariable v = width == 0 ? new SpssVariable() : new SpssStringVariable();
                    v.Width = width;
                    v.Segment = segments.Count;
                    v.RawName = r.ReadBytes(8);
                    if (has_label)
                    {
                        int length = r.ReadInt32();
                        v.RawLabel = r.ReadBytes(length);
                        r.ReadBytes((length + 3) / 4 * 4 - length);
                    }
                    r.ReadBytes(8 * missing);
                    segments.Add(v);
                }
                else if (type == 3)
                {
                    var labels = new List<KeyValuePair<byte[], byte[]>>();
                    for (int n = r.ReadInt32(); n > 0; n--)
                    {
                        byte[] value = r.ReadBytes(8);
                        int length = r.ReadByte();
                        labels.Add(new KeyValuePair<byte[], byte[]>(value, r.ReadBytes(length)));
                        r.ReadBytes((length + 8) / 8 * 8 - length - 1);
                    }
                    r.ReadInt32();
                    for (int n = r.ReadInt32(); n > 0; n--)
                        segments[r.ReadInt32() - 1].RawValueLabels.AddRange(labels);
                }
                else if (type == 6)
                    r.ReadBytes(80 * r.ReadInt32());
                else if (type == 7)
                {
                    int subtype = r.ReadInt32();
                    byte[] data = r.ReadBytes(r.ReadInt32() * r.ReadInt32());
                    if (subtype == 3) code_page = BitConverter.ToInt32(data, 28);
                    else if (subtype == 7 || subtype == 19) mrsets.Add(data);
                    else if (subtype == 13) long_names = Encoding.ASCII.GetString(data).Split('\t').Select(p => p.Split(new[] { '=' }, 2))
                        .Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1], StringComparer.OrdinalIgnoreCase);
                    else if (subtype == 14) very_long = Encoding.ASCII.GetString(data).Split('\t').Select(p => p.TrimEnd('\0').Split('='))
                        .Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]), StringComparer.OrdinalIgnoreCase);
                    else if (subtype == 20) encoding_name = Encoding.ASCII.GetString(data);
                }
                else
                    throw new InvalidDataException("Unknown record type " + type);
            }
            r.ReadInt32();

            // A string longer than 255 bytes is stored as one variable of at most 255 bytes for every
            // 252 bytes of width; the first, named in subtype 14 with the real width, stands for all.
            int further = 0;
            foreach (SpssVariable v in segments.Where(s => s.Width >= 0))
            {
                int width;
                if (further > 0) further--;
                else
                {
                    if (very_long.TryGetValue(Encoding.ASCII.GetString(v.RawName).TrimEnd(), out width))
                    {
                        v.Width = width;
                        further = (width - 1) / 252;
                    }
                    Variables.Add(v);
                }
            }

            // Character code 2 and 3 stand for ASCII; higher codes are Windows code pages.
            if (encoding_name != null) encoding = Encoding.GetEncoding(encoding_name);
            else if (code_page > 3) encoding = Encoding.GetEncoding(code_page);
            for (int i = 0; i < Variables.Count; i++)
                Variables[i].Decode(encoding, long_names);
            Variables.Index();

            byte[] commands = new byte[8];
            int next = 8;
            Func<byte[]> segment = () =>
            {
                if (compression == 0) return r.ReadBytes(8);
                while (true)
                {
                    if (next == 8)
                    {
                        commands = r.ReadBytes(8);
                        next = 0;
                        if (commands.Length < 8) return new byte[0];
                    }
                    byte code = commands[next++];
                    if (code == 0) continue;
                    if (code == 252) return new byte[0];
                    if (code == 253) return r.ReadBytes(8);
                    if (code == 254) return Encoding.ASCII.GetBytes("        ");
                    return BitConverter.GetBytes(code == 255 ? SystemMissing : code - bias);
                }
            };
            while (true)
            {
                byte[] data = new byte[8 * case_size];
                for (int s = 0; s < case_size; s++)
                {
                    byte[] b = segment();
                    if (b.Length < 8) return;
                    b.CopyTo(data, 8 * s);
                }
                object[] values = new object[Variables.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    SpssVariable v = Variables[i];
                    if (v is SpssStringVariable)
                    {
                        // A very long string is packed 255 bytes to a segment, each taking 256 bytes.
                        byte[] text = new byte[v.Width];
                        for (int k = 0; 255 * k < v.Width; k++)
                            Array.Copy(data, 8 * v.Segment + 256 * k, text, 255 * k, Math.Min(255, v.Width - 255 * k));
                        values[i] = encoding.GetString(text).TrimEnd();
                    }
                    else
                    {
                        double d = BitConverter.ToDouble(data, 8 * v.Segment);
                        values[i] = d == SystemMissing ? null : (object)d;
                    }
                }
                Cases.Add(new SpssCase(Variables, values));
            }
        }

        /// <summary>The multiple-response sets of the file, one per line: $name=C label-length label members.</summary>
        public string GetMultipleResponseDefinitions()
        {
            return string.Concat(mrsets.Select(m => encoding.GetString(m)));
        }

        /// <summary>
        /// Empty here, as the file was read whole and closed inside Open, where the library closes
        /// the open document.
        /// </summary>
        public void Close() { }
    }

    public class SpssVariablesCollection
    {
        private readonly List<SpssVariable> list = new List<SpssVariable>();
        private readonly Dictionary<string, int> by_name = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        internal void Add(SpssVariable v) { list.Add(v); }

        internal void Index()
        {
            for (int i = 0; i < list.Count; i++) by_name[list[i].Name] = i;
        }

        internal int IndexOf(string name) { return by_name[name]; }

        public int Count { get { return list.Count; } }

        public SpssVariable this[int index] { get { return list[index]; } }

        public SpssVariable this[string name] { get { return list[by_name[name]]; } }
    }

    public class SpssVariable
    {
        internal int Width, Segment;
        internal byte[] RawName, RawLabel = new byte[0];
        internal readonly List<KeyValuePair<byte[], byte[]>> RawValueLabels = new List<KeyValuePair<byte[], byte[]>>();
        private List<KeyValuePair<string, string>> value_labels;

        public string Name { get; private set; }
        public string Label { get; private set; }

        internal void Decode(Encoding encoding, Dictionary<string, string> long_names)
        {
            Name = encoding.GetString(RawName).TrimEnd();
            if (long_names.ContainsKey(Name)) Name = long_names[Name];
            Label = encoding.GetString(RawLabel);
            value_labels = RawValueLabels.Select(l => new KeyValuePair<string, string>(
                this is SpssStringVariable ? encoding.GetString(l.Key).TrimEnd() : BitConverter.ToDouble(l.Key, 0).ToString(),
                encoding.GetString(l.Value))).ToList();
        }

        /// <summary>Value labels as pairs of value and label, in the order of the file.</summary>
        public IEnumerable<KeyValuePair<string, string>> GetValueLabels() { return value_labels; }
    }

    public class SpssStringVariable : SpssVariable { }

    public class SpssCase
    {
        private readonly SpssVariablesCollection variables;
        private readonly object[] values;

        internal SpssCase(SpssVariablesCollection vars, object[] vals) { variables = vars; values = vals; }

        /// <summary>A number as double (null when system-missing) or a string without trailing spaces.</summary>
        public object this[string name] { get { return values[variables.IndexOf(name)]; } }
    }
}
