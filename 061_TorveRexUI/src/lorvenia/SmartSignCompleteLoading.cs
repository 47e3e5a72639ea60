/*
 * Runs the smart-sign progress form. On load it either starts the signing phase or shows the
 * completion counts, and AfterLoadPDFSignStart signs each listed PDF. That method decodes pending
 * seal positions from CompletetSignMessage and maps each seal type to a seal image. It then builds
 * one position list per PDF and passes it to SignFiles, which signs through the SelveMex API in H5
 * mode and through the external signing service otherwise. Shared fields carry state between these
 * steps: TotalSignNum and AlreadySignCount drive CurrentStepNum, and the per-type counters feed
 * the completion labels.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.DAL;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.@global;
using TorveRex.AlvorioControls;
using TorveRex.UI;
using TorveRex.UI.SmartSign;
using SelveMex.selvemex.api;
using SelveMex.selvemex.bean.req;
using SelveMex.selvemex.exception;
using SelveMex.selvemex.utils;
using Alvorio.Data;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.EntityPro.PopplerPDFSignEntity;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.UI.lorvenia
{
    /// <summary>
    /// Zaltadex smart-sign progress form: it signs every matched keyword position in each PDF and
    /// keeps per-seal-type counts.
    /// </summary>
    public class SmartSignCompleteLoading : UI.SmartSign.SmartSignCompleteLoading
    {
        #region 文档签章
        public override void SmartSignCompleteLoading_Load(object sender, EventArgs e)
        {
            // The home form is masked while signing runs.
            if (frmHomeBase != null)
            {
                frmHomeBase.ShowMaskLayer(); //禁用首页按键
            }
            progressBar1.Value = 15;
            // In the signing phase the controls switch to their busy state. Outside H5 mode the
            // external signing service starts if it is not already running. ProgressIncreased then
            // runs on a background STA thread, so it does not keep the process alive.
            if (!IfCompleteType)
            {
                ControlChange(false);
                if (!TBContext.IsShowH5)
                {
                    if (SignServiceProcess == null || SignServiceProcess.HasExited)
                    {
                        StartSignatureService();
                    }
                }
                cacheThread = new Thread(new ThreadStart(ProgressIncreased));
                cacheThread.SetApartmentState(ApartmentState.STA);
                cacheThread.IsBackground = true;
                cacheThread.Start();
            }
            else//完成界面
            {
                progressBar1.Value = 100; //直接展示完成
                // The completion view only displays counters filled by an earlier signing run.
                // lblTime shows saveTime, which AfterLoadPDFSignStart sets to the total number of
                // seals placed.
                lblTime.Text = saveTime.ToString();
                lblDWCount.Text = danweiSignCount.ToString();
                lblFRCount.Text = farenSignCount.ToString();
                lblWriteCount.Text = handSignCount.ToString();
                ControlChange(true);
            }
        }
        #endregion 文档签章

        #region pdf签章
        public override void AfterLoadPDFSignStart()
        {
            List<EpPdfSignCompleteInfo> listSignCompInfo =
                JSONHelper.DeserializeObject<List<EpPdfSignCompleteInfo>>(CompletetSignMessage);
            // Files are put in the template's signing order before anything is counted or signed.
            listSignCompInfo = PopplerPDFSignHelper.SignFileSort(listSignCompInfo, ListPDFAndCatalogs); //强制模板文件签章顺序
            // TotalSignNum is added to, not reset. It is also the divisor for H5 progress in
            // SignFiles, and this guard keeps it above zero there. With no seal positions at all,
            // the form finishes at once.
            foreach (var item in listSignCompInfo) TotalSignNum += item.signs.Count;
            if (TotalSignNum <= 0)
            {
                progressBar1.Value = 100; //直接展示完成
                CurrentStepNum = 100;
                ControlChange(true);
                return;
            }

            // In single-seal mode the CA password is collected first and kept in CAPwd.
            if (TBContext.IsSelectedEntity == BasicDB.CAModeSelected.单章)
            {
                var frmCaPassword = TBContext.Instance.GetExtType<CaPassword>();
                frmCaPassword.TBContext = TBContext;
                frmCaPassword.BringToFront();
                frmCaPassword.TopMost = true;
                // Cancelling the password dialog sets progress to 100 so the progress thread
                // finishes the form.
                if (frmCaPassword.ShowDialog(this) != DialogResult.OK)
                {
                    MsgBox.ShowInformation("请输入密码！");
                    progressBar1.Value = 100;
                    CurrentStepNum = 100;
                    return;
                }
                CAPwd = frmCaPassword.caPwd;
            }
            // The pipe server starts only if the service process started on load is still alive.
            if (!TBContext.IsShowH5)
            {
                if (SignServiceProcess != null && !SignServiceProcess.HasExited)
                {
                    StartSignPipeServer();
                }
            }
            // Seal type "1" always maps to danweisign, but "2" and "3" swap meaning between the
            // modes. Single-seal mode maps "2" to farensign and "3" to handwritesign, and
            // double-seal mode does the reverse. A later entry of the same type overwrites an
            // earlier one.
            if (TBContext.IsSelectedEntity == BasicDB.CAModeSelected.单章)
            {
                foreach (var signInfo in ListUsedSealInfo)
                {
                    switch (signInfo.sealtype)
                    {
                        case "1":
                            danweisign = signInfo.sealimg;
                            danweiindex = signInfo.index;
                            break;
                        case "2":
                            farensign = signInfo.sealimg;
                            farenindex = signInfo.index;
                            break;
                        case "3":
                            handwritesign = signInfo.sealimg;
                            handwriteindex = signInfo.index;
                            break;
                    }
                }
            }
            else if (TBContext.IsSelectedEntity == BasicDB.CAModeSelected.双章)
            {
                foreach (var signInfo in ListUsedSealInfo)
                {
                    switch (signInfo.sealtype)
                    {
                        case "1":
                            danweisign = signInfo.sealimg;
                            danweiindex = signInfo.index;
                            break;
                        case "2":
                            handwritesign = signInfo.sealimg;
                            handwriteindex = signInfo.index;
                            break;
                        case "3":
                            farensign = signInfo.sealimg;
                            farenindex = signInfo.index;
                            break;
                    }
                }
            }

            var pdfList = new List<string>();
            Dictionary<string, string> mapPdfToReqData = null;

            // Files without positions are dropped before sign data is requested. An empty map from
            // GetPDFSignData ends the run as complete.
            listSignCompInfo = listSignCompInfo.Where(l => l.signs.Count > 0).ToList(); //得到待签章数大于0的文件
            listSignCompInfo.ForEach(l => { pdfList.Add(l.pdf); });
            mapPdfToReqData = new PDFShowHelper().GetPDFSignData(pdfList, "扫码签章");
            if (mapPdfToReqData.Count <= 0)
            {
                progressBar1.Value = 100; //直接展示完成
                CurrentStepNum = 100;
                ControlChange(true);
                return;
            }

            string signcert = TBContext.CAContext.GetCertConext();
            foreach (var signCompInfo in listSignCompInfo)
            {
                string path = signCompInfo.pdf;
                string catalogName = "";
                bool isTech = false;
                string saveSignName = "";
                // The catalog entry is matched by exact path. With no match, catalogName and
                // saveSignName stay empty and the file is treated as non-technical.
                foreach (var item in ListPDFAndCatalogs)
                {
                    if (item.filePath == path)
                    {
                        catalogName = item.FileCatalog;
                        isTech = item.IsTech;
                        saveSignName = isTech ? item.FileCatalogName : item.RealName; // 技术文件结构特殊，需特殊进行处理
                        break;
                    }
                }

                // SignFiles shows selTreeNodeName in the progress text.
                selTreeNodeName = saveSignName;
                // 按PDF文件筛选出该文件的所有章
                List<EpPdfSignCompleteInfo.PdfSignInfo> signInfolist = new List<EpPdfSignCompleteInfo.PdfSignInfo>();
                signInfolist = signCompInfo.signs;
                List<MultiPageWithUnfxiedPosSignReq.Position> positions = new List<MultiPageWithUnfxiedPosSignReq.Position>();
                foreach (EpPdfSignCompleteInfo.PdfSignInfo sign in signInfolist)
                {
                    MultiPageWithUnfxiedPosSignReq.Position position = new MultiPageWithUnfxiedPosSignReq.Position();
                    var spos = sign.pos;//获取签章的坐标
                    // pos is a comma list read as x, y, h, w, and entries with fewer than four
                    // parts are skipped. Only x and y are sent. The zero-based page becomes
                    // one-based, so page 0 is sent as 1. float.Parse throws on unreadable text,
                    // which ends the whole method.
                    if (spos.Split(',').Length >= 4)
                    {
                        var x = spos.Split(',')[0];
                        var y = spos.Split(',')[1];
                        var h = spos.Split(',')[2];
                        var w = spos.Split(',')[3];
                        position.page = sign.page + 1;
                        string base64Img = "";

                        if (!string.IsNullOrEmpty(sign.seal))
                        {
                            // The seal name picks the image and increments its counter. An unknown
                            // name still adds the position, but with an empty image and no count.
                            switch (sign.seal)
                            {
                                case "faren":
                                    base64Img = farensign;
                                    farenSignCount++;
                                    break;
                                case "danwei":
                                    base64Img = danweisign;
                                    danweiSignCount++;
                                    break;
                                case "handwrite":
                                    base64Img = handwritesign;
                                    handSignCount++;
                                    break;
                            }
                            position.signimg = base64Img;
                            position.x = float.Parse(x);//pdf签章， 第三方版本升级需要转地址换为float，否则无法签章
                            position.y = float.Parse(y);
                            positions.Add(position);
                        }
                    }

                }
                if (positions.Count > 0)
                {
                    SignfrmViewChangeEvent(null);
                }
                // The indexer throws if GetPDFSignData returned no entry for this path. An empty
                // value skips signing this file.
                string signdata = mapPdfToReqData[path];
                if (!string.IsNullOrEmpty(signdata))
                {
                    string signMode = new PDFShowHelper().GetSignMode("");
                   // The H5 open type is used when set, and PdfOpenType otherwise. It travels to
                   // the signer in dicExtInfo along with the sign mode and the CA type.
                   string pdfType = string.IsNullOrEmpty(BasicDB.Instance.InitH5PdfOpenType)
                ? BasicDB.Instance.PdfOpenType
                : BasicDB.Instance.InitH5PdfOpenType;
                    Dictionary<string, object> dicExtInfo = new Dictionary<string, object>
                    {
                        { "signMode", signMode},
                        {"PDFType", pdfType },
                        {"catype", BasicDB.Instance.Bid_CAType.ToString() }
                    };

                    // After a successful sign, the signature info is saved when present. Otherwise
                    // the signed PDF is recorded, taken from the file itself in H5 mode and from
                    // NowPDFPath in service mode.
                    if (SignFiles(path, signdata, signcert, positions, dicExtInfo))
                    {
                        var sFileName = Path.GetFileNameWithoutExtension(path);
                        if (!string.IsNullOrEmpty(TBContext.SignatureInfo))
                        {
                            TBContext.ProjectFileInfo.SaveSignatureInfo(sFileName, catalogName, TBContext.SignatureInfo);
                        }
                        else
                        {
                            string dicPath = "";
                            if (TorveRex.Bizlogic.@global.TBContext.Instance.IsShowH5)
                            {
                                dicPath = path;
                            }
                            else
                            {
                                dicPath = NowPDFPath;
                            }
                            
                            // An empty path returns from the whole method. Later files, saveTime,
                            // the service kill and the completion step are then all skipped.
                            if (string.IsNullOrEmpty(dicPath))
                            {
                                //没获取到pdf文件路径,终止
                                return;
                            }
                            if (!isTech)// 如果不是技术文件
                            {
                                TBContext.ProjectFileInfo.SaveSignedPDF(sFileName, catalogName, dicPath,
                                    TBContext.BasicDB.PdfOpenType);
                            }
                            else
                            {
                                // Technical files are recorded with the fixed value "1". The
                                // matching TBFiles row is marked signed only once no TechTreeList1
                                // node of type 1 is left unsigned.
                                TBContext.ProjectFileInfo.SaveSignedTechPDF(sFileName, "1", dicPath, TBContext.BasicDB.PdfOpenType);

                                //2019-10-18 如果没有未签章的技术目录，则将该文件设为已签章
                                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TechTreeList1 where NodeType=1 and (IsQianZhang is null or IsQianZhang=0)", null) <= 0)
                                    TBContext.ProjectFileInfo.ExecuteToString("update TBFiles set IsQianZhang=1 where RealName=@RealName and FileCatalog=@FileCatalog", new { RealName = saveSignName, FileCatalog = catalogName });
                            }
                        }
                    }

                    // AfterInvoke runs for each file with positions, whether or not signing
                    // succeeded.
                    if (positions.Count > 0)
                    {
                        AfterInvoke();
                    }
                }
            }

            // saveTime is the number of seals placed across all files, e.g. 2 + 3 + 1 = 6.
            saveTime = farenSignCount + danweiSignCount + handSignCount;
            if (SignServiceProcess != null && !SignServiceProcess.HasExited)
            {
                SignServiceProcess.Kill();
            }
            // The form is finished here only if no earlier step already did it.
            if (CurrentStepNum < 100)
            {
                progressBar1.Value = 100; //直接展示完成
                CurrentStepNum = 100;
                ControlChange(true);
            }
        }
        #endregion

        public override bool SignFiles(string pdfpath, string signData, string signcert, List<MultiPageWithUnfxiedPosSignReq.Position> positions, Dictionary<string, object> dicExtInfo)
        {
            if (string.IsNullOrEmpty(signData))
            {
                // If no sign data is supplied, an SM3 digest of the file bytes is Base64-encoded
                // and signed through the CA context. An empty result fails the file.
                string signdata = Convert.ToBase64String(PDFMergeUtil.degist4PDFSign(ComFunction.ConvertFileToByte(pdfpath), "SM3"));
                signData = TBContext.Instance.CAContext.EpSignData(signdata);//这里在返回的应该就是base64的数据
            }
            if (string.IsNullOrEmpty(signData))
            {
                return false;
            }
            if (positions != null && positions.Count > 0)
            {
                //进度条增加
                ChangeTextShown(selTreeNodeName);

                if (TBContext.Instance.IsShowH5)
                {
                    // Progress is counted before the API call, so it moves even when signing
                    // fails. The formula is 25 + 60 * done / total in integer maths: 4 of 10 seals
                    // gives 25 + 24 = 49, and all 10 give 85.
                    AlreadySignCount += positions.Count;
                    CurrentStepNum = 25 + 60 * AlreadySignCount / TotalSignNum;
                    FileStream ff = SelveMexApi.pdfSignInfoByPosWithFileStream(pdfpath, signData, signcert, positions, dicExtInfo);
                    string templateTmpPath = TBContext.Instance.TemplateTmpPath;
                    var guid = Guid.NewGuid();
                    // The temp name is a plain concatenation with TemplateTmpPath, so that path
                    // needs its trailing separator. The signed copy then overwrites the original
                    // PDF.
                    var newfilename = templateTmpPath + guid.ToString() + ".pdf";

                    if (ff != null)
                    {
                        try
                        {
                            ComFunction.FileStreamToFile(ff, newfilename);
                            File.Copy(newfilename, pdfpath, true);
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // Any failure while writing or copying the result fails the file
                            // without raising.
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // IsSignOver is "signstart" while the service call runs and then holds its
                    // result. The call is waited on synchronously, and only "signover" counts as
                    // success.
                    IsSignOver = "signstart";
                    var importTask = NoH5SignRealByCATypeWithServiceAsync(pdfpath, positions);
                    importTask.Wait();
                    IsSignOver = importTask.Result;
                    if (IsSignOver == "signover")
                    {
                        return true;
                    }
                    else

                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }
    }//class
}//namespace
