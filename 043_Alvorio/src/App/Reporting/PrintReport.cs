/*
 * Carries the settings and data for one report print or export as a plain property bag. Each
 * public property reads and writes its own private backing field with no checks, so null and empty
 * strings pass through unchanged. Only the constructor does any work, creating an empty cell list.
 * Every other field starts at its default: false for flags, zero for the report type and null for
 * strings and the report file. The accessors and the constructor are marked not to be inlined, so
 * each access stays a separate method call.
 */
namespace App.Reporting
{
    using ReportFiles;
    using PdfTableModels;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class PrintReport
    {
        private string reportGuid;

        private ReportFile reportFile;

        private bool isPrint;

        private bool isChap;

        private bool isZHQDFX;

        private bool isAdd;

        private int reportType;

        private string reportChapter;

        private string isPrintItemSource;

        private string jsfs;

        private string fliter;

        private string reportChapterData;

        private string fileID;

        private string ext;

        private string signature;

        private string name;

        private bool notWriteXml;

        private string type;

        private bool isPageNumber;

        private bool isLastQtExcel;

        private string isMAb;

        private string pdfName;

        private string data;

        /// <summary>
        /// A public field rather than a property, so callers can add cells directly, replace the
        /// list or even set it to null; the constructor's empty list is only the starting value.
        /// </summary>
        public List<TableCell> tableCells;

        /// <summary>
        /// 报告的GUID
        /// </summary>
        public string ReportGuid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.reportGuid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.reportGuid = value; }
        }

        /// <summary>
        /// Stores whatever ReportFile the caller assigns, null included; nothing here creates or
        /// validates one.
        /// </summary>
        public ReportFile ReportFile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.reportFile; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.reportFile = value; }
        }

        public bool IsPrint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isPrint; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isPrint = value; }
        }

        /// <summary>
        /// The flags are independent fields, so setting one never changes another, and any
        /// combination, including all true at once, can be stored.
        /// </summary>
        public bool IsChap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isChap; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isChap = value; }
        }

        public bool IsZHQDFX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isZHQDFX; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isZHQDFX = value; }
        }

        public bool IsAdd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isAdd; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isAdd = value; }
        }

        /// <summary>
        /// A plain int with no range check, so any value, including the default zero, is stored
        /// exactly as given.
        /// </summary>
        public int ReportType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.reportType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.reportType = value; }
        }

        public string ReportChapter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.reportChapter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.reportChapter = value; }
        }

        /// <summary>
        /// Despite the "Is" prefix this holds a string, not a bool, so callers must compare its
        /// text; a new instance holds null here.
        /// </summary>
        public string IsPrintItemSource
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isPrintItemSource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isPrintItemSource = value; }
        }

        /// <summary>
        /// Jsfs and Fliter are free-form strings stored verbatim, with no parsing or validation in
        /// this class.
        /// </summary>
        public string Jsfs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.jsfs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.jsfs = value; }
        }

        public string Fliter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fliter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fliter = value; }
        }

        /// <summary>
        /// Kept separate from ReportChapter, so setting one never updates the other, and the two
        /// can hold unrelated values.
        /// </summary>
        public string ReportChapterData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.reportChapterData; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.reportChapterData = value; }
        }

        /// <summary>
        /// 附件表ID
        /// </summary>
        public string FileID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fileID; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fileID = value; }
        }

        /// <summary>
        /// Stored as given, so whether the value carries a leading dot depends entirely on the
        /// caller.
        /// </summary>
        public string Ext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.ext; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.ext = value; }
        }

        public string Signature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.signature; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.signature = value; }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.name = value; }
        }

        public bool NotWriteXml
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.notWriteXml; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.notWriteXml = value; }
        }

        /// <summary>
        /// A string kept apart from the int ReportType; the two are never synchronised here.
        /// </summary>
        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.type = value; }
        }

        public bool IsPageNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isPageNumber; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isPageNumber = value; }
        }

        public bool IsLastQtExcel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isLastQtExcel; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isLastQtExcel = value; }
        }

        /// <summary>
        /// Like IsPrintItemSource, this is a string rather than a flag, and it starts as null.
        /// </summary>
        public string IsMAb
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isMAb; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isMAb = value; }
        }

        /// <summary>
        /// Separate from Name, so assigning Name leaves PDFName unchanged and each must be set on
        /// its own.
        /// </summary>
        public string PDFName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.pdfName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.pdfName = value; }
        }

        /// <summary>
        /// Raw string content; no parsing, trimming or size limit is applied when it is set.
        /// </summary>
        public string Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.data; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.data = value; }
        }

        /// <summary>
        /// Creating the list here means tableCells is non-null on every new instance, so callers
        /// can add cells without a null check unless they reassign the field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrintReport()
        {
            this.tableCells = new List<TableCell>();
        }
    }
}
