/*
 * Collects the data for one PDF table: a main row map, a list of slave row maps, the column names
 * and per-column rowspan counts. Each getter returns the stored reference and each setter replaces
 * it without copying, so later changes to a passed collection show through.
 */
using System.Collections.Generic;

namespace ReportModels2
{
    /// <summary>
    /// pdf输出用数据收集类
    /// </summary>
    internal class TableContext
    {
        //Main表中的数据
        Dictionary<string, string> main = null;
        //从表中的数据
        List<Dictionary<string, string>> slave = null;
        //列名
        List<string> columns = null;
        //獲取列的rowspan值
        Dictionary<string, int> rowspans =null;

        /// <summary>
        /// Returns null until SetRowMap is called.
        /// </summary>
        public Dictionary<string, string> GetRowMap()
        {
            return main;
        }

        public void SetRowMap(Dictionary<string, string> value)
        {
            main = value;
        }

        public List<Dictionary<string, string>> GetRowMaps()
        {
            return slave;
        }

        public void SetRowMaps(List<Dictionary<string, string>> value)
        {
            slave = value;
        }

        public List<string> GetNameList()
        {
            return columns;
        }

        public void SetNameList(List<string> value)
        {
            columns = value;
        }

        public Dictionary<string, int> GetCountMap()
        {
            return rowspans;
        }

        public void SetCountMap(Dictionary<string, int> value)
        {
            rowspans = value;
        }
    }
}
