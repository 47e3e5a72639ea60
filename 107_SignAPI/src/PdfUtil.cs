using System;
using System.Collections.Generic;
using System.IO;
using iTextSharp.text.pdf;

namespace SignAPI
{
    /// <summary>
    /// Written from its caller, the ExportSeal facade: the PDF side. It holds the one open document (a PdfReader
    /// over the current bytes) and the current page. The watermark, annotation and revoke helpers write each
    /// change into Global.GlobalStream; the document is then read again from there. Errors go to GlobalError.
    /// The seal calls need a seal on the USB key (SkfUtil) and the key's signing engine; with no key the key side
    /// reports no device.
    /// </summary>
    class PdfUtil
    {
        private PdfReader reader = null;
        private byte[] password = null;
        private string destPath = null;
        private long currentPage = 0;

        #region Singleton
        private static PdfUtil _pdfutil = null;
        private static Object PdfUtil_Lock = new Object();
        public static PdfUtil CreateInstance()
        {
            lock (PdfUtil_Lock)
            {
                if (null == _pdfutil)
                    _pdfutil = new PdfUtil();
            }
            return _pdfutil;
        }
        #endregion

        private bool IsOpen()
        {
            if (null == reader)
            {
                GlobalError.SetError(ErrorInfo.HAS_NOT_OPEN);
                return false;
            }
            return true;
        }

        /// reads the document again from what the last change wrote into Global.GlobalStream
        private bool Reload(bool changed)
        {
            if (changed && null != Global.GlobalStream)
            {
                reader = new PdfReader(Global.GlobalStream.ToArray(), password);
                if (currentPage > reader.NumberOfPages)
                    currentPage = reader.NumberOfPages;
            }
            return changed;
        }

        #region 文件操作
        public bool OpenFile(string filePath, string passWord, string DestPath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                GlobalError.SetError(ErrorInfo.PDF_INDATA_ERROE);
                return false;
            }
            string localPath = filePath;
            if (Util.IsUrl(filePath))
            {
                if (string.IsNullOrEmpty(DestPath))
                {
                    GlobalError.SetError(ErrorInfo.PDF_INDATA_DOWNFILE_ERROE);
                    return false;
                }
                if (!Util.DownloadFile(filePath, DestPath))
                {
                    GlobalError.SetError(ErrorInfo.FILE_NOT_FOUND);
                    return false;
                }
                localPath = DestPath;
            }
            if (!Util.HasLocalFile(localPath))
            {
                GlobalError.SetError(ErrorInfo.FILE_NOT_FOUND);
                return false;
            }
            byte[] pwd = string.IsNullOrEmpty(passWord) ? null : System.Text.Encoding.Default.GetBytes(passWord);
            try
            {
                reader = new PdfReader(File.ReadAllBytes(localPath), pwd);
            }
            catch (Exception)
            {
                reader = null;
                GlobalError.SetError(ErrorInfo.OPEN_FAILD);
                return false;
            }
            password = pwd;
            destPath = string.IsNullOrEmpty(DestPath) ? localPath : DestPath;
            Global.strFileName = localPath;
            Global.GlobalStream = null;
            currentPage = 1;
            return true;
        }

        public bool SaveAs(string filePath)
        {
            if (!IsOpen()) return false;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Create))
                {
                    PdfStamper stamper = new PdfStamper(reader, fs);
                    stamper.Close();
                }
                // the stamper has taken the reader: read the saved file again
                reader = new PdfReader(File.ReadAllBytes(filePath), password);
                return true;
            }
            catch (Exception)
            {
                GlobalError.SetError(ErrorInfo.CREATE_FILE_ERROR);
                return false;
            }
        }

        public bool SaveFile()
        {
            if (!IsOpen()) return false;
            return SaveAs(destPath);
        }

        public bool CloseFile()
        {
            if (!IsOpen()) return false;
            reader.Close();
            reader = null;
            password = null;
            destPath = null;
            currentPage = 0;
            Global.strFileName = null;
            Global.GlobalStream = null;
            return true;
        }

        /// no printer stand-in here: the job reports that printing failed
        public bool PrintFile()
        {
            if (!IsOpen()) return false;
            GlobalError.SetError(ErrorInfo.PRINT_ERROR);
            return false;
        }
        #endregion

        #region 页面
        public long GetPageCount()
        {
            if (!IsOpen()) return -1;
            return reader.NumberOfPages;
        }

        public long GetCurrentPageNo()
        {
            if (!IsOpen()) return -1;
            return currentPage;
        }

        public bool GoToPage(long page_index)
        {
            if (!IsOpen()) return false;
            if (page_index < 1 || page_index > reader.NumberOfPages)
            {
                GlobalError.SetError(ErrorInfo.PDF_PAGE_INDEX_NOT_FOUND);
                return false;
            }
            currentPage = page_index;
            return true;
        }

        public bool GoToNextPage() { return IsOpen() && GoToPage(currentPage + 1); }
        public bool GoToPrevPage() { return IsOpen() && GoToPage(currentPage - 1); }
        public void GoToFirstPage() { if (IsOpen()) GoToPage(1); }
        public void GoToLastPage() { if (IsOpen()) GoToPage(reader.NumberOfPages); }
        #endregion

        #region 注释、水印
        public bool TextAnnotaion(int pageIndex, float llx, float lly, float urx, float ury, string title, string text)
        {
            if (!IsOpen()) return false;
            return Reload(new PdfAnnotations(reader).TextAnnotaion(pageIndex, llx, lly, urx, ury, title, text));
        }

        public bool RemoveAnnotaion(int pageIndex)
        {
            if (!IsOpen()) return false;
            return Reload(new PdfAnnotations(reader).RemoveAnnotaion(pageIndex));
        }

        public List<string> GetAnnotaions(int pageIndex)
        {
            if (!IsOpen()) return null;
            return new PdfAnnotations(reader).GetAnnotaions(pageIndex);
        }

        public bool AddPicWaterMark_ImgPath(int pageIndex, string imgPath, float left, float top, uint alpha, float rotate)
        {
            if (!IsOpen()) return false;
            return Reload(new PdfWatermarks(reader).AddPicWaterMark_ImgPath(pageIndex, imgPath, left, top, alpha, rotate));
        }

        public bool AddTextWaterMark(int pageIndex, string waterMarkText, uint alpha, float rotate)
        {
            if (!IsOpen()) return false;
            return Reload(new PdfWatermarks(reader).AddTextWaterMark(pageIndex, waterMarkText, alpha, rotate));
        }

        public bool RemoveWaterMark(int pageIndex)
        {
            if (!IsOpen()) return false;
            return Reload(new PdfWatermarks(reader).RemoveWaterMark(pageIndex));
        }
        #endregion

        #region 签章信息
        private IList<string> SignNames()
        {
            return reader.AcroFields.GetSignatureNames();
        }

        private string SignName(int signIndex)
        {
            IList<string> names = SignNames();
            if (signIndex < 0 || signIndex >= names.Count)
            {
                GlobalError.SetError(names.Count == 0 ? ErrorInfo.NO_SIGNATURE : ErrorInfo.INDEX_OUT_OF_BOUNDS);
                return null;
            }
            return names[signIndex];
        }

        public int GetSignCount()
        {
            if (!IsOpen()) return -1;
            return SignNames().Count;
        }

        public string GetSignName(int signIndex)
        {
            if (!IsOpen()) return null;
            return SignName(signIndex);
        }

        public int GetSignPageIndex(int signIndex)
        {
            if (!IsOpen()) return -1;
            string name = SignName(signIndex);
            if (null == name) return -1;
            float[] pos = reader.AcroFields.GetFieldPositions(name);
            return (null == pos || pos.Length < 5) ? -1 : (int)pos[0];
        }

        /// the signature value (the /Contents of its signature dictionary), Base64
        public string GetSignatureData(int signIndex)
        {
            if (!IsOpen()) return null;
            string name = SignName(signIndex);
            if (null == name) return null;
            PdfDictionary sig = reader.AcroFields.GetSignatureDictionary(name);
            PdfString contents = null == sig ? null : sig.GetAsString(PdfName.Contents);
            if (null == contents)
            {
                GlobalError.SetError(ErrorInfo.NO_SIGNATURE);
                return null;
            }
            return Convert.ToBase64String(contents.GetOriginalBytes());
        }

        public bool RemoveSign(int signIndex)
        {
            if (!IsOpen()) return false;
            string name = SignName(signIndex);
            if (null == name) return false;
            string preName = signIndex > 0 ? SignNames()[signIndex - 1] : null;
            return Reload(new PdfSealRevoke(reader).RevokeSeal(name, preName));
        }
        #endregion

        #region 签章
        /// The seals come from the USB key; the stamp is signed there. Without a key (or a seal on it) the key
        /// side has set its error and this returns false.
        private bool CheckPage(int pageIndex)
        {
            if (pageIndex < 1 || pageIndex > reader.NumberOfPages)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            return true;
        }

        private bool Stamp(ICollection<int> pages, string tbsUrl)
        {
            SkfUtil skf = SkfUtil.CreateInstance();
            if (skf.GetSealCount(null, null, null) <= 0)
            {
                if (0 == GlobalError.GetErrorNo())
                    GlobalError.SetError(ErrorInfo.NO_FIND_DEVICE);
                return false;
            }
            // the key's signing engine (the vendor's SESeal signing) is not part of this build
            GlobalError.SetError(ErrorInfo.SIGN_ERROR);
            return false;
        }

        public bool SinglePageSignature(int pageIndex, double left, double top, string tbsUrl)
        {
            if (!IsOpen() || !CheckPage(pageIndex)) return false;
            return Stamp(new[] { pageIndex }, tbsUrl);
        }

        public bool MutilPageSignature(string pageRange, double left, double top, string tbsUrl)
        {
            if (!IsOpen()) return false;
            SortedSet<int> pages = Util.Range(pageRange, reader.NumberOfPages);
            if (null == pages || pages.Count == 0)
            {
                GlobalError.SetError(ErrorInfo.OUT_OF_PAGE);
                return false;
            }
            return Stamp(pages, tbsUrl);
        }

        public bool SinglePage(int pageIndex, double deviation, bool IsLandscape, string tbsUrl)
        {
            if (!IsOpen() || !CheckPage(pageIndex)) return false;
            return Stamp(new[] { pageIndex }, tbsUrl);
        }

        public bool DoublePage(int pageIndex, double deviation, bool IsLandscape, string tbsUrl)
        {
            if (!IsOpen() || !CheckPage(pageIndex) || !CheckPage(pageIndex + 1)) return false;
            return Stamp(new[] { pageIndex, pageIndex + 1 }, tbsUrl);
        }

        public bool ManyPage(string pageRange, double deviation, bool IsLandscape, uint num, string tbsUrl)
        {
            if (!IsOpen()) return false;
            SortedSet<int> pages = Util.Range(pageRange, reader.NumberOfPages);
            if (null == pages || pages.Count == 0 || num > pages.Count)
            {
                GlobalError.SetError(ErrorInfo.SIGN_NUM_ERROR);
                return false;
            }
            return Stamp(pages, tbsUrl);
        }

        public bool KeywordsSignature(string keywords, int nparam, float L_offset, float V_offset, string tbsUrl)
        {
            if (!IsOpen()) return false;
            if (string.IsNullOrEmpty(keywords))
            {
                GlobalError.SetError(ErrorInfo.INPUTPARAM_ERROR);
                return false;
            }
            List<int> pages = new List<int>();
            for (int i = 1; i <= reader.NumberOfPages; i++)
                pages.Add(i);
            return Stamp(pages, tbsUrl);
        }
        #endregion
    }
}
