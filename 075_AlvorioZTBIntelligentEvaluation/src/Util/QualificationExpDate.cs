/*
 * Extracts licence and certificate expiry dates from the bidders' qualification-review PDFs.
 * GetQualificationInfo empties a working folder, and CreateZiZhiFile renders the first pages of
 * each matching bid file into it as JPEG images. Each image is then sent as base64 to an OCR
 * service, and the returned text is searched for a certificate name and the latest date. Entries
 * that have a date are numbered and returned; an image whose OCR call fails is logged and skipped.
 * The working folder is shared state, so each call discards the images left by the previous call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using iTextSharp.text.pdf.parser;
using iTextSharp.text.pdf;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System.IO;
using System.Text.RegularExpressions;
using O2S.Components.PDFRender4NET;
using System.Drawing;
using System.Drawing.Imaging;
using Newtonsoft.Json;
namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class QualificationExpDate
    {
        /// <summary>
        /// Multiplier for the render argument: the enum value times 56 is passed to GetPageImage,
        /// so Ten gives 560.
        /// </summary>
        private enum Definition : int
        {
            One = 1, Two = 2, Three = 3, Four = 4, Five = 5,
            Six = 6, Seven = 7, Eight = 8, Nine = 9, Ten = 10
        }


        private ZTBIntelEvalHelper ztbHelper;
        /// <summary>
        /// Read once, when the object is created, from AppStartupPath in the global cache.
        /// </summary>
        private string ziZhiFilePath = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath+@"Temp\QB\ZiZhiFile";
        public QualificationExpDate(ZTBIntelEvalHelper helper) 
        {
            ztbHelper = helper;
        }

        public List<QualificationInfoEntity> GetQualificationInfo()
        {
            //创建资质文件夹
            if (Directory.Exists(ziZhiFilePath))
            {
                // The recursive delete removes images from earlier runs, so only the pages
                // rendered by this call are scanned.
                Directory.Delete(ziZhiFilePath, true);
            }
            Directory.CreateDirectory(ziZhiFilePath);
            CreateZiZhiFile();
            List<QualificationInfoEntity> rst = new List<QualificationInfoEntity>();
            // Xu follows the order in which Directory.GetFiles returns the images.
            foreach (string s in Directory.GetFiles(ziZhiFilePath))
            {
                try
                {
                    QualificationInfoEntity entity = GetQualificationInfoByImgPath(s);
                    // A null entity means no certificate name was found. "0001-01-01" is
                    // default(DateTime) formatted, meaning the OCR text held no date.
                    if (entity != null && entity.ZiZhiExpDate != "0001-01-01") rst.Add(entity);
                    
                }
                catch (Exception ex)
                {
                    // A single failed image does not stop the remaining images from being
                    // processed.
                    Log.Write2LogFiles("调用OCR接口识别图片失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
            for (int i = 0; i < rst.Count; i++)
                rst[i].Xu = i + 1;
            return rst;
        }

        public void CreateZiZhiFile()
        {
            // Only bid files whose name contains 资格审查 and whose path contains .pdf are rendered.
            string strFilters = "  FileName like '%资格审查%' and FilePath like '%.pdf%' ";
            List<PingBiao_TB_TechFile> listTBTechFile = PingBiao_TB_TechFile.QueryList(ztbHelper.DBOptBase,
                                                                                            strFilters,
                                                                                            new DBCmdParameter()
                                                                                            {
                                                                                                FieldName = "BiaoDuanGuid",
                                                                                                DbType = System.Data.DbType.String,
                                                                                                Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid
                                                                                            });
            if(listTBTechFile.Count>0)
            {
                foreach (PingBiao_TB_TechFile p in listTBTechFile)
                {
                    string path = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath+p.FilePath.Substring(1);
                    string name = p.FileName;
                    // Renders pages 1 to 6 at Definition.Ten. Page 3 of a file named X is saved as
                    // "Xzizhi3.Jpeg", because ImageFormat.Jpeg.ToString() gives "Jpeg".
                    ConvertPDFToImage(path, ziZhiFilePath, name + "zizhi", 1, 6, ImageFormat.Jpeg,Definition.Ten);
                }
            }
        }

        /// <summary>
        /// 转换pdf为图片
        /// </summary>
        /// <param name="pdfInputPath">PDF文件路径</param>
        /// <param name="imageOutputPath">图片输出路径</param>
        /// <param name="imageName">图片名称，形如“demo_thumb_”</param>
        /// <param name="startPageNum">从PDF文件的第几页开始转换</param>
        /// <param name="endPageNum">从PDF文件的第几页开始停止转换</param>
        private void ConvertPDFToImage(string pdfInputPath, string imageOutputPath, string imageName,
                                        int startPageNum, int endPageNum, ImageFormat imageFormat,Definition definition)
        {
            PDFFile pdfFile = PDFFile.Open(pdfInputPath);
            // Clamps the page range to the document: start is at least 1, end is at most
            // PageCount, and the two are swapped if reversed. For example, a 4-page file given the
            // range 1 to 6 is rendered as pages 1 to 4.
            if (startPageNum <= 0)
            {
                startPageNum = 1;
            }
            if (endPageNum > pdfFile.PageCount)
            {
                endPageNum = pdfFile.PageCount;
            }
            if (startPageNum > endPageNum)
            {
                int tempPageNum = startPageNum;
                startPageNum = endPageNum;
                endPageNum = tempPageNum;
            }
            //开始逐页读取PDF文件
            for (int i = startPageNum; i <= endPageNum; i++)
            {
                // A page that fails to render or save is skipped silently, and the loop moves on
                // to the next page.
                try
                {
                    // The loop counts pages from 1 and passes i - 1 as the page index.
                    Bitmap pageImage = pdfFile.GetPageImage(i - 1, ((int)definition) * 56);
                    string path = imageOutputPath + "\\" + imageName + i.ToString() + "." + imageFormat.ToString();
                    pageImage.Save(path, imageFormat);
                    pageImage.Dispose();
                }
                catch
                {

                }
            }
            pdfFile.Dispose();
        }

        /// <summary>
        /// Decodes an encoded image held in memory and saves it under the working folder with the
        /// given name.
        /// </summary>
        private void BytesToImage(byte[] buffer,string imgName)
        {
            Image image;
            MemoryStream ms = new MemoryStream(buffer);
            image = Image.FromStream(ms);
            image.Save(ziZhiFilePath + "\\" + imgName);
        }

        /// <summary>
        /// Saves the image behind an iTextSharp image-render event as a Bitmap under the working
        /// folder. Nothing is saved when GetDrawingImage returns null.
        /// </summary>
        private void RenderImage(ImageRenderInfo renderInfo,string imgName)
        {
            iTextSharp.text.pdf.parser.PdfImageObject image = renderInfo.GetImage();
            using (Image dotNetImg = image.GetDrawingImage())
            {
                 if (dotNetImg != null)    
                 {    
                     using (MemoryStream msImg = new MemoryStream())
                     {
                         dotNetImg.Save(msImg, System.Drawing.Imaging.ImageFormat.Tiff);
                         Bitmap saveImage = new Bitmap(dotNetImg);
                         saveImage.Save(ziZhiFilePath + "\\" + imgName);
                     }
                   
                 }   
             }   
        }

        /// <summary>
        /// Returns null unless the OCR text contains 营业执照, 资质证书 or 安全生产许可证. The name checks run in
        /// that order and each later match overwrites the earlier one, so text containing both 营业执照
        /// and 安全生产许可证 is named 安全生产许可证.
        /// </summary>
        public QualificationInfoEntity GetQualificationInfoByImgPath(string imgFilePath)
        {
            QualificationInfoEntity rst = null;
            Dictionary<string, object> pars = new Dictionary<string, object>();
            string strData = ImgToBase64String(imgFilePath);

            pars.Add("picture", strData);
            pars.Add("type", "5");
            string strBodyParams = JsonConvert.SerializeObject(pars);
            // The whole response string is searched below, not a parsed field of it.
            string str = (new Http()).Post(" http://ocr.example/tyocr/area64", strBodyParams,"UTF-8");
            
       
            if (str.Contains("营业执照") || str.Contains("资质证书") || str.Contains("安全生产许可证"))
            {
                rst = new QualificationInfoEntity();
                if (str.Contains("营业执照")) rst.ZiZhiName = "营业执照";
                if (str.Contains("资质证书")) rst.ZiZhiName = "资质证书";
                if (str.Contains("安全生产许可证")) rst.ZiZhiName = "安全生产许可证";
                // Any occurrence of 长期 marks the certificate as long-term and skips date parsing
                // entirely.
                if(str.Contains("长期"))
                {
                    rst.ZiZhiExpDate = "长期有效";
                    rst.IfOutDate = false;
                }
                else
                {
                    // Matches dates such as yyyy-M-d or yyyy年M月d日, with a one- or two-digit month
                    // and day and an optional trailing 日.
                    Regex reg = new Regex("\\d{4}(-|年)\\d{1,2}(-|月)\\d{1,2}日?", RegexOptions.Singleline);
                    MatchCollection result = reg.Matches(str);
                    DateTime maxDate = default(DateTime);
                    // Keeps the latest matched date, so an image showing an issue date and a later
                    // expiry date yields the expiry date. With no match, maxDate stays
                    // default(DateTime) and is formatted as "0001-01-01".
                    for (int i = 0; i < result.Count; i++)
                    {
                        if (i == 0)
                        {
                            maxDate = Convert.ToDateTime(result[i].Groups[0].Value);
                        }
                        else
                        {
                            DateTime curDate = Convert.ToDateTime(result[i].Groups[0].Value);
                            if (DateTime.Compare(curDate, maxDate) > 0)
                            {
                                maxDate = curDate;
                            }
                        }
                    }
                    rst.ZiZhiExpDate = maxDate.ToString("yyyy-MM-dd");
                    // The parsed expiry falls at midnight, so an expiry dated today already counts
                    // as out of date once the day has started.
                    rst.IfOutDate = (DateTime.Compare(Convert.ToDateTime(rst.ZiZhiExpDate), DateTime.Now) < 0) ? true : false;
                }
                
            }
            return rst;
        
        }

        /// <summary>
        /// 提取截止日期
        /// </summary>
        /// <param name="imgFilePath"></param>
        /// <returns></returns>
        public string GetExpDateByImgPath(string imgFilePath)
        {
            Dictionary<string, object> pars = new Dictionary<string, object>();
            string strData = ImgToBase64String(imgFilePath);

            pars.Add("picture", strData);
            pars.Add("type", "5");
            string strBodyParams = JsonConvert.SerializeObject(pars);
            string str = (new Http()).Post("http://ocr-internal.example:9001/tyocr/area64", strBodyParams, "UTF-8");

            Regex reg = new Regex("\\d{4}(-|年)\\d{1,2}(-|月)\\d{1,2}日?", RegexOptions.Singleline);

            MatchCollection result1 = reg.Matches(str);
            DateTime maxDate = default(DateTime);
            for (int i = 0; i < result1.Count; i++)
            {
                if (i == 0)
                {
                    maxDate = Convert.ToDateTime(result1[i].Groups[0].Value);
                }
                else
                {
                    DateTime curDate = Convert.ToDateTime(result1[i].Groups[0].Value);
                    if (DateTime.Compare(curDate, maxDate) > 0)
                    {
                        maxDate = curDate;
                    }
                }
            }
            return maxDate.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Re-encodes any readable image as JPEG in memory, so the OCR service always receives JPEG
        /// bytes in base64.
        /// </summary>
        private string ImgToBase64String(String imgFile)
        {
            MemoryStream ms = new MemoryStream();
            using (Bitmap bmp = new Bitmap(imgFile))
            {
                bmp.Save(ms, ImageFormat.Jpeg);
            }

            Byte[] imgbyte = new byte[ms.Length];
            //定位并读取资源，起始点为0 0，读取长度为流的长度
            ms.Position = 0;
            ms.Read(imgbyte, 0, (int)ms.Length);
            ms.Close();
            return Convert.ToBase64String(imgbyte);
        }

    }
}
