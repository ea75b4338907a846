using System;
using System.Collections.Generic;
using System.IO;

namespace Util.Ini
{
    /// <summary>
    /// One .ini file. Like the Windows profile-string calls, every GetValue reads the file again
    /// and every SetValue writes it (creating it when missing), so several IniFile objects for the
    /// same file always see each other's changes. Sections and keys match without regard to case.
    /// </summary>
    public class IniFile
    {
        public string _path;

        /// <summary>
        /// Each call reads or writes a whole file, one call at a time, as the Windows calls do.
        /// </summary>
        private static readonly object FileLock = new object();

        public IniFile(string path)
        {
            _path = path;
        }

        public string GetValue(string section, string key, string def)
        {
            lock (FileLock)
            {
                List<string> lines = ReadLines();
                int end;
                int i = Find(lines, section, key, out end);
                return i < 0 ? def : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
            }
        }

        public void SetValue(string section, string key, string value)
        {
            lock (FileLock)
            {
                List<string> lines = ReadLines();
                int end;
                int i = Find(lines, section, key, out end);
                if (i >= 0)
                    lines[i] = key + "=" + value;
                else if (end >= 0)
                    lines.Insert(end, key + "=" + value);
                else
                    lines.AddRange(new[] { "[" + section + "]", key + "=" + value });
                File.WriteAllLines(_path, lines);
            }
        }

        private List<string> ReadLines()
        {
            return File.Exists(_path) ? new List<string>(File.ReadAllLines(_path)) : new List<string>();
        }

        /// <summary>
        /// Gives the line of the key in the section, or -1. end is the line after the section's
        /// last entry, or -1 when the section is missing.
        /// </summary>
        private static int Find(List<string> lines, string section, string key, out int end)
        {
            end = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection) end = i + 1;
                    continue;
                }
                if (!inSection) continue;
                if (line != "") end = i + 1;
                int eq = line.IndexOf('=');
                if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }
    }
}
