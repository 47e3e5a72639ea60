/*
 * Declares plain data shapes for costing. CodeAttribute tags any element with a code string and an
 * integer category. CostBill describes one bill entry and carries its list of CostQuota quota
 * entries. CostNote pairs a text with an integer level. Apart from CodeAttribute, each type is
 * serializable, so instances can be persisted or transferred as a whole.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// AllowMultiple lets one element carry several codes, and Inherited = false means a derived
    /// type does not pick up codes applied to its base.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class CodeAttribute : System.Attribute
    {
        #region 编号
        private string _Code;
        /// <summary>
        /// 编号
        /// 编号
        /// </summary>
        public String Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
            }
        }
        #endregion
        #region 类别
        /// <summary>
        /// Category and CategoryCode share this one storage location, so either can be set as a
        /// named argument when the attribute is applied.
        /// </summary>
        public int Category;
        #endregion

        #region 类别
        /// <summary>
        /// 类别
        /// 类别
        /// </summary>
        public int CategoryCode
        {
            get
            {
                return this.Category;
            }
            set
            {
                this.Category = value;
            }
        }
        #endregion
        /// <summary>
        /// 编号
        /// </summary>
        /// <param name="Bh"></param>
        public CodeAttribute(string Bh)
        {
            // Only the code is set here; Category stays 0 unless a named argument supplies it.
            this.Code = Bh;
        }

    }

    /// <summary>
    /// All members are public fields, and the binary serializer stores fields, so every member is
    /// persisted.
    /// </summary>
    [Serializable]
    public class CostBill
    {
        #region 云组价ID
        /// <summary>
        /// 云组价ID
        /// </summary>
        public int ysid;

        #endregion
        #region 清单编号
        /// <summary>
        /// 清单编号
        /// </summary>
        public string BillCode;

        #endregion
        #region 清单名称
        /// <summary>
        /// 清单名称
        /// </summary>
        public string BillName;
        #endregion
        #region 清单特征
        /// <summary>
        /// 清单特征
        /// </summary>
        public string BillFeatures;
        #endregion
        #region 单位
        /// <summary>
        /// 单位
        /// </summary>
        public string BillUnit;
        #endregion
        #region 该清单包含的定额
        /// <summary>
        /// 该清单包含的定额
        /// </summary>
        public List<CostQuota> listde;
        #endregion
    }
    /// <summary>
    /// A quota entry is tied to its bill through the bill's listde, not through a back-reference.
    /// </summary>
    [Serializable]
    public class CostQuota
    {
        #region 云组价ID
        /// <summary>
        /// 云组价ID
        /// </summary>
        public int ysid;
        #endregion
        #region 定额编号
        /// <summary>
        /// 定额编号
        /// </summary>
        public string debh;
        #endregion
        #region 定额名称
        /// <summary>
        /// 定额名称
        /// </summary>
        public string demc;
        #endregion
        #region 定额库标识
        /// <summary>
        /// Stored as a string, unlike the integer quota id below.
        /// </summary>
        public string dekid;
        #endregion
        #region 定额ID
        /// <summary>
        /// Defaults to 0 when never assigned, so 0 cannot be told apart from an unset id.
        /// </summary>
        public int deid;
        #endregion

    }
    [Serializable]
    public partial class CostNote
    {
        #region 内容
        /// <summary>
        /// Null until set; the property adds no default or check.
        /// </summary>
        private string _Content;
        /// <summary>
        /// 内容
        /// 内容
        /// </summary>
        public String Content
        {
            get
            {
                return this._Content;
            }
            set
            {
                this._Content = value;
            }
        }
        #endregion
        #region 类别
        /// <summary>
        /// Defaults to 0 when never assigned; the property puts no range on it.
        /// </summary>
        private int _Level;
        /// <summary>
        /// 类别
        /// 类别
        /// </summary>
        public int Level
        {
            get
            {
                return this._Level;
            }
            set
            {
                this._Level = value;
            }
        }
        #endregion
    }
}
