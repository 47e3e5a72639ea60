using System.Collections.Generic;
using System.Data;

namespace Alvorio.Import
{
    /// <summary>
    /// 多表关系节点，用于多表递归插入DataTable
    /// </summary>
    public class RelationShipNode
    {
        /// <summary>
        /// 目标插入DataTable
        /// </summary>
        public DataTable DtSource { get; set; }

        /// <summary>
        /// 静态字段数据体
        /// </summary>
        public Dictionary<string, string> DicStaticFields { get; set; }

        /// <summary>
        /// 查询字段数据体
        /// </summary>
        public Dictionary<string, string> DicQueryFields { get; set; }

        /// <summary>
        /// 数字类型字段集合
        /// </summary>
        public Dictionary<string, bool> DicNumField { get; set; }

        /// <summary>
        /// 节点名称
        /// </summary>
        public string NodeName { get; set; }

        /// <summary>
        /// 获得序号主键
        /// </summary>
        public int Sjxh { get; set; }

        /// <summary>
        /// 是否需要遍历查询子节点，true-需要遍历子节点，false-不需要遍历子节点
        /// </summary>
        public bool IsMoveToChild = true;
    }
}
