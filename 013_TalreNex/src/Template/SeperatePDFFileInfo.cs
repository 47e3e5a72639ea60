using System;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;

namespace TalreNex.Template
{
    /// <summary>
    /// PDF二次拆分拆分文件信息
    /// </summary>
    public class SeperatePDFFileInfo
    {
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public long RealSize { get; set; }

        /// <summary>
        /// 文件大小
        /// </summary>
        public String FileSize { get; set; }

        /// <summary>
        /// 页数
        /// </summary>
        public int FilePages { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public String NowState { get; set; }

        /// <summary>
        /// 处理过后文件的路径
        /// </summary>
        public string SeperatePath { get; set; }
        /// <summary>
        /// 处理方式
        /// </summary>
        public string SeperateType { get; set; }
        /// <summary>
        /// 自定义模板内容
        /// </summary>
        public string PageZDY { get; set; }
        /// <summary>
        /// 范围模板内容
        /// </summary>
        public string PageScope { get; set; }


    }
}
