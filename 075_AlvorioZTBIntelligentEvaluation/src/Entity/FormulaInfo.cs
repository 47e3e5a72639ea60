/*
 * Describes one formula record. Every property except ParamValues has a protected setter, so
 * outside derived types they can only be set through the seven-argument constructor. The
 * constructor copies its arguments straight into the properties, without parsing FormulaText or
 * Param. ParamValues is publicly settable and stays null after construction until a caller fills
 * it.
 */
using System;

namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class FormulaInfo
    {
        //用于标识地区信息，为各省级市级做准备。方便扩展
        public string DQInfo { get; protected set; }
        //ID
        public int FormulaId { get; protected set; }
        //英文名，调用的时候使用
        public string FormulaName { get;protected set; }
        //公式体公式(=(1-ABS((M17-P17)))*R17&)
        public string FormulaText { get; protected set; }
        //参数()
        public string Param { get; protected set; }
        //公式体参数值[A1,B2,C3,D4](用于存储页面调用参数值信息)
        public string ParamValues { get; set; }
        //说明
        public string Note { get; protected set; }
        //公式类型 “评标建议，报价，评审（自动评审公式），系数
        public string Type { get; protected set; }

        /// 
        /// 构造函数一
        /// 
        /// 地区信息
        /// ID
        /// 英文名
        /// 公式体公式(=(1-ABS((M17-P17)))*R17&)
        /// 参数([1],$,%)
        /// 备注
        /// 类型“评标建议，报价，评审（自动评审公式），系数
        public FormulaInfo(string p_sDqInfo, int p_iFormulaId, string p_sFormulaName, string p_sFormulaText, string p_sParam, string p_sNote, string p_sType)
        {
            DQInfo = p_sDqInfo;
            FormulaId = p_iFormulaId;
            FormulaName = p_sFormulaName;
            FormulaText = p_sFormulaText;
            Param = p_sParam;
            Note = p_sNote;
            Type = p_sType;
        }
    }
}
