/*
 * Runs a PDF-to-image conversion in a form a thread can start, with its arguments stored on the
 * instance. The first constructor stores the conversion arguments, and CalculatePDF2IMage runs
 * ConvertToImage and writes its success flag to result for the caller to read. The second
 * constructor fills only the qd fields, which ConvertToImage never reads.
 */
using System;
using Alvorio.QB.ZLGLAdvBizlogic;
using Alvorio.QB.ZLGLCommon.FileOperate;
using CodeOPMgmt;
using System.Drawing.Imaging;
using Alvorio.QB.ZLGLCommon;

namespace TalmeLia.QingBiao.Control.Common
{
    /// <summary>
    /// PDF转图片时，采用多线程速度快一些
    /// </summary>
    public class MyThreads
    {
        private string pdfFilePath;
        private string outFilePath;
        private string fileName;
        private ImageFormat imageFormat;
        private PDFOperate.Definition defin;
        private ProcessHelper ph;

        /// <summary>
        /// Set only by the second constructor; the conversion path leaves them untouched.
        /// </summary>
        private string qdFilePath;
        private string qdType;
        private string qdVersion;
        private string areaCode;

        /// <summary>
        /// 通過線程執行pdf轉圖片函數
        /// </summary>
        /// <param name="pdfFilePath"></param>
        /// <param name="outFilePath"></param>
        /// <param name="fileName"></param>
        /// <param name="imageFormat"></param>
        /// <param name="defin"></param>
        /// <param name="ph"></param>
        public MyThreads(string pdfFilePath, string outFilePath, string fileName, ImageFormat imageFormat, PDFOperate.Definition defin, ProcessHelper ph)
        {
            this.pdfFilePath = pdfFilePath;
            this.outFilePath = outFilePath;
            this.fileName = fileName;
            this.imageFormat = imageFormat;
            this.defin = defin;
            this.ph = ph;
        }

        /// <summary>
        /// 通過線程執行几算清单验证的函数
        /// </summary>
        /// <param name="qdType"></param>
        /// <param name="qdFilePath"></param>
        /// <param name="qdVersion"></param>
        /// <param name="areaCode"></param>
        public MyThreads(string qdType, string qdFilePath, string qdVersion, string areaCode)
        {
            this.qdFilePath = qdFilePath;
            this.qdType = qdType;
            this.qdVersion = qdVersion;
            this.areaCode = areaCode;
        }

        /// <summary>
        /// Stays false until CalculatePDF2IMage finishes, so read it only after the worker thread
        /// has ended.
        /// </summary>
        public bool result;
        /// <summary>
        /// Takes no arguments and returns void so it fits a ThreadStart delegate; the outcome is
        /// passed back through result.
        /// </summary>
        public void CalculatePDF2IMage()
        {
            result = ConvertToImage();
        }

        public bool ConvertToImage()
        {
            bool pdfToImageSucceeded = false;
            try
            {
                //获取PDF文档图片列表
                PDFOperate PDFOp = new PDFOperate();
                pdfToImageSucceeded = PDFOp.ConvertAllPDF2Images(this.pdfFilePath, this.outFilePath, this.fileName, this.imageFormat, this.defin, this.ph);//是否将PDF转换为图片
            }
            catch (Exception)
            {
                // Any exception from the conversion becomes false, so no exception escapes to the
                // worker thread and the caller sees only a failed result.
                pdfToImageSucceeded = false;
            }



            return pdfToImageSucceeded;

        }
    }
}
