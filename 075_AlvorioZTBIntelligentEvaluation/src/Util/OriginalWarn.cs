/*
 * Finds passages in a tender PDF that contain a keyword, by default "原件". The parameterless
 * GetOriginalWarnInfo looks up the section's tender body file in the database, builds its local
 * path, and hands it to the overload that takes a path and a keyword. That overload extracts each
 * page's text with iTextSharp and tests the keyword regex against it. On pages that match,
 * CutContent splits the text into fragments at punctuation, and each fragment that matches on its
 * own becomes an OriginalWarnEntity labelled with its page. The results are numbered from 1 in the
 * order they are found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.ZTBIntelligentEvaluation.Entity;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using System.Text.RegularExpressions;
using Alvorio.ZTBIntelligentEvaluation.DataBase.DBEntity;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace Alvorio.ZTBIntelligentEvaluation.Util
{
    public class OriginalWarn
    {
        private ZTBIntelEvalHelper ztbHelper;
        public OriginalWarn(ZTBIntelEvalHelper helper) 
        {
            ztbHelper = helper;
        }

        /// <summary>
        /// 获取原件注明的信息
        /// </summary>
        /// <returns></returns>
        public List<OriginalWarnEntity> GetOriginalWarnInfo(string PdfPath, string KeyWords)
        {
            List<OriginalWarnEntity> rst = new List<OriginalWarnEntity>();
            PdfReader reader = new PdfReader(PdfPath);
            int pageNum = reader.NumberOfPages;
            for (int i = 1; i <= pageNum;i++)
            {
                ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                // Spaces and line breaks are removed, so a keyword broken across lines in the PDF
                // still matches as one run of text.
                string currentText = PdfTextExtractor.GetTextFromPage(reader, i, strategy).Replace(" ", "").Replace("\n", "");
                // Drops as many leading characters as the page number has digits, for example 2
                // characters on page 12. A page whose text is shorter than that is left whole.
                if (currentText.Length >= i.ToString().Length) currentText = currentText.Substring(i.ToString().Length);
                Regex reg = new Regex(KeyWords,RegexOptions.Singleline);
                // The whole page is tested first, so pages without the keyword are never split
                // into fragments.
                if(reg.IsMatch(currentText))
                {
                    List<string> temp = CutContent(currentText);
                    foreach(string str in temp)
                    {
                        if (reg.IsMatch(str))
                        {
                            OriginalWarnEntity entity = new OriginalWarnEntity();
                            // The page label has the form 第N页, with N counted from 1.
                            entity.PageNo = "第"+i.ToString()+"页";
                            entity.Details = str;
                            rst.Add(entity);
                        }
                    }

                }

            }
            reader.Close();
            return rst;
        }

        /// <summary>
        /// Returns an empty list when no file name matches. When several files match, only the
        /// first row returned is used.
        /// </summary>
        public List<OriginalWarnEntity> GetOriginalWarnInfo()
        {
            List<OriginalWarnEntity> rst = new List<OriginalWarnEntity>();

            //获取招标文件正文路径
            string filters = "  FileName like '%招标文件正文%' or FileName like '%正文%' ";
            // The filter matches any name containing 正文, which already covers 招标文件正文. The section
            // comes from BiaoDuanGuid in the global cache.
            List<DataBase.DBEntity.PingBiao_ZB_TechFile> listZBTechFile = DataBase.DBEntity.PingBiao_ZB_TechFile.QueryList(ztbHelper.DBOptBase,
                                                                                                                                filters,
                                                                                                                                new DBCmdParameter()
                                                                                                                                {
                                                                                                                                    FieldName = "BiaoDuanGuid",
                                                                                                                                    DbType = System.Data.DbType.String,
                                                                                                                                    Value = ZTBIntelligentEvaluationGlobalCache.Instance.BiaoDuanGuid
                                                                                                                                });
            if(listZBTechFile.Count>0)
            {
                // Drops the first character of the stored FilePath before appending the rest to
                // AppStartupPath.
                string path = ZTBIntelligentEvaluationGlobalCache.Instance.AppStartupPath + listZBTechFile[0].FilePath.Substring(1);
                rst = GetOriginalWarnInfo(path, "原件");
            }
            // Xu is assigned after every page has been scanned, giving 1, 2, 3 in page order and
            // then fragment order.
            for (int i = 0; i < rst.Count; i++)
                rst[i].Xu = i + 1;
            return rst;
        }

        /// <summary>
        /// Splits at the full-width full stop first, then at the full-width semicolon, then at a
        /// colon. It moves to a lower level only inside pieces that contain that mark. The
        /// full-width colon takes priority over the ASCII colon, so a piece containing both is
        /// split only at '：'. For example, "A。B；C：D" gives "A", "B", "C", "D". Empty pieces
        /// produced by Split, such as the one after a final '。', are kept.
        /// </summary>
        private List<string> CutContent(string content)
        {
            List<string> rst = new List<string>();
            if(content.Contains("。"))
            {
                foreach(string s in content.Split(new Char[] { '。' }))
                {
                    if(s.Contains("；"))
                    {
                        foreach(string ss in s.Split(new Char[] { '；' }))
                        {
                            if(ss.Contains("："))
                            {
                                foreach(string sss in ss.Split(new Char[] { '：' }))
                                {
                                    rst.Add(sss);
                                }
                            }
                            else if(ss.Contains(":"))
                            {
                                foreach (string sss in ss.Split(new Char[] { ':' }))
                                {
                                    rst.Add(sss);
                                }
                            }
                            else
                            {
                                rst.Add(ss);
                            }
                        }
                    }
                    else if(s.Contains("："))
                    {
                        foreach (string ss in s.Split(new Char[] { '：' }))
                        {
                            rst.Add(ss);
                        }
                    }
                    else if (s.Contains(":"))
                    {
                        foreach (string ss in s.Split(new Char[] { ':' }))
                        {
                            rst.Add(ss);
                        }
                    }
                    else
                    {
                        rst.Add(s);
                    }
                }
            }
            else if(content.Contains("；"))
            {
                foreach (string s in content.Split(new Char[] { '；' }))
                {
                    if (s.Contains("："))
                    {
                        foreach (string ss in s.Split(new Char[] { '：' }))
                        {
                            rst.Add(ss);
                        }
                    }
                    else if (s.Contains(":"))
                    {
                        foreach (string ss in s.Split(new Char[] { ':' }))
                        {
                            rst.Add(ss);
                        }
                    }
                    else
                    {
                        rst.Add(s);
                    }
                }
            }
            else if(content.Contains("："))
            {
                foreach (string s in content.Split(new Char[] { '：' }))
                {
                    rst.Add(s);
                }
            }
            else if (content.Contains(":"))
            {
                foreach (string s in content.Split(new Char[] { ':' }))
                {
                    rst.Add(s);
                }
            }
            else
            {
                // With no delimiter present, the whole text becomes a single fragment.
                rst.Add(content);
            }

            return rst;
        }
    }
}
