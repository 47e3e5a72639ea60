// Written for TorveRex.Bizlogic: reads the chapters marked for choosing member records, which 061's
// SelectZiLiaoInfo checks a category against: the material folder's Sys.json, a JSON list of the chapters'
// conditions (the layout is chosen: no writer of the file is in the sources).
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace TorveRex.Bizlogic
{
    public class HyZhiLiaoBLL
    {
        /// <summary>The marked chapters' conditions; empty when the file is absent or unreadable.</summary>
        public List<string> ReadCheckedNodeFromFile(string file)
        {
            if (!File.Exists(file))
            {
                return new List<string>();
            }
            try
            {
                return JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(file)) ?? new List<string>();
            }
            catch (JsonException ex)
            {
                Golobal.Log.Error("读取章节勾选文件失败：" + file, ex);
                return new List<string>();
            }
        }
    }
}
