using System.Collections.Generic;

namespace Alvorio.ImportMem
{
    internal class ElementInfo
    {
        public string name;
        /// <summary>
        /// Stays null until assigned; the constructor sets only the name.
        /// </summary>
        public Dictionary<string, string> dic;
        public ElementInfo(string _name)
        {
            this.name = _name;
        }
    }
}
