// Written for TorveRex.Bizlogic: the ini file reader/writer ([section] key=value), 039's
// (QuaroNex) Ini joined by derivation. Profile is its base, as the callers cast and declare it
// (081 frmAgree, 025, 033); it holds the members Ini adds to 039's.
using System.Collections.Generic;
using System.IO;

namespace TorveRex.Bizlogic.Profile
{
    public class Ini : Profile
    {
        public Ini(string fileName) : base(fileName)
        {
        }
    }

    /// <summary>A settings file read and written by section and entry.</summary>
    public abstract class Profile : QuaroNex.Profile.Ini
    {
        protected Profile(string fileName) : base(fileName)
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
