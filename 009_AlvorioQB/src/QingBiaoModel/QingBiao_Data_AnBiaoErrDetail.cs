/*
 * Pairs a string type marker with a list of CheckPointError items; both start null and nothing
 * here fills them.
 */
using System.Collections.Generic;
using Alvorio.QB.ZLGLEntity;

namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 按标检查错误详细
    /// </summary>
    public class QingBiao_Data_AnBiaoErrDetail
    {
        private string errType;
        /// <summary>
        /// 首页 还是 错误详细
        /// </summary>
        public string ErrType
        {
            get { return errType; }
            set { errType = value; }
        }


        /// <summary>
        /// The setter keeps the caller's list reference, so items added afterwards appear here too.
        /// </summary>
        private List<CheckPointError> anBiaoErrDetailList;
        /// <summary>
        /// 按标检查错误详细的集合
        /// </summary>
        public List<CheckPointError> listAnBiaoErrDetail
        {
            get { return anBiaoErrDetailList; }
            set { anBiaoErrDetailList = value; }
        }

    }
}
