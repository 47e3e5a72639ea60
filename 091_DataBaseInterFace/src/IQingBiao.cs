namespace DataBaseInterFace
{
    using System.Collections.Generic;
    using DataBaseInterFace.Model;

    /// <summary>
    /// 清标接口
    /// </summary>
    public interface IQingBiao
    {
        /// <summary>
        /// 清标
        /// </summary>
        /// <param name="zbxm">不可为空</param>
        /// <param name="tbxm">可以为空,设置为null，则无法进行对比分析</param>
        /// <param name="kzjxm">可以为空，设置为null则没有进行分解</param>
        /// <returns>开始清标成功与否</returns>
        bool StartQingBiao(XmData zbxm, XmData tbxm, XmData kzjxm = null);
        /// <summary>
        /// Returns ErrorRecord entries, each carrying check type, error code, right and wrong
        /// values.
        /// </summary>
        List<ErrorRecord> GetErrList();
    }
}
