// Written for TorveRex.Bizlogic.Profile: the tender files chosen for a new project (035's and 061's
// frmNew add to it, 061's lists it), kept like ProHistory as a text file in the program's "History" folder:
// ZBFileHistory.txt, a path per line, oldest first.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace TorveRex.Bizlogic.Profile
{
    public class ProZBFileHistory
    {
        static string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "History", "ZBFileHistory.txt"); }
        }

        /// <summary>Tender files chosen, oldest first.</summary>
        public string[] ShowHistory()
        {
            return File.Exists(FilePath) ? File.ReadAllLines(FilePath, Encoding.UTF8).Where(l => l.Length > 0).ToArray() : new string[0];
        }

        /// <summary>Adds a tender file as the newest (an earlier entry of it is dropped).</summary>
        public void InsertHistory(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }
            string[] lines = ShowHistory().Where(l => !string.Equals(l, filePath, StringComparison.OrdinalIgnoreCase)).Concat(new[] { filePath }).ToArray();
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, lines, Encoding.UTF8);
        }
    }
}
