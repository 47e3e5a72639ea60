using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QuaroNex.Profile
{
    /// <summary>
    /// ini 文件读写（[节] 键=值）。GetValue 在键不存在时返回空串，GetEntryNames 在节不存在时返回 null。
    /// </summary>
    public class Ini
    {
        private readonly string name;

        public Ini(string fileName)
        {
            name = fileName;
        }

        public string Name
        {
            get { return name; }
        }

        public object GetValue(string section, string entry)
        {
            List<string> lines = ReadLines();
            int index = FindEntry(lines, section, entry);
            if (index < 0)
            {
                return "";
            }
            string line = lines[index];
            return line.Substring(line.IndexOf('=') + 1).Trim();
        }

        public void SetValue(string section, string entry, object value)
        {
            List<string> lines = ReadLines();
            string text = entry + "=" + (value == null ? "" : value.ToString());
            int index = FindEntry(lines, section, entry);
            if (index >= 0)
            {
                lines[index] = text;
            }
            else
            {
                int sectionIndex = FindSection(lines, section);
                if (sectionIndex < 0)
                {
                    lines.Add("[" + section + "]");
                    lines.Add(text);
                }
                else
                {
                    int end = sectionIndex + 1;
                    while (end < lines.Count && !IsSection(lines[end]))
                    {
                        end++;
                    }
                    while (end > sectionIndex + 1 && lines[end - 1].Trim().Length == 0)
                    {
                        end--;
                    }
                    lines.Insert(end, text);
                }
            }
            WriteLines(lines);
        }

        public void RemoveEntry(string section, string entry)
        {
            List<string> lines = ReadLines();
            int index = FindEntry(lines, section, entry);
            if (index >= 0)
            {
                lines.RemoveAt(index);
                WriteLines(lines);
            }
        }

        public string[] GetEntryNames(string section)
        {
            List<string> lines = ReadLines();
            int sectionIndex = FindSection(lines, section);
            if (sectionIndex < 0)
            {
                return null;
            }
            List<string> names = new List<string>();
            for (int i = sectionIndex + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0)
                {
                    names.Add(lines[i].Substring(0, eq).Trim());
                }
            }
            return names.ToArray();
        }

        private List<string> ReadLines()
        {
            if (!File.Exists(name))
            {
                return new List<string>();
            }
            return new List<string>(File.ReadAllLines(name, Encoding.Default));
        }

        private void WriteLines(List<string> lines)
        {
            File.WriteAllLines(name, lines.ToArray(), Encoding.Default);
        }

        private static bool IsSection(string line)
        {
            string t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static int FindEntry(List<string> lines, string section, string entry)
        {
            int sectionIndex = FindSection(lines, section);
            if (sectionIndex < 0)
            {
                return -1;
            }
            for (int i = sectionIndex + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                int eq = lines[i].IndexOf('=');
                if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), entry, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
