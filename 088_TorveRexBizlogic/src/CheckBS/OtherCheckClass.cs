// Written for TorveRex.Bizlogic: the "other" checks of the bid self-check (the title tagged
// CheckBSClassTag.OtherCheck): the bid PDFs' links, the bid's parts against the tender's, the seals
// of the parts that need one, and the remote file check (price in words and figures, bidder name).
// Written from 061's lorvenia subclass, which calls these members and overrides DoCheck and
// CheckTBFileForm, and from the fields of BSCheckResult the results land in. Each result is read
// back by GetResult under the name of its BSCheckResult field (and the keys of its Result list).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Alvorio.Minonor.Api.MinonorSaas;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.domain;
using iTextSharp.text.pdf;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.CheckBS
{
    [CheckBS("OtherCheck")]
    public class OtherCheckClass : CheckBSBase
    {
        /// <summary>The parameters of the running check (set by DoCheck).</summary>
        protected CheckParams param;
        protected CheckResult linkcheck;
        protected CheckResult TBFileFormcheck;
        protected CheckResult signCheck;
        protected CheckResult tbPriceCheck;
        protected CheckResult tbNameCheck;

        public override Dictionary<string, string> GetCheckList(CheckParams checkParams)
        {
            return new Dictionary<string, string>
            {
                { "PDFLink", "投标文件超链接检查" },
                { "TBFileForm", "投标文件组成检查" },
                { "PDFSign", "投标文件签章检查" },
                { "TBPriceCheck", "投标报价大小写一致性检测" },
                { "TBNameCheck", "单位一致性检测" }
            };
        }

        public override bool DoCheck(CheckParams checkParams)
        {
            param = checkParams;
            DataView dataView = null;
            string pbzb = (TBContext.IsOpened && !TBContext.CheckBSManage.HomePageQB) ? TBContext.ProjectFileInfo.PbzbPath : (param.ZBTempPath + "\\ZB\\PBZB.xml");
            if (File.Exists(pbzb))
            {
                dataView = ZBFileInfo.CreateFormPBZB(TBContext, pbzb).GetTBFileTender();
            }
            linkcheck = new CheckResult();
            linkcheck.result = CheckPdfLink(dataView);
            TBContext.BSCheckProResult.PDFLink = linkcheck;
            TBFileFormcheck = new CheckResult();
            TBFileFormcheck.result = CheckTBFileForm();
            TBContext.BSCheckProResult.TBFileForm = TBFileFormcheck;
            signCheck = new CheckResult();
            string process;
            signCheck.result = CheckSignCount(dataView, out process);
            signCheck.content = process;
            TBContext.BSCheckProResult.PDFSign = signCheck;

            // The remote check runs only when the check tree asks for one of its items.
            List<string> items = TBContext.CheckBSManage.GetAllCheckTitles().Where(t => t.Tag == CheckBSClassTag.OtherCheck)
                .SelectMany(t => t.CheckItemList).Select(i => i.ItemTag).ToList();
            List<TBFileCheckResultInfoObject> list = null;
            if (items.Contains("TBPriceCheck") || items.Contains("TBNameCheck"))
            {
                TbFileCheck(out list);
            }
            if (list != null)
            {
                List<TBFileCheckResultInfoObject> price = list.FindAll(t => t.getCheckpointname() == "投标报价大小写一致性检测");
                tbPriceCheck = new CheckResult { result = price.Count == 0, content = price.Count == 0 ? "" : price[0].getAbnormalcontentlist() };
                TBContext.BSCheckProResult.TBPriceCheck = tbPriceCheck;
                List<TBFileCheckResultInfoObject> name = list.FindAll(t => t.getCheckpointname() == "单位一致性检测");
                tbNameCheck = new CheckResult { result = name.Count == 0, content = name.Count == 0 ? "" : name[0].getAbnormalcontentlist() };
                TBContext.BSCheckProResult.TBNameCheck = tbNameCheck;
            }
            return true;
        }

        /// <summary>1 for each check that passed, 0 for each that failed; checks that did not run are left out.</summary>
        public override Dictionary<string, int> GetResult(CheckParams checkParams)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            BSCheckResult r = TBContext.BSCheckProResult;
            Add(result, "PDFLink", r.PDFLink);
            Add(result, "TBFileForm", r.TBFileForm);
            Add(result, "PDFSign", r.PDFSign);
            Add(result, "TBPriceCheck", r.TBPriceCheck);
            Add(result, "TBNameCheck", r.TBNameCheck);
            foreach (KeyValuePair<string, CheckResult> item in r.Result)
            {
                Add(result, item.Key, item.Value);
            }
            return result;
        }

        static void Add(Dictionary<string, int> result, string key, CheckResult check)
        {
            if (check != null)
            {
                result[key] = check.result ? 1 : 0;
            }
        }

        /// <summary>
        /// Whether the bid holds every part the tender asks for: the project's parts (TBFileForm:
        /// name and node) against the tender's list (PBZB TBFileTender). Passes when no project is open.
        /// </summary>
        protected virtual bool CheckTBFileForm()
        {
            if (!TBContext.IsOpened)
            {
                return true;
            }
            DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm", null);
            dv.Sort = "FileName ASC, FileCatalog ASC";
            DataView zb = ZBFileInfo.CreateFormPBZB(TBContext, TBContext.ProjectFileInfo.PbzbPath).GetTBFileTender();
            zb.Sort = "RealName ASC, FileCatalog ASC";
            DataTable zbTable = zb.ToTable(false, "RealName", "FileCatalog");
            return CompareDataTable(zbTable, dv.ToTable());
        }

        /// <summary>
        /// Whether two tables hold the same rows in the same order (ComFunction.CompareDataTable), in the
        /// columns of the first that the second has: the tender's list of parts names a part RealName where
        /// the bid's (TBFileForm) says FileName, and carries columns the bid's lacks (FileBase64).
        /// </summary>
        public static bool CompareDataTable(DataTable source, DataTable target)
        {
            DataTable named = source.Copy();
            if (named.Columns.Contains("RealName") && !named.Columns.Contains("FileName") && target.Columns.Contains("FileName"))
            {
                named.Columns["RealName"].ColumnName = "FileName";
            }
            string[] columns = named.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(target.Columns.Contains).ToArray();
            return ComFunction.CompareDataTable(new DataView(named).ToTable(false, columns), new DataView(target).ToTable(false, columns));
        }

        /// <summary>The PDFs of the bid being checked (the unpacked bid's node files).</summary>
        protected virtual List<string> GetBidPdfFiles()
        {
            List<string> files = new List<string>();
            string folder = param != null && param.tbInfo != null ? param.tbInfo.BiaoShuPath : null;
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                files.AddRange(Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories));
            }
            return files;
        }

        /// <summary>
        /// Whether every link in the bid's PDFs leads somewhere: a link passes when it names a page
        /// of its own document (a destination, or a go-to action whose page exists) or an address
        /// (a URI or a launch action); a link with no target, or whose page is missing, fails.
        /// </summary>
        protected virtual bool CheckPdfLink(DataView dv)
        {
            foreach (string pdf in GetBidPdfFiles())
            {
                PdfReader reader = new PdfReader(pdf);
                try
                {
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        PdfArray annots = (PdfArray)PdfReader.GetPdfObject(reader.GetPageN(i).Get(PdfName.Annots));
                        if (annots == null)
                        {
                            continue;
                        }
                        for (int j = 0; j < annots.Size; j++)
                        {
                            PdfDictionary annot = (PdfDictionary)PdfReader.GetPdfObject(annots[j]);
                            if (annot == null || !PdfName.Link.Equals(annot.Get(PdfName.Subtype)))
                            {
                                continue;
                            }
                            if (!LinkHasTarget(reader, annot))
                            {
                                Golobal.Log.Info("投标文件超链接无效: " + pdf + " 第" + i + "页");
                                return false;
                            }
                        }
                    }
                }
                finally
                {
                    reader.Close();
                }
            }
            return true;
        }

        static bool LinkHasTarget(PdfReader reader, PdfDictionary annot)
        {
            PdfObject dest = PdfReader.GetPdfObject(annot.Get(PdfName.Dest));
            PdfDictionary action = (PdfDictionary)PdfReader.GetPdfObject(annot.Get(PdfName.A));
            if (dest == null && action != null)
            {
                if (action.Get(PdfName.Uri) != null || action.Get(PdfName.F) != null)
                {
                    return true;
                }
                dest = PdfReader.GetPdfObject(action.Get(PdfName.D));
            }
            if (dest == null)
            {
                return false;
            }
            if (dest.IsArray())
            {
                PdfArray array = (PdfArray)dest;
                if (array.Size == 0)
                {
                    return false;
                }
                PdfObject page = array[0];
                if (page.IsNumber())
                {
                    int n = ((PdfNumber)page).IntValue;
                    return n >= 0 && n < reader.NumberOfPages;
                }
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    PdfIndirectReference pageRef = reader.GetPageOrigRef(i);
                    if (page is PdfIndirectReference && ((PdfIndirectReference)page).Number == pageRef.Number)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Whether each bid part that the tender marks as needing a seal (IsNeedQianZhang "1") carries
        /// one: its PDF is looked up by the part's name in the bid, and its seals are counted through
        /// the form's DoGetSignCount when it is set, else from the PDF's signature fields. process
        /// lists the parts without a seal, one a line. Passes when the tender lists no parts.
        /// </summary>
        protected virtual bool CheckSignCount(DataView dv, out string process)
        {
            process = "";
            if (dv == null)
            {
                return true;
            }
            List<string> pdfs = GetBidPdfFiles();
            bool success = true;
            foreach (DataRowView row in dv)
            {
                if (row["IsNeedQianZhang"].ToString() != "1")
                {
                    continue;
                }
                string name = row["RealName"].ToString();
                string pdf = pdfs.FirstOrDefault(p => Path.GetFileNameWithoutExtension(p) == name);
                int count = 0;
                if (pdf != null)
                {
                    count = DoGetSignCount != null ? DoGetSignCount(pdf) : new Common.PDFShowHelper().InspectSealCountByPage(pdf).Values.Sum();
                }
                if (count == 0)
                {
                    success = false;
                    process += name + (pdf == null ? "：未找到文件" : "：未签章") + "\r\n";
                }
            }
            return success;
        }

        /// <summary>
        /// The remote bid-file check (price in words and figures, bidder name): applies for a check
        /// of the bid and reads its result list. list is null when the service gives no result.
        /// </summary>
        protected virtual void TbFileCheck(out List<TBFileCheckResultInfoObject> list)
        {
            list = null;
            try
            {
                MinonorRentarenSClient client = new MinonorRentarenSClient();
                TBFileCheckApplyRequest apply = new TBFileCheckApplyRequest();
                TBFileCheckApplyExtInfo ext = new TBFileCheckApplyExtInfo();
                ext.setDanweiname(TBContext.BSCheckProResult.TBDW);
                ext.setUnifiedsocialcreditcode(TBContext.BSCheckProResult.UnitOrgNum);
                string file = param == null ? "" : (param.UnJmTbFilePath ?? "");
                apply.setFileguid(param == null ? "" : param.ZBGuid);
                apply.setFilename(Path.GetFileName(file));
                apply.setExtinfo(ext);
                MinonorRentarenSObject applied = client.tbFileCheck(apply);
                if (applied == null || applied.getHeader().getCode() != "200")
                {
                    return;
                }
                TBFileCheckResultRequest request = new TBFileCheckResultRequest();
                request.setApplyguid(applied.getTbFileCheckApplyInfoObject().getApplyguid());
                MinonorRentarenSObject checkResult = client.getTBFileCheckResult(request);
                if (checkResult != null && checkResult.getHeader().getCode() == "200")
                {
                    list = checkResult.getTbFileCheckResultListObject().getCheckResultInfoObjects();
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("OtherCheckClass->TbFileCheck", ex);
            }
        }
    }
}
