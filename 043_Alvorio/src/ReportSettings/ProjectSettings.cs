/*
 * Carries project-level report options and the list of ReportFile objects that make up the run.
 * The options are project type, BiaoDuanType, DQInfo, version, config and class names, and output
 * flags. All properties are thin get/set wrappers over fields, with no checks, defaults or derived
 * values, so booleans start false and strings and the file list start null. Each ReportFile can
 * point back here through ReportFile.SetSettings. SetFiles does not set that link, so callers keep
 * both directions consistent.
 */
using System;
using System.Collections.Generic;

namespace ReportSettings
{
    internal class ProjectSettings
    {
        private string projectType;

        private string biaoDuanType;

        private string dqInfo;

        private string version;

        private bool useNewConfig;

        private string className;

        private bool isInitialQdDeRcj;

        /// <summary>
        /// A public field rather than a property, so code reads and writes it directly; unlike the
        /// other options it has no accessor.
        /// </summary>
        public string outputFolder;

        private bool createPdfs;

        private bool createDataXml;

        private string createChap;

        private bool removeDwgcChapter;

        /// <summary>
        /// GetFiles returns this exact list and SetFiles keeps the caller's list without copying,
        /// so later changes through either reference show in both. Until SetFiles runs, GetFiles
        /// returns null.
        /// </summary>
        private List<ReportFiles.ReportFile> files;

        public string ProjectType
        {
            get
            {
                return this.projectType;
            }
            set
            {
                this.projectType = value;
            }
        }

        public string BiaoDuanType
        {
            get
            {
                return this.biaoDuanType;
            }
            set
            {
                this.biaoDuanType = value;
            }
        }

        public string DQInfo
        {
            get
            {
                return this.dqInfo;
            }
            set
            {
                this.dqInfo = value;
            }
        }

        public string Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }

        public bool UseNewConfig
        {
            get
            {
                return this.useNewConfig;
            }
            set
            {
                this.useNewConfig = value;
            }
        }

        public string ClassName
        {
            get
            {
                return this.className;
            }
            set
            {
                this.className = value;
            }
        }

        public bool IsInitialQdDeRcj
        {
            get
            {
                return this.isInitialQdDeRcj;
            }
            set
            {
                this.isInitialQdDeRcj = value;
            }
        }

        /// <summary>
        /// CreatePdfs and CreateDataXml are independent flags; nothing in this class makes either
        /// depend on the other or on outputFolder.
        /// </summary>
        public bool CreatePdfs
        {
            get
            {
                return this.createPdfs;
            }
            set
            {
                this.createPdfs = value;
            }
        }

        public bool CreateDataXml
        {
            get
            {
                return this.createDataXml;
            }
            set
            {
                this.createDataXml = value;
            }
        }

        public string CreateChap
        {
            get
            {
                return this.createChap;
            }
            set
            {
                this.createChap = value;
            }
        }

        public bool RemoveDwgcChapter
        {
            get
            {
                return this.removeDwgcChapter;
            }
            set
            {
                this.removeDwgcChapter = value;
            }
        }

        public List<ReportFiles.ReportFile> GetFiles()
        {
            return this.files;
        }

        public void SetFiles(List<ReportFiles.ReportFile> m)
        {
            this.files = m;
        }
    }
}
