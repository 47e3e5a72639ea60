using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    /// <summary> 清单查看 </summary>
    public class QdckData_Qd
    {

        #region 属性

        /// <summary> 清单编码 </summary>
        public string qdbm { get; set; }
        /// <summary> 清单名称 </summary>
        public string qdmc { get; set; }
        /// <summary> 项目特征 </summary>
        public string xmtz { get; set; }
        /// <summary> 清单单位 </summary>
        public string qddw { get; set; }
        /// <summary> 备注 </summary>
        public string bz { get; set; }
        /// <summary> 编制时间 </summary>
        public System.DateTime bzsj { get; set; } = DateHelper.StringToDate(DateHelper.DateToString(System.DateTime.Now));
        /// <summary> 编制人 </summary>
        public string bzr { get; set; }

        /// <summary> 定额 </summary>
        public List<CloudData_Zj_De> Items { get; set; } = new List<CloudData_Zj_De>();
        /// <summary> 子级清单 </summary>
        public List<QdckData_Qd> Children { get; set; }
        /// <summary>
        /// Initialised empty, while Children stays null until assigned, so tree code must treat a
        /// null Children as a leaf.
        /// </summary>
        public List<CloudData_Zj_DeMx> LstZjDeMx { get; set; } = new List<CloudData_Zj_DeMx>();

        #endregion
    }
}
