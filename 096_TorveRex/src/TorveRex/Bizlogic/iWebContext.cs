/*
 * Holds one shared context object, created on first read of Instance, whose public fields carry a
 * logger, string parameters, a CA helper and a document viewer for other code to set and read.
 */
using static Alvorio.ZTB.WebControls.EpDocShowCtl;
using NorvoBex;
using System.Collections.Generic;

namespace TorveRex.Bizlogic
{
    public class iWebContext
    {
        #region 单例化
        private static iWebContext _instance;
        #endregion

        #region  构造函数及属性
        /// <summary>
        /// Private, so Instance is the only way to get an object.
        /// </summary>
        private iWebContext()
        {

        }

        public static iWebContext Instance
        {
            get
            {
                // The first read creates the object; later reads return that same one.
                if (_instance == null)
                {
                    _instance = new iWebContext();
                }
                return _instance;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Stays null until a caller assigns it, as do Cabase and PDFBase.
        /// </summary>
        public log4net.ILog myLogger = null;
        public Dictionary<string, string> Dic_Param = new Dictionary<string, string>();
        /// <summary>
        /// ca功能类
        /// </summary>
        public CABase Cabase = null;
        /// <summary>
        /// 文档查看控件
        /// </summary>
        public IPdf PDFBase = null;

        #endregion
    }
}
