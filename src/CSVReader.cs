/*
 * Read loads the asset, evens out line endings and walks the lines. The first non-blank line
 * becomes the header. Each later non-blank line is cut into fields by SplitLine, and each field is
 * converted by ParseValue into a dictionary keyed by the header names. A missing asset logs an
 * error and gives an empty list. Nothing is kept between calls.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

// Reads a CSV text asset from Resources: the header row gives the keys, each later row becomes a
// dictionary. Values come back as int, else long, else float, else string.
public class CSVReader
{
    public static List<Dictionary<string, object>> Read(string file)
    {
        List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
        TextAsset data = Resources.Load<TextAsset>(file);
        if (data == null)
        {
            Debug.LogError("CSVReader: no text asset " + file);
            return list;
        }

        // \r\n is replaced before a lone \r, so Windows, old Mac and Unix endings all give one
        // break per line.
        string[] lines = data.text.Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');
        List<string> header = null;
        foreach (string line in lines)
        {
            // Blank or whitespace-only lines are skipped everywhere, even before the header.
            if (line.Trim().Length == 0)
            {
                continue;
            }
            List<string> fields = SplitLine(line);
            if (header == null)
            {
                header = fields;
                continue;
            }

            Dictionary<string, object> entry = new Dictionary<string, object>();
            // A short row gives its missing keys an empty string, which ParseValue keeps as a
            // string. Fields past the header are dropped, and a repeated header name keeps the
            // later field's value.
            for (int i = 0; i < header.Count; i++)
            {
                string value = i < fields.Count ? fields[i] : string.Empty;
                entry[header[i]] = ParseValue(value);
            }
            list.Add(entry);
        }
        return list;
    }

    // Splits one line on commas; a quoted field may hold commas and doubled quotes.
    static List<string> SplitLine(string line)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted)
            {
                // Inside quotes, a doubled quote yields one quote and skips the second: "a""b"
                // gives a"b.
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = false;
                }
                else
                {
                    field.Append(c);
                }
            }
            else if (c == '"')
            {
                // A quote anywhere, not only at a field's start, switches to quoted mode and is
                // itself not kept: x"y,z"w is one field, xy,zw.
                quoted = true;
            }
            else if (c == ',')
            {
                fields.Add(field.ToString());
                field.Length = 0;
            }
            else
            {
                field.Append(c);
            }
        }
        // The last field is added after the loop, so a trailing comma gives a final empty field:
        // a, gives a and an empty string.
        fields.Add(field.ToString());
        return fields;
    }

    static object ParseValue(string value)
    {
        int n;
        long l;
        float f;
        // Order matters. 42 stays int, 3000000000 overflows int and becomes long, and 1.5 or 1e3
        // fall through to float (1e3 gives 1000). Surrounding spaces are allowed, so " 7 " gives
        // 7. Anything else, the empty string included, stays a string.
        if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
        {
            return n;
        }
        if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
        {
            return l;
        }
        if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
        {
            return f;
        }
        return value;
    }
}
