using System.Collections.Generic;
using DataBaseInterFace.Model;

namespace DataBaseInterFace
{
    /// <summary>
    /// 清评标接口
    /// </summary>
    public interface IQingBiao
    {
        /// <summary>
        /// 开始清评标score_data表
        /// 的sb字段格式为：
        /// {risk:3,rulename:'4标段施工组织设计',quesinfo:{isf:"0",percent:[[161,320],[411,10]]},tabletype:1}
        /// </summary>
        /// <returns></returns>
        bool StartQingBiao(XmData zbxm, XmData tbxm, XmData kzjxm = null);
        /// <summary>
        /// 获取错误的Record结构
        /// </summary>
        /// <returns></returns>
        List<ErrorRecord> GetErrList();

        /// <summary>
        /// Sets the formatting flag that StartQingBiao will use, so it should be called before
        /// starting.
        /// </summary>
        void SetisFormat(bool IsFormat);
    }
}
