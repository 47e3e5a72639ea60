using System;
using TorveRex;
using TorveRex.Bizlogic;

namespace ElroNo.QDManage
{
    [TBUI("3")]
    public partial class frmXMLQD : BaseForm
    {
        /// <summary>
        /// Work steps of the bid form: cover data, filling instructions, list import, and
        /// converting the list to PDF.
        /// </summary>
        public enum QDStep
        {
            /// <summary>
            /// 封面资料
            /// </summary>
            Cover,
            /// <summary>
            /// 填报须知
            /// </summary>
            Instrucion,
            /// <summary>
            /// 清单导入
            /// </summary>
            Import,
            /// <summary>
            /// 清单转为PDF
            /// </summary>
            Convert
        }
    }

}
