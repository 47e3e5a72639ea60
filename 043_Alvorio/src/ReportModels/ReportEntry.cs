/*
 * Describes one report inside a ReportFile: print and add flags, a type number, chapter,
 * data-source strings, styling objects for the title, small title, page number and table parts, a
 * calc mode and a PDF name. Each member only reads or writes its backing field, with no checks or
 * conversions, so unset references are null, flags false and ReportType zero. GetFile and SetFile
 * hold a link back to the owning ReportFile, while that owner lists its entries through
 * ReportFile.GetEntries. These are separate references, and a caller has to set both sides
 * together.
 */
namespace ReportModels
{
    internal partial class ReportEntry
    {
        private string reportGuid;

        private ReportFiles.ReportFile file;

        private bool isPrint;

        private bool isAdd;

        /// <summary>
        /// A plain int with no range check, so any value, negative or zero included, is kept as
        /// given.
        /// </summary>
        private int reportType;

        private string reportChapter;

        /// <summary>
        /// Despite the method-like name, GetReportData is an ordinary string property; it and
        /// GetReportDataArgs are stored and returned exactly as set, with no parsing here.
        /// </summary>
        private string getReportData;

        private string getReportDataArgs;

        /// <summary>
        /// Each setter from ReportTitle through ReportTableSum stores the given value unchanged; no
        /// style object is built, checked or merged with another.
        /// </summary>
        private ReportHeaders.ReportHeaderStyle reportTitle;

        private ReportBlocks.TextBlock reportSmallTitle;

        private ReportFooters.PageFooter reportPageNum;

        private ReportTables.TableBlock reportTableHeader;

        private ReportStyles.TextStyle reportTableContent;

        private PrintCellModels.PrintCell reportTableSubTotal;

        private ExtendedCellModels.ExtendedCell reportTableSum;

        private string calcMode;

        private string pdfName;

        /// <summary>
        /// No format or uniqueness is enforced, so empty or duplicate values across entries are
        /// stored as they come.
        /// </summary>
        public string ReportGuid
        {
            get
            {
                return this.reportGuid;
            }
            set
            {
                this.reportGuid = value;
            }
        }

        public ReportFiles.ReportFile GetFile()
        {
            return this.file;
        }

        /// <summary>
        /// Does not add this entry to m.GetEntries(). Replacing the file also leaves the old file's
        /// list untouched, so moving an entry means updating both lists by hand.
        /// </summary>
        public void SetFile(ReportFiles.ReportFile m)
        {
            this.file = m;
        }

        public bool IsPrint
        {
            get
            {
                return this.isPrint;
            }
            set
            {
                this.isPrint = value;
            }
        }

        public bool IsAdd
        {
            get
            {
                return this.isAdd;
            }
            set
            {
                this.isAdd = value;
            }
        }

        public int ReportType
        {
            get
            {
                return this.reportType;
            }
            set
            {
                this.reportType = value;
            }
        }

        public string ReportChapter
        {
            get
            {
                return this.reportChapter;
            }
            set
            {
                this.reportChapter = value;
            }
        }

        public string GetReportData
        {
            get
            {
                return this.getReportData;
            }
            set
            {
                this.getReportData = value;
            }
        }

        public string GetReportDataArgs
        {
            get
            {
                return this.getReportDataArgs;
            }
            set
            {
                this.getReportDataArgs = value;
            }
        }

        public ReportHeaders.ReportHeaderStyle ReportTitle
        {
            get
            {
                return this.reportTitle;
            }
            set
            {
                this.reportTitle = value;
            }
        }

        public ReportBlocks.TextBlock ReportSmallTitle
        {
            get
            {
                return this.reportSmallTitle;
            }
            set
            {
                this.reportSmallTitle = value;
            }
        }

        public ReportFooters.PageFooter ReportPageNum
        {
            get
            {
                return this.reportPageNum;
            }
            set
            {
                this.reportPageNum = value;
            }
        }

        public ReportTables.TableBlock ReportTableHeader
        {
            get
            {
                return this.reportTableHeader;
            }
            set
            {
                this.reportTableHeader = value;
            }
        }

        public ReportStyles.TextStyle ReportTableContent
        {
            get
            {
                return this.reportTableContent;
            }
            set
            {
                this.reportTableContent = value;
            }
        }

        public PrintCellModels.PrintCell ReportTableSubTotal
        {
            get
            {
                return this.reportTableSubTotal;
            }
            set
            {
                this.reportTableSubTotal = value;
            }
        }

        public ExtendedCellModels.ExtendedCell ReportTableSum
        {
            get
            {
                return this.reportTableSum;
            }
            set
            {
                this.reportTableSum = value;
            }
        }

        public string CalcMode
        {
            get
            {
                return this.calcMode;
            }
            set
            {
                this.calcMode = value;
            }
        }

        /// <summary>
        /// Kept per entry, apart from ReportFile.PdfPath and ZhengtiPdfName; nothing here combines
        /// them into a full path.
        /// </summary>
        public string PDFName
        {
            get
            {
                return this.pdfName;
            }
            set
            {
                this.pdfName = value;
            }
        }
    }
}
