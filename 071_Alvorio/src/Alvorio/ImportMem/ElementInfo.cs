using System.Collections.Generic;
using DataBaseInterFace.Model;

namespace Alvorio.ImportMem
{
    internal class ElementInfo
    {
        public string name;
        /// <summary>
        /// Stays null until assigned; the constructor sets only the name.
        /// </summary>
        public Dictionary<string, string> dic;
        // The element's configuration and the record built from it (Import.ReadDataFromXml_Infinite sets both).
        public ConfigData_Import config;
        public IDicData data;
        public ElementInfo(string _name)
        {
            this.name = _name;
        }
    }
}
