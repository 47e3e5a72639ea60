/*
 * Holds the state of one file in a list: an index string, a path, a file name and a second "box"
 * file name, plus integer flags, hash-related strings, a seal file path and a page count. The
 * constructor sets every starting value. Each field is then read and written through its own
 * get/set pair, with no validation or cross-field checks. The one exception is isseal, which can
 * only be raised to 1.
 */
using System;

namespace ElectronicSeal
{
    class FileListSource
    {
        private String index;
        private String filepath;
        private String filename;
        private String boxfilename;
        private int fileisseal;
        private int isseal;
        private String hashfilename;
        private String tmpfilehash;
        private String sealfilepath;
        private int pagenum;
        private int filestatusR;
        private int fileqfseal = 0;
        private int fileqfchkbutton = 1;

        /// <summary>
        /// Starts every record with both seal flags at 0, empty hash and seal-path strings, a page
        /// count of 0 and filestatusR at -1, so -1 marks a status no caller has set yet unless a
        /// caller stores -1 itself.
        /// </summary>
        public FileListSource(String i_index, string i_filepath, string i_filename, string i_boxfilename)
        {
            this.index = i_index;
            this.filepath = i_filepath;
            this.filename = i_filename;
            this.boxfilename = i_boxfilename;
            this.fileisseal = 0;
            this.isseal = 0;
            this.hashfilename = "";
            this.tmpfilehash = "";
            this.sealfilepath = "";
            this.pagenum = 0;
            this.filestatusR = -1;
            // Repeats the field initializers, so the constructor alone fixes every starting value;
            // fileqfchkbutton starts at 1, unlike the other flags.
            this.fileqfseal = 0;
            this.fileqfchkbutton = 1;
        }

        public void setBoxFName(string boxtmpfile)
        {
            this.boxfilename = boxtmpfile;
        }
        public string getBoxFName()
        {
            return this.boxfilename;
        }
        public void setFName(string i_filename)
        {
            this.filename = i_filename;
        }
        public string getFName()
        {
            return this.filename;
        }
        public void setFPath(string i_filepath)
        {
            this.filepath = i_filepath;
        }
        public string getFPath()
        {
            return this.filepath;
        }
        public void setFIndex(String i_index)
        {
            this.index = i_index;
        }
        public String getFIndex()
        {
            return this.index;
        }
        public void setFIsseal(int i_iseal)
        {
            this.fileisseal = i_iseal;
        }
        public int getFIsseal()
        {
            return this.fileisseal;
        }
        /// <summary>
        /// Takes no argument: isseal can only become 1, and no method here returns it to 0.
        /// </summary>
        public void setIsseal()
        {
            this.isseal = 1;
        }
        public int getIsseal()
        {
            return this.isseal;
        }
        public void sethashfilename(string hashtmpfile)
        {
            this.hashfilename = hashtmpfile;
        }
        public string gethashfilename()
        {
            return this.hashfilename;
        }
        public void setfilehash(string filehashdata)
        {
            this.tmpfilehash = filehashdata;
        }
        public string getfilehash()
        {
            return this.tmpfilehash;
        }
        public void setsealfilepath(String sealfilepath)
        {
            this.sealfilepath = sealfilepath;
        }
        public String getsealfilepath()
        {
            return this.sealfilepath;
        }
        public void setPageNum(int i_pagenum)
        {
            this.pagenum = i_pagenum;
        }
        public int getPageNum()
        {
            return this.pagenum;
        }
        /// <summary>
        /// Accepts any int, including -1, the constructor's unset value.
        /// </summary>
        public void setFilestatusR(int i_filestatusR)
        {
            this.filestatusR = i_filestatusR;
        }
        public int getFilestatusR()
        {
            return this.filestatusR;
        }
        public void setFileqfseal(int i_fileqfseal)
        {
            this.fileqfseal = i_fileqfseal;
        }
        public int getFileqfseal()
        {
            return this.fileqfseal;
        }
        public void setFileqfchkbutton(int i_fileqfchkbutton)
        {
            this.fileqfchkbutton = i_fileqfchkbutton;
        }
        public int getFileqfchkbutton()
        {
            return this.fileqfchkbutton;
        }
    }
}
