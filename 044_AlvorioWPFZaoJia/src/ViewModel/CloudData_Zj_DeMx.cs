using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary>
    /// Quota detail row. The nested Items and ZjDeItems lists start empty, so a row can be read
    /// without null checks.
    /// </summary>
    public class CloudData_Zj_DeMx : ModelBase
    {
        public List<CloudData_Zj_De> ZjDeItems {
            get; set;
        } = new List<CloudData_Zj_De>();
        public string debm {
            get; set;
        }
        /// <summary> 定额标识符 </summary>
        public string dekid {
            get; set;
        }
        /// <summary> 定额名称 </summary>
        public string demc {
            get; set;
        }
        /// <summary> 定额单位 </summary>
        public string dedw {
            get; set;
        }
        /// <summary> 定额量</summary>
        public string dehl
        {
            get;set;
        }

        /// <summary> 定额ID</summary>
        public int deid
        {
            get; set;
        }
        /// <summary> 子节点号 </summary>
        public string Zjh {
            get; set;
        }
        /// <summary> 清方ID </summary>
        public int qfid {
            get; set;
        }
        /// <summary> 备注 </summary>
        public string bz {
            get; set;
        }

        /// <summary> 定额调价</summary>
        public decimal dj { get; set; }

        /// <summary>
        /// 插入序号
        /// </summary>
        public int Cch { get; set; }

        /// <summary>
        /// Child detail rows of this row, forming a tree of the same type.
        /// </summary>
        public List<CloudData_Zj_DeMx> Items { get; set; } = new List<CloudData_Zj_DeMx>();
    }
}
