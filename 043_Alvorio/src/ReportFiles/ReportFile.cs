/*
 * Holds the output options for one report file: type, watermark, page numbering, paths and the
 * CheckSoftNum string. It also links to its owning ProjectSettings, its ReportEntry list and a
 * list of extra PrintReport items. Every member only stores or returns its field, with no check,
 * default or derived value. Until a caller sets them, strings and references stay null and flags
 * stay false. The settings and entry links are plain references, so whoever builds the objects
 * must keep them in step with ProjectSettings.GetFiles and ReportEntry.GetFile.
 */
using System.Collections.Generic;

namespace ReportFiles
{
    internal class ReportFile
    {
        private string fileType;

        private string waterMark;

        private bool showPageNum;

        /// <summary>
        /// Nothing here ties this flag to zhengtiPdfName, so a name may be set while the flag is
        /// false, and the flag may be true with no name.
        /// </summary>
        private bool createZhengtiPdf;

        private string zhengtiPdfName;

        private string pdfPath;

        private string xmlPath;

        private ReportSettings.ProjectSettings settings;

        /// <summary>
        /// GetEntries returns this same List instance and SetEntries keeps the caller's list
        /// without copying, so adding to or removing from either reference changes what this object
        /// holds.
        /// </summary>
        private List<ReportModels.ReportEntry> entries;

        private List<App.Reporting.PrintReport> extraItems;

        private string checkSoftNum;

        public string FileType
        {
            get
            {
                return this.fileType;
            }
            set
            {
                this.fileType = value;
            }
        }

        public string WaterMark
        {
            get
            {
                return this.waterMark;
            }
            set
            {
                this.waterMark = value;
            }
        }

        public bool ShowPageNum
        {
            get
            {
                return this.showPageNum;
            }
            set
            {
                this.showPageNum = value;
            }
        }

        public bool CreateZhengtiPdf
        {
            get
            {
                return this.createZhengtiPdf;
            }
            set
            {
                this.createZhengtiPdf = value;
            }
        }

        public string ZhengtiPdfName
        {
            get
            {
                return this.zhengtiPdfName;
            }
            set
            {
                this.zhengtiPdfName = value;
            }
        }

        public string PdfPath
        {
            get
            {
                return this.pdfPath;
            }
            set
            {
                this.pdfPath = value;
            }
        }

        public string XmlPath
        {
            get
            {
                return this.xmlPath;
            }
            set
            {
                this.xmlPath = value;
            }
        }

        public ReportSettings.ProjectSettings GetSettings()
        {
            return this.settings;
        }

        /// <summary>
        /// Stores the back-reference without adding this object to m.GetFiles(), so the caller must
        /// link both sides; passing null clears the link.
        /// </summary>
        public void SetSettings(ReportSettings.ProjectSettings m)
        {
            this.settings = m;
        }

        public List<ReportModels.ReportEntry> GetEntries()
        {
            return this.entries;
        }

        public void SetEntries(List<ReportModels.ReportEntry> m)
        {
            this.entries = m;
        }

        public List<App.Reporting.PrintReport> GetExtraItems()
        {
            return this.extraItems;
        }

        public void SetExtraItems(List<App.Reporting.PrintReport> m)
        {
            this.extraItems = m;
        }

        public string CheckSoftNum
        {
            get
            {
                return this.checkSoftNum;
            }
            set
            {
                this.checkSoftNum = value;
            }
        }
    }
}
