/*
 * Mutable holder for one PDF page cell, with its font name, size, style and color, its literal
 * content and separate content data, the column position and span it takes, and the data column
 * and value it is filled from. Each property reads and writes its backing field with no checks, so
 * every value keeps its type default until set.
 */
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
namespace ExtendedCellModels
{
    /// <summary>
    /// pdf输出页面类
    /// </summary>
    internal class ExtendedCell
    {
        //当在打印时加载  1是，0否
        private bool _IsPrint;
        /// <summary>
        /// Held as a bool: true means the cell is loaded when printing.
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

          // 输出内容
        private string _ContentData;
        public string ContentData { get { return _ContentData; } set { _ContentData = value; } }

        //字体样式
        private int _FontStyle;
        public int FontStyle { get { return _FontStyle; } set { _FontStyle = value; } }

        //字体颜色
        private Color _FontColor;
        /// <summary>
        /// Color here is Alvorio.CreatePdf.Color, through the alias at the top of the file.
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
