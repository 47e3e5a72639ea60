/*
 * Builds one PDF report for a project from config_report.xml entries chosen by region info,
 * version and file type. StartCreatePdf_Config picks the matching report tree, opens a PdfCommon
 * writer, inserts the caller's external PDFs and writes project-level reports, then gives each
 * selected unit project its own chapter of unit-level reports. Before a unit's reports are
 * written, Initial_QdDeRcj links its resource rows to the summary rows through ClRef and copies
 * extra fields into DicData, with Initial_PbRcj doing the same for the summary rows' own children.
 * GetDataString turns one DataConfig into cell text from static, merge, cal, plain-key or CalData
 * rules.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using System.Data;
using DataBaseInterFace.Model;
using DataBaseInterFace;
using System.Linq;
using System.IO;

namespace Alvorio.CreatePdf {

	public partial class CreatePdf : ICreatePdf, IInit
	{
		// fields of this class (path, log, curDwgc) are declared in CreatePdf.cs, datacommon in CreatePdf.Init.cs

		public bool StartCreatePdf_Config(XmData xm, string outPath, string smPdfPath, string coverPdfPath, string ProjectType, string BiaoDuanType,string DQInfo, string FileType, bool needZhdjfx, string[] arrPdfPath = null) 
		{
			// pdfCommon is declared outside the try so the catch block can still close a writer
			// that was already created.
			PdfCommon pdfCommon = null;
			try
			{
				string guildPdfPath = null;
				// A one-element arrPdfPath is a single guide PDF reused for every QtExcel entry. A
				// longer array is read by position, so the nth QtExcel entry uses arrPdfPath[n]
				// and the array needs at least as many elements as there are QtExcel entries.
				if(arrPdfPath != null && arrPdfPath.Length == 1)
				{
					guildPdfPath = arrPdfPath[0];
				}

				// An empty list means the config in the folder held by path gave no report trees,
				// so nothing can be built.
				List<ReportTree> listReportTree = ReportConfig.LoadReportConfig2(path, log);
				if(listReportTree.Count==0) 
				{
					log.WriteLog("config_report.xml配置异常");
					return false;
				}
				List<ReportTree> listReportTreeEx = listReportTree;
				// Unknown DQInfo falls back to "", so trees with an empty DQInfo act as the
				// default. For example, DQInfo "X" with no match searches for "" instead, and the
				// second check fails only if that default is missing too.
				if(!listReportTreeEx.Exists(o => { return o.DQInfo == DQInfo; }))
				{
					log.WriteLog("config_report.xml未配置DQInfo为"+DQInfo+"的配置项");
					DQInfo="";
				}
				listReportTreeEx = listReportTreeEx.FindAll (o => { return o.DQInfo == DQInfo; });
				if(listReportTreeEx==null || listReportTreeEx.Count==0)  
				{
					log.WriteLog("config_report.xml未配置DQInfo为"+DQInfo+"的配置项");
					return false;
				}
				// Version comes from project info first, then bid info, and stays "" when neither
				// has it.
				string Version="";
				if(xm.Xmxx.DicData.ContainsKey("Version"))
				{
					Version=xm.Xmxx.DicData["Version"];
				}
				else if(xm.Ztbxx.DicData.ContainsKey("Version"))
				{
					Version=xm.Ztbxx.DicData["Version"];
				}
				// Same fallback as DQInfo: an unmatched version is retried as "", so an empty
				// Version that finds nothing is logged twice before returning false.
				ReportTree reportTree = listReportTreeEx.Find (o => {
					return o.Version == Version;
				});
				if(reportTree==null)
				{
					log.WriteLog("config_report.xml未配置Version为"+Version+"的配置项");
					Version="";
				}
				reportTree = listReportTreeEx.Find (o => {
					return o.Version == Version;
				});
				if(reportTree==null)
				{
					log.WriteLog("config_report.xml未配置Version为"+Version+"的配置项");
					return false;
				}
				ReportBt reportBt = reportTree.listReportBt.Find(o=> {
					return o.FileType == FileType;});
				if (reportBt == null) 
				{
					log.WriteLog("config_report.xml未配置FileType为" + FileType + "的配置项");
					return false;
				}
				// Only entries flagged IsPrint or IsAdd take part, and their config order becomes
				// the order of the content in the PDF.
				List<Report2> list = reportBt.listReport2.FindAll(o => { return o.IsPrint || o.IsAdd; });
				if(list==null || list.Count==0)
				{
					log.WriteLog("config_report.xml未配置打印或添加的配置项");
					return false;
				}
			
				// A4 with 36-point margins on all four sides; a null pdfwriter means the output
				// file could not be created.
				pdfCommon = new PdfCommon(outPath, iTextSharp.text.PageSize.A4, 36, 36, 36, 36,log);
				if(pdfCommon.pdfwriter == null)
				{
					log.WriteLog("创建PDF文件异常:文件被占用或输出路径权限不足");
					return false;
				}
				if(!string.IsNullOrEmpty(reportBt.WaterMark))
				{
					// The watermark file path is relative to the config folder and is set before
					// the document is opened.
					pdfCommon.AddWaterMark(Path.Combine(path,reportBt.WaterMark),reportBt.ShowPageNum);
				}
				if(!pdfCommon.OpenPdf()) 
				{
					log.WriteLog("打开PDF文件异常");
					pdfCommon.ClosePdf();
					return false;
				}

				bool isok = true;

				// Counts project-level QtExcel entries so each one takes the next array element.
				int ListPdfIndex = 0;
				// The project-level pass handles only these five entry kinds: Fm_Out and Zsm_Out
				// insert the caller's cover and description PDFs when IsAdd, and Fm and PDFSimple
				// render from xm when IsPrint.
				foreach(Report2 item in list.FindAll(km=> { return km.ReportGuid=="Fm_Out" || km.ReportGuid=="Zsm_Out" || km.ReportGuid=="Fm"
						|| km.ReportGuid=="PDFSimple" || km.ReportGuid=="QtExcel"; }))
				{
					switch (item.ReportGuid)
					{
						case "Fm_Out":
							if(item.IsAdd)
								pdfCommon.InsertPDF(coverPdfPath, item.ReportChapter);
							break;
						case "Zsm_Out":
							if(item.IsAdd)
								pdfCommon.InsertPDF(smPdfPath, item.ReportChapter);
							break;
						case "Fm":
							if(item.IsPrint)
								isok=WriteFm(xm, item, pdfCommon);
							break;
						case "PDFSimple":
							if(item.IsPrint)
								isok=WritePdf_Simple(xm, item, pdfCommon);
							break;
						case "QtExcel":
							if(arrPdfPath!=null)
							{
								if(arrPdfPath.Length==1)
								{
									if(item.IsAdd && !string.IsNullOrEmpty(guildPdfPath))
										pdfCommon.InsertPDF(guildPdfPath, item.ReportChapter);
								}
								else
								{
									if(item.IsAdd && !string.IsNullOrEmpty(arrPdfPath[ListPdfIndex]))
										pdfCommon.InsertPDF(arrPdfPath[ListPdfIndex], item.ReportChapter);
								}
								ListPdfIndex++;
							}
							break;
						default:
							break;
					}
					// A false result from a writer stops the remaining project-level entries.
					if(!isok)break;
				}

				// Each selected unit project gets one chapter titled "Bh[Mc]".
				foreach(Dwgc dwgc in xm.gGcList.FindAll(o=>{return o.IsSelected;})) 
				{
					// The result is not checked here, so unmatched resource codes are only logged
					// and the reports are still written.
					Initial_QdDeRcj(dwgc);

					iTextSharp.text.Chapter chapter = pdfCommon.CreateChapter((dwgc.Bh+"["+dwgc.Mc+"]"), true);
					// For Lb 2 the unit is skipped with no chapter when no entry is flagged
					// IsByDanWeiGongCheng; otherwise its chapter is added with no reports. Units
					// with any other Lb besides 2 or 3 also get an empty chapter.
					if(dwgc.Lb==2) 
					{
						if(list.FindAll(km=> { return km.IsByDanWeiGongCheng; }).Count==0)
							continue;
					}
					else if(dwgc.Lb==3) 
					{
						if(xm.isByDwgc)
							DataOperate.InitialDwgc(dwgc);
						// curDwgc is set before the writers run so other members can read the unit
						// being written.
						curDwgc = dwgc;
						// The index restarts at 0 for every unit, so each unit reuses the same
						// arrPdfPath elements in the same order.
						int ListPdfIndexEx = 0;
						foreach(Report2 item in list.FindAll(km=> { return km.ReportGuid=="PDFSimple" || km.ReportGuid=="PDFComplex" ||
								km.ReportGuid=="QtExcel"; }))
						{
							switch (item.ReportGuid)
							{
								case "PDFSimple":
									if(item.IsPrint)
										isok=WritePdf_Simple(dwgc, chapter, item, pdfCommon);
									break;
								case "PDFComplex":
									if(item.IsPrint)
										isok=WritePdf_Complex(dwgc, chapter, item, pdfCommon);
									break;
								case "QtExcel":
									if(arrPdfPath!=null)
									{
										if(arrPdfPath.Length==1)
										{
											if(item.IsAdd && !string.IsNullOrEmpty(guildPdfPath))
												pdfCommon.InsertPDF(guildPdfPath, item.ReportChapter);
										}
										else
										{
											if(item.IsAdd && !string.IsNullOrEmpty(arrPdfPath[ListPdfIndexEx]))
												pdfCommon.InsertPDF(arrPdfPath[ListPdfIndexEx], item.ReportChapter);
										}
										ListPdfIndexEx++;
									}
									break;
								default:
									break;
							}
							if(!isok)break;
						}	
					}
					// A failed writer stops before its chapter is added; the PDF is then closed
					// and false returned.
					if(!isok)break;
					// The chapter is added to the document only after all of its reports have been
					// written into it.
					pdfCommon.document.Add(chapter);
				}
				pdfCommon.ClosePdf();
				return isok;
			}
			catch(Exception e) 
			{
				log.WriteLog("生成报表PDF文件异常2:");
				log.WriteLog(e);
				if(pdfCommon != null)
				{
					try { pdfCommon.ClosePdf(); } catch { }
				}
			}
			return false;
		}
		/// <summary>
		/// Gathers every resource row of the QingDan items in ListFbfx and ListCsxm, and of their
		/// direct children, by RcjId. It then runs enrichment steps gated by marker keys and points
		/// each gathered row's ClRef at the summary row with the same RcjId. Returns false when any
		/// gathered RcjId has no summary row.
		/// </summary>
		protected virtual bool Initial_QdDeRcj(Dwgc dwgc)
		{
			Dictionary<string, List<QingBiaoData>> DicRcj = new Dictionary<string, List<QingBiaoData>>();
			// Union drops items present in both lists, so a shared item's resources are gathered
			// once.
			foreach(QingBiaoData item in dwgc.ListFbfx.Union(dwgc.ListCsxm).Where(s => { return s.DataType == EnumDataType.QingDan; }))
			{
				foreach(QingBiaoData item1 in item.ListRcj)
				{
                    if (!DicRcj.ContainsKey(item1.RcjId))
                    {
						DicRcj.Add(item1.RcjId, new List<QingBiaoData>());
					}
					DicRcj[item1.RcjId].Add(item1);
                }
				foreach(QingBiaoData item1 in item.Children)
				{
					foreach(QingBiaoData item2 in item1.ListRcj)
					{
                        if (!DicRcj.ContainsKey(item2.RcjId))
                        {
							DicRcj.Add(item2.RcjId, new List<QingBiaoData>());
						}
						DicRcj[item2.RcjId].Add(item2);
                    }
				}
			}
			List<QingBiaoData> ListTempKFBF = dwgc.ListQtxmEx.Where(o=> { return o.DataType == EnumDataType.FaBaoRenCl; }).ToList();
			// Each enrichment step checks its marker key on the first row of its candidate list
			// only.
			if(ListTempKFBF.Count>0 && ListTempKFBF[0].DicData.ContainsKey("FaBaoRenCl_Zcxhxs"))
			{
				foreach(QingBiaoData item in dwgc.ListQtxmEx.Where(o => {return o.DataType==EnumDataType.FaBaoRenCl;}))
				{
                    if (DicRcj.ContainsKey(item.RcjId))
                    {
						foreach (QingBiaoData item1 in DicRcj[item.RcjId])
						{
							if (item1.DicData.ContainsKey("Jgbz") && item1.DicData["Jgbz"] == "true")
							{
								// Dictionary.Add throws if the key already exists, so each marked
								// resource row can receive these fields only once. The source row
								// must also hold Bh, Mc, Gg, Dw, Dj and FaBaoRenCl_Zcxhxs, and any
								// exception reaches the caller's catch.
								item1.DicData.Add("FaBaoRenCl_Bh", item.DicData["Bh"]);
								item1.DicData.Add("FaBaoRenCl_Mc", item.DicData["Mc"]);
								item1.DicData.Add("FaBaoRenCl_Gg", item.DicData["Gg"]);
								item1.DicData.Add("FaBaoRenCl_Dw", item.DicData["Dw"]);
								item1.DicData.Add("FaBaoRenCl_Dj", item.DicData["Dj"]);
								item1.DicData.Add("FaBaoRenCl_Zcxhxs", item.DicData["FaBaoRenCl_Zcxhxs"]);
							}
						}
					}
				}
			}
			ListTempKFBF = dwgc.ListQtxmEx.Where(o=> { return o.DataType == EnumDataType.RuChangRenGongFei; }).ToList();
			// This copy also runs below when the summary rows carry Rcjhz_Zcxhxs. If both flags
			// are set, the later copy sets the same key again.
			if(ListTempKFBF.Count>0 && ListTempKFBF[0].DicData.ContainsKey("Rcjhz_Zcxhxs"))
			{
				foreach(QingBiaoData item in dwgc.ListQtxmEx.Where(o => {return o.DataType==EnumDataType.RuChangRenGongFei;}))
				{
					foreach(QingBiaoData item1 in dwgc.ListRcjhzMx)
					{
                        if (item.Bh == item1.Bh)
                        {
							// Copies Ysj from the first summary row with the same Bh; Add throws
							// if Rcjhz_Ysj is already present.
							item.DicData.Add("Rcjhz_Ysj", item1.DicData["Ysj"]);
							break;
						}
                    }
				}
			}
			// When marked with Qdmx_JzAzmx, these other-item rows get the Mc of the QingDan row in
			// ListFbfx with the same Bh.
			ListTempKFBF = dwgc.ListQtxmEx.Where(o=> { return o.DataType == EnumDataType.QiTa_QingDan || o.DataType == EnumDataType.QiTa_SuiDao; }).ToList();
			Dictionary<string, string> DicTempMc = new Dictionary<string, string>();
			if(ListTempKFBF.Count > 0 && ListTempKFBF[0].DicData.ContainsKey("Qdmx_JzAzmx"))
			{
				foreach(QingBiaoData item in dwgc.ListFbfx.Where(o => {return o.DataType==EnumDataType.QingDan;}))
				{
					if(!DicTempMc.ContainsKey(item.Bh))
                    {
						// The first QingDan row with a given Bh supplies the name.
						DicTempMc.Add(item.Bh, item.Mc);
                    }
				}
				foreach(QingBiaoData item in ListTempKFBF)
				{
					string Mc = "";
					if(DicTempMc.ContainsKey(item.Bh))
                    {
						DicTempMc.TryGetValue(item.Bh, out Mc);
						item.DicData.Add("Mc", Mc);
                    }
                }
			}
			// When marked with Initial_ZhdjZcMx, ZhdjZcMx rows under each QingDan item and its
			// direct children get the unit Dw of the summary row whose RcjId equals their Bh.
			ListTempKFBF = dwgc.ListFbfx.Where(o=> { return o.DataType == EnumDataType.QingDan; }).ToList();
			Dictionary<string, QingBiaoData> DicDW = new Dictionary<string, QingBiaoData>();
			if(ListTempKFBF.Count>0 && ListTempKFBF[0].DicData.ContainsKey("Initial_ZhdjZcMx"))
			{
				string Dw = "";
				foreach(QingBiaoData item in dwgc.ListRcjhzMx.ToList())
				{
					if (!DicDW.ContainsKey(item.RcjId))
					{
 						// The first summary row per RcjId is kept.
 						DicDW.Add(item.RcjId, item);
 					}
                }
				foreach(QingBiaoData item1 in ListTempKFBF)
				{
					foreach(QingBiaoData item2 in item1.OtherChildren.Where(o=> { return o.DataType == EnumDataType.ZhdjZcMx; }))
					{
						if(DicDW.ContainsKey(item2.Bh))
						{
							Dw = DicDW[item2.Bh].Dw;
							item2.DicData.Add("Dw", Dw);
						}
					}
					foreach(QingBiaoData item2 in item1.Children)
					{
						foreach(QingBiaoData item3 in item2.OtherChildren.Where(o=> { return o.DataType == EnumDataType.ZhdjZcMx; }))
						{
							if(DicDW.ContainsKey(item3.Bh))
							{
								Dw = DicDW[item3.Bh].Dw;
								item3.DicData.Add("Dw", Dw);
							}
						}
					}
				}
			}
			// From here the candidate list is the summary rows themselves; Initial_PbRcj runs
			// before the final linking below.
			ListTempKFBF = dwgc.ListRcjhzMx.ToList();
			if(ListTempKFBF.Count > 0 && ListTempKFBF[0].DicData.ContainsKey("Initial_PbRcj"))
			{
				Initial_PbRcj(dwgc);
			}
			if(ListTempKFBF.Count > 0 && ListTempKFBF[0].DicData.ContainsKey("Rcjhz_Zcxhxs"))
			{
				foreach(QingBiaoData item in dwgc.ListQtxmEx.Where(o => {return o.DataType==EnumDataType.RuChangRenGongFei;}))
				{
					foreach(QingBiaoData item1 in dwgc.ListRcjhzMx)
					{
                        if (item.Bh == item1.Bh)
                        {
							// The indexer overwrites, so this copy works even when the earlier
							// block already added the key.
							item.DicData["Rcjhz_Ysj"] = item1.DicData["Ysj"];
							break;
						}
                    }
				}
			}
            // Matched keys are removed, so what is left are codes with no summary row. For
            // example, if keys A and B were gathered and only A has a summary row, B stays, is
            // logged, and the method returns false.
            foreach (QingBiaoData item in dwgc.ListRcjhzMx)
			{
				if(DicRcj.ContainsKey(item.RcjId))
				{
					foreach(QingBiaoData item2 in DicRcj[item.RcjId])
					{
						item2.ClRef = item;
					}
					DicRcj.Remove(item.RcjId);
				}
			}
			bool isok = true;
			foreach(var item in DicRcj)
			{
				string info = "定额材料编码未找到:" + item.Key;
				log.WriteLog(info);
				isok = false;
			}
			return isok;
		}

		/// <summary>
		/// Points each child of a summary row at the summary row whose RcjId matches the child's,
		/// which may be a different summary row. Children with no match keep their ClRef and
		/// nothing is logged.
		/// </summary>
		protected virtual void Initial_PbRcj(Dwgc dwgc)
		{
			Dictionary<string, List<QingBiaoData>> DicRcj = new Dictionary<string, List<QingBiaoData>>();
			foreach(QingBiaoData item in dwgc.ListRcjhzMx)
			{
				foreach(QingBiaoData item1 in item.Children)
				{
					if(!DicRcj.ContainsKey(item1.RcjId))
                    {
						DicRcj.Add(item1.RcjId, new List<QingBiaoData>());
					}
					DicRcj[item1.RcjId].Add(item1);
                }
			}
            foreach (QingBiaoData item in dwgc.ListRcjhzMx)
			{
				if(DicRcj.ContainsKey(item.RcjId))
				{
					foreach(QingBiaoData item2 in DicRcj[item.RcjId])
					{
						item2.ClRef = item;
					}
					DicRcj.Remove(item.RcjId);
				}
			}
		}
		/// <summary>
		/// The lookarounds match the operand only when bounded by an operator, a parenthesis or the
		/// string edge. For example, in "Sl*600/Sl2" replacing "Sl" changes only the first token.
		/// The match evaluator inserts value literally, so "$" in it is not read as a substitution.
		/// </summary>
		private static string ReplaceOperand(string expr, string operand, string value)
		{
			return Regex.Replace(expr, @"(?<![^+\-*/()])" + Regex.Escape(operand) + @"(?![^+\-*/()])", m => value);
		}
		/// <summary>
		/// Returns the text for one configured cell, or null when anything throws.
		/// </summary>
		private string GetDataString(object data, DataConfig cfg)
		{
			string Data = "";
			bool isExternFun = false;
			string calRule = null;
			try
			{
				if(cfg.DicData.TryGetValue("Data" , out Data))
				{
					// The text after "static," is used as is, though it still passes through
					// ModifyString and Format below.
					if (Data.StartsWith("static,"))  //静态变量，不用进行处理。如：Date
					{
						Data = Data.Substring(7);
					}
					else
					{
						// Each ';'-separated spec is fetched with GetList, and its fourth comma
						// part names the field, with an optional fifth part as condition. Each
						// value is followed by CRLF. With toRepeat, repeated values are kept once.
						// This branch returns without Format, and data that is not QingBiaoData
						// keeps the spec text.
						if (Data.StartsWith("merge,"))  //归并变量，如：工程分类编码与特征组成
						{
							if(cfg.DicData.ContainsKey("toRepeat"))
							{
								isExternFun=true;
							}
							Data = Data.Substring(6);
							if (data is QingBiaoData)
							{
								string[] arraryEx = Data.Split (new char[]{ ';' });
								string newstr = "";

								List<string> listTemp=new List<string>();

								foreach (var str in arraryEx) 
								{
									string[] arrayTemp=str.Split(new char[]{ ',' });
									foreach (var item in GetList(data, str)) 
									{
										string text =datacommon.GetKeyString(item,arrayTemp[3], arrayTemp.Length == 5 ? arrayTemp [4] : "");
										if(!isExternFun || !listTemp.Contains(text))
										{
											newstr +=text+ "\r\n";
											listTemp.Add(text);
										}
									}
								}
								Data = newstr;
							}
							Data = ModifyString(cfg, Data);
							return Data == null ? "" : Data;
						}
						else if (Data.StartsWith("cal,"))  //统计计算变量，如：核算数量=设计数量*600/160
						{
							string sh = Data;
							calRule = Data;
							sh = sh.Substring(4);
							char[] aryOperator = new char[] { '+', '-', '*', '/','(',')' };
							foreach (var str in sh.Split (aryOperator)) 
							{
								if (!Regex.IsMatch (str, @"^[+-]?\d*[.]?\d*$")) 
								{
									if (data is Dwgc) 
									{
										// Data and Binding on cfg are overwritten per token; Data
										// is restored after the loop, or in the catch through
										// calRule.
										cfg.DicData ["Data"] = str;
										string[] str1=str.Split(new char[]{','});
										cfg.Binding_Xm = datacommon.GetStrFun_Dwgc(str1[0], str1.Length > 1 ? str1[1] : "");
										sh = ReplaceOperand (sh, str, cfg.Binding_Xm.Invoke (data as Dwgc));
									} else if (data is QingBiaoData) {
										cfg.DicData ["Data"] = str;
										string[] str1=str.Split(new char[]{','});
										cfg.Binding = datacommon.GetStrFun(str1[0], str1.Length > 1 ? str1[1] : "");
										sh = ReplaceOperand (sh, str, cfg.Binding.Invoke(data as QingBiaoData));
									} else {
										sh = ReplaceOperand (sh, str, "0");
									}
								}
							}
							cfg.DicData ["Data"]=Data;
							System.Data.DataTable data1 = new System.Data.DataTable();
							// DataTable.Compute evaluates the substituted arithmetic; the result
							// gets ModifyString but no Format.
							var result =data1.Compute(sh, "");
							sh=ModifyString(cfg, result.ToString());
							return sh;
						}
						else
						{
							// A plain "name[,condition]" spec is looked up on XmData, Dwgc or
							// QingBiaoData; for any other type the spec text itself is returned.
							if (data is XmData) 
							{
								string[] nameAndCondition = Data.Split (',');
								Data= datacommon.GetKeyString(data as XmData,nameAndCondition[0],  nameAndCondition.Length == 2 ? nameAndCondition [1] : "");
							}
							if (data is Dwgc) 
							{
								string[] nameAndCondition = Data.Split (',');
								Data= datacommon.GetKeyString(data as Dwgc,nameAndCondition[0],  nameAndCondition.Length == 2 ? nameAndCondition [1] : "");
							}
							if (data is QingBiaoData) 
							{
								string[] nameAndCondition = Data.Split (',');
								Data = datacommon.GetKeyString(data as QingBiaoData,nameAndCondition[0], nameAndCondition.Length == 2 ? nameAndCondition [1] : "");
							}
						}
					}

					Data = ModifyString (cfg, Data);
					
					string formattype = null;

					if (cfg.DicData.TryGetValue ("Format",out formattype)) 
					{
						// A value of "0" or empty becomes "" under Format, so zero amounts print
						// as blank cells.
						if (Data != "0" && !string.IsNullOrEmpty (Data)) 
						{
							Data = string.Format (formattype, Data);
						} else {
							Data = "";
						}
					}
					return Data == null ? "" : Data;
				}
				else if(cfg.DicData.TryGetValue("CalData" , out Data))   //按统计条件与计算规则进行统计计算
				{
					// For project data, each spec's first comma part picks gGcList (unit projects)
					// or QtxxList; other sources add nothing.
					if (data is XmData) 
					{
						string[] arrayEx = Data.Split (new char[]{ ';' });
						decimal sum_ = 0;
						foreach (var str in arrayEx) 
						{
							string[] arrayTemp=str.Split(new char[]{ ',' });
							string strTemp=arrayTemp[0];
							switch (strTemp) 
							{
								case "gGcList":
									foreach (var item in GetListDwgc(data as XmData,str)) 
									{
										sum_ += datacommon.GetKeyDecimal_Lambda(item,arrayTemp[3], arrayTemp.Length == 5 ? arrayTemp [4] : "");
									}
									break;
								case "QtxxList":
									foreach (var item in GetList(data,str))
									{
										sum_ += datacommon.GetKeyDecimal_Lambda(item,arrayTemp[3], arrayTemp.Length == 5 ? arrayTemp [4] : "");
									}
									break;
								default:
									break;
							}
						}
						// The decimal sum is converted through double before ToString, so 12.50
						// prints as "12.5".
						Data = ((double)sum_).ToString();
					}
					else if (data is Dwgc || data is QingBiaoData) 
					{
						string[] arrayEx = Data.Split (new char[]{ ';' });
						decimal sum_ = 0;
						foreach (var str in arrayEx) 
						{
							string[] arrayTemp=str.Split(new char[]{ ',' });
							List<QingBiaoData> list=GetList(data,str);
							// For "Method_" specs the parts after the first comma become
							// arrayTemp. For example, "Method_X,a,b,c,Field" gives [a,b,c,Field],
							// so index 3 is "Field".
							if(str.StartsWith("Method_")) 
							{
								int index =str.IndexOf(',');
								arrayTemp=str.Substring(str.IndexOf(',')+1,str.Length-1-index).Split(new char[]{ ',' });
							}
							string strTemp = "";
							bool isExclude = false;
							if(cfg.DicData.TryGetValue("CalDataEx", out strTemp))
							{
								if(strTemp == "OnlyParent")
								{
									isExclude = true;
								}
							}
							foreach(var item in list)
							{
								// With OnlyParent, an item is skipped when any of its ancestors is
								// also in the list, so a parent and its child are not both summed.
								if(isExclude)
								{
									bool isExcludeEx = false;
									List<QingBiaoData> ListEx = new List<QingBiaoData>();
									datacommon.GetAllParent(item, ref ListEx);
									if(ListEx.Count > 0)
									{
										foreach(var itemEx in ListEx)
										{
											if(list.Contains(itemEx))
											{
												isExcludeEx = true;
												break;
											}
										}
										if(isExcludeEx)
												continue;
									}
								}
								sum_ += datacommon.GetKeyDecimal_Lambda(item, arrayTemp[3], arrayTemp.Length==5 ? arrayTemp[4] : "");
							}
						}
						Data = ((double)sum_).ToString();
					}
					Data = ModifyString(cfg, Data);
					string formattype = null;
					if(cfg.DicData.TryGetValue("Format", out formattype))    //格式化
					{
						if(Data != "0" && !string.IsNullOrEmpty(Data)) 
						{
							Data = string.Format(formattype, Data);
						}
						else
						{
							Data = "";
						}
					}
					return Data == null ? "" : Data;
				}
				// Without Data or CalData, TryGetValue has set Data to null, so "" is returned.
				return Data == null ? "" : Data;
			}
			catch(Exception ex)
			{
				if (calRule != null)
				{
					// Puts back the full cal rule so that a failure partway through substitution
					// does not leave a single token in the config.
					cfg.DicData["Data"] = calRule;
				}
				log.WriteLog("GetDataString出错:" + cfg.ToString());
				log.WriteLog(ex);
				return null;
			}
		}
	}
}
