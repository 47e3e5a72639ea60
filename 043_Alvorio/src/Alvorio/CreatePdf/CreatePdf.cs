using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DataBaseInterFace;
using DataBaseInterFace.DBComen;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf.Helper;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        private string path;        //当前动态库的路径,启动log

        private ClassLog logger;      //日志相关的，一开始就要生成，用来打印日志

        private DataCommon dataCommon;

        private ReportData dataModel;

        private int maxRowsPerPage;
        private string fileName;
        /// <summary>
        /// Maps a column key to a function that reads a float from a PositionInfo.
        /// </summary>
        Dictionary<string, Func<PositionInfo, float>> columnGetters;

        /// <summary>
        /// Native entry point resolved by name from StringCal.Dll at first call; the DLL must be
        /// loadable from the process search path, and the returned IntPtr is native memory whose
        /// ownership this declaration does not define.
        /// </summary>
        [DllImport("StringCal.Dll")]
        public static extern IntPtr StringSet(string content);
        /// <summary>
        /// 初始化设置方法
        /// </summary>
        /// <param name="_path">动态库的路径</param>
        /// <param name="_log">传递过来的log</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Initial(string _path, ClassLog _log)
        {
            // Initial only stores both references and always reports success; it does not check
            // for null or whether the folder exists.
            this.path = _path;
            this.logger = _log;
            return true;
        }
    }
}
