// Missing own code of TorveRex.Bizlogic: the ini file reader/writer ([section] key=value), 039's
// (QuaroNex) Ini joined by derivation.
using System.Collections.Generic;
using System.IO;

namespace TorveRex.Bizlogic.Profile
{
    public class Ini : QuaroNex.Profile.Ini
    {
        public Ini(string fileName) : base(fileName)
        {
        }

        /// <summary>The entry's value, or defaultValue when the entry is missing or empty.</summary>
        public object GetValue(string section, string entry, object defaultValue)
        {
            string value = GetValue(section, entry) as string;
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        /// <summary>Removes a whole section with its entries.</summary>
        public void RemoveSection(string section)
        {
            if (!File.Exists(Name))
            {
                return;
            }
            List<string> kept = new List<string>();
            bool inSection = false;
            foreach (string line in File.ReadAllLines(Name, System.Text.Encoding.Default))
            {
                string t = line.Trim();
                if (t.StartsWith("[") && t.EndsWith("]"))
                {
                    inSection = string.Equals(t.Substring(1, t.Length - 2).Trim(), section, System.StringComparison.OrdinalIgnoreCase);
                }
                if (!inSection)
                {
                    kept.Add(line);
                }
            }
            File.WriteAllLines(Name, kept, System.Text.Encoding.Default);
        }
    }
}
