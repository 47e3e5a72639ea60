/*
 * Mutable holder for one PDF stamp cell, with the font, content, color, column position, span,
 * data column and data properties of the page cell but without a separate ContentData. Each
 * property reads and writes its backing field directly, so unset values keep their type defaults.
 */
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
namespace PrintCellModels
{
    /// <summary>
    /// pdf输出图章类
    /// </summary>
    internal class PrintCell
    {
        //当在打印时加载  1是，0否
        private bool _IsPrint;
        /// <summary>
        /// Held as a bool: true means the stamp is loaded when printing.
        /// </summary>
        public bool IsPrint { get { return _IsPrint; } set { _IsPrint = value; } }

        //字体
        private string _Font;
        public string Font { get { return _Font; } set { _Font = value; } }

        // 字体大小
        private int _FontSize;
        public int FontSize { get { return _FontSize; } set { _FontSize = value; } }

        // 输出内容
        private string _Content;
        public string Content { get { return _Content; } set { _Content = value; } }

        //字体样式
        private int _FontStyle;
        public int FontStyle { get { return _FontStyle; } set { _FontStyle = value; } }

        //字体颜色
        private Color _FontColor;
        /// <summary>
        /// Color resolves to Alvorio.CreatePdf.Color through the alias.
        /// </summary>
        public Color FontColor { get { return _FontColor; } set { _FontColor = value; } }

        //列位置
        private int _ColumnIndex;
        public int ColumnIndex { get { return _ColumnIndex; } set { _ColumnIndex = value; } }

        //列合并数
        private int _ColumnSpan;
        public int ColumnSpan { get { return _ColumnSpan; } set { _ColumnSpan = value; } }

        //数据列
        private string _DataColumn;
        public string DataColumn { get { return _DataColumn; } set { _DataColumn = value; } }

         //数据
        private string _Data;
        public string Data { get { return _Data; } set { _Data = value; } }



    }
}
