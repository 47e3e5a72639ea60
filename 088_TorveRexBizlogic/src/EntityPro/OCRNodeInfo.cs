/*
 * Holds one recognised file's identifying strings plus a map of column values; every property
 * reads and writes its backing field directly, with no checks.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    public class OcrNodeInfo
    {
        private string _filecode;
        private string _fileguid;
        private string _tsfile;
        /// <summary>
        /// Null until assigned, because nothing here creates the dictionary.
        /// </summary>
        private Dictionary<string, string> _columndata;

        public string filecode { get => _filecode; set => _filecode = value; }
        public string fileguid { get => _fileguid; set => _fileguid = value; }
        public string tsfile { get => _tsfile; set => _tsfile = value; }
        public Dictionary<string, string> columndata { get => _columndata; set => _columndata = value; }
    }
}
