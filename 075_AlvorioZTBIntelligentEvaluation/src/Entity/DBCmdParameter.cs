using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    /// 
    /// 封装具体的一个参数,并无需管理配套存放
    /// 
    public class DBCmdParameter
    {
        /// 
        /// 列名
        /// 
        public string FieldName { get; set; }

        /// 
        /// 参数类型
        /// 
        public System.Data.DbType DbType { get; set; }

        /// 
        /// 参值
        /// 
        public object Value { get; set; }
    }
}
