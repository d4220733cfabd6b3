using System;
using System.Collections.Generic;
using System.IO;

namespace Utility
{
    /// <summary>
    /// Reads and writes the instrument's settings file in the Windows private-profile format:
    /// "[Section]" lines followed by "key=value" lines, sections and keys matched without case.
    /// </summary>
    public static class IniFiles
    {
        public static string ReadInstrumentIni(string section, string key)
        {
            string path = ApplicationSettings.iniPathInstrument;
            if (!File.Exists(path)) return null;
            string[] lines = File.ReadAllLines(path);
            int index = FindKey(lines, FindSection(lines, section), key);
            return index < 0 ? null : lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Updates the key in place, or adds it at the end of its section, or adds the section at
        /// the end of the file, creating the file if needed.
        /// </summary>
        public static void WriteInstrumentIni(string section, string key, string value)
        {
            string path = ApplicationSettings.iniPathInstrument;
            var lines = new List<string>(File.Exists(path) ? File.ReadAllLines(path) : new string[0]);
            string entry = key + "=" + value;
            int start = FindSection(lines, section);
            int index = FindKey(lines, start, key);
            if (index >= 0) {
                lines[index] = entry;
            } else if (start >= 0) {
                int end = start + 1;
                while (end < lines.Count && !IsSection(lines[end])) end++;
                while (end > start + 1 && lines[end - 1].Trim().Length == 0) end--;
                lines.Insert(end, entry);
            } else {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            File.WriteAllLines(path, lines);
        }

        private static bool IsSection(string line)
        {
            line = line.Trim();
            return line.StartsWith("[") && line.EndsWith("]");
        }

        private static int FindSection(IList<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++) {
                string line = lines[i].Trim();
                if (IsSection(line) && string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }

        private static int FindKey(IList<string> lines, int section, string key)
        {
            if (section < 0) return -1;
            for (int i = section + 1; i < lines.Count && !IsSection(lines[i]); i++) {
                int equals = lines[i].IndexOf('=');
                if (equals > 0 && string.Equals(lines[i].Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }
    }
}
