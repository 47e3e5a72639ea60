// Missing own code of TorveRex.Bizlogic: ProZBFileHistory, the list of tender files chosen for new projects
// (035's and 061's new-project forms add the tender file they build from). Kept like ProHistory, as a text
// file in the program's "History" folder: ZBFileHistory.txt, a path per line, oldest first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace TorveRex.Bizlogic.Profile
{
    public class ProZBFileHistory
    {
        static string File_
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History", "ZBFileHistory.txt"); }
        }

        /// <summary>Adds a tender file as the newest (an earlier entry of it is dropped).</summary>
        public void InsertHistory(string zbFilePath)
        {
            List<string> lines = File.Exists(File_) ? File.ReadAllLines(File_, Encoding.UTF8).Where(l => l.Length > 0).ToList() : new List<string>();
            lines.RemoveAll(l => string.Equals(l, zbFilePath, StringComparison.OrdinalIgnoreCase));
            lines.Add(zbFilePath);
            Directory.CreateDirectory(Path.GetDirectoryName(File_));
            File.WriteAllLines(File_, lines.ToArray(), Encoding.UTF8);
        }
    }
}
