/*
 * Part of a form class: nested types carry per-row price and score values and the settings for one
 * calculation method, and ut filters platform entities against the search box text as it reads at
 * each call.
 */
using System;
using TalreNex.Controls;
using TorveRex.Bizlogic.BLL;
using Newtonsoft.Json;
using TorveRex.Bizlogic.EntityPro;
using System.Windows.Forms;
using TorveRex.Pro.Utils;
using AlvorioWinLib.Common;

namespace TorveRex.Pro.ProForm.JZTB
{
    public partial class MNCalScoreNew : BaseForm
    {
        /// <summary>
        /// Plain settable holder with no validation; Price and Score are decimal, so adding them up
        /// avoids binary floating-point rounding.
        /// </summary>
        public class ScoreInfo
        {
            /// <summary>
            /// 标段标志
            /// </summary>
            public string DanWeiTag { get; set; }

            /// <summary>
            /// 序号
            /// </summary>
            public int Xh { get; set; }

            /// <summary>
            /// 单价
            /// </summary>
            public decimal Price { get; set; }

            /// <summary>
            /// 得分
            /// </summary>
            public decimal Score { get; set; }

            /// <summary>
            /// 评分编号主键
            /// </summary>
            public string RowGuid
            {
                get; set;
            }
        }

        public enum EnumJZZ
        {
            /// <summary>
            /// Set explicitly to 0, so this is also default(EnumJZZ): a new ZBFileMethod whose
            /// EnumJZZ is never assigned uses this method.
            /// </summary>
            SGHLDJF_2021 = 0,
        }

        /// <summary>
        /// Formulas and their parameters are kept as raw strings; nothing here parses or checks
        /// them.
        /// </summary>
        public class ZBFileMethod
        {
            /// <summary>
            /// 计算方法
            /// </summary>
            public EnumJZZ EnumJZZ { get; set; }

            /// <summary>
            /// 查计算项时的参数
            /// </summary>
            public string JZZGS { get; set; }
            public string JZZGSParams { get; set; }

            /// <summary>
            /// 参数取值
            /// </summary>
            public string GS { get; set; }
            public string GSParams { get; set; }

            /// <summary>
            /// 偏离度最高计算方法
            /// </summary>
            public string MaxDF { get; set; }

            /// <summary>
            /// 偏离度最低计算方法
            /// </summary>
            public string MinDF { get; set; }

            /// <summary>
            /// 评审因素
            /// </summary>
            public string Psys { get; set; }

        }

        /// <summary>
        /// Returns true when PBBFName contains the search text, using a case-sensitive,
        /// current-culture IndexOf; "ABC" searched for "B" gives 1 and passes, and an empty search
        /// box gives 0, so every entry passes.
        /// </summary>
        private bool ut(PlatformPBBFEntity.PBBF p)
        {
            return p.PBBFName.IndexOf(searchPlatform.Text) > -1;
        }
    }
}
