// Written for TorveRex.Bizlogic (PDFShowHelper, continued): the seal reading that the bid
// check (CheckBSManage.CheckPDFSign/CheckFaRenPDFSign) and the smart-sign windows call. The viewer's
// own seal reader is not in the sources; the seals are read from the PDF's signature fields through
// iTextSharp: a seal is a signed signature field, its page that of its widget.
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public partial class PDFShowHelper
    {
        /// <summary>Seals on each page of the PDF (page number, from 1, to count; pages without a seal give 0).</summary>
        public virtual Dictionary<int, int> InspectSealCountByPage(string pdfPath)
        {
            Dictionary<int, int> result = new Dictionary<int, int>();
            PdfReader reader = new PdfReader(pdfPath);
            try
            {
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    result[i] = 0;
                }
                AcroFields fields = reader.AcroFields;
                foreach (string name in fields.GetSignatureNames())
                {
                    int page = SealPage(fields, name);
                    if (result.ContainsKey(page))
                    {
                        result[page]++;
                    }
                }
            }
            finally
            {
                reader.Close();
            }
            return result;
        }

        /// <summary>
        /// "LawfullySeal" when every seal of the PDF verifies (its digest matches the signed bytes),
        /// "UnLawfullySeal" when one does not, "NoSeal" when the PDF has none.
        /// </summary>
        public virtual string VerifyValidOfPDFSeal(string pdfPath)
        {
            PdfReader reader = new PdfReader(pdfPath);
            try
            {
                AcroFields fields = reader.AcroFields;
                IList<string> names = fields.GetSignatureNames();
                if (names.Count == 0)
                {
                    return "NoSeal";
                }
                foreach (string name in names)
                {
                    if (!VerifySeal(fields, name))
                    {
                        return "UnLawfullySeal";
                    }
                }
                return "LawfullySeal";
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>The seals of the PDF as JSON (a list of CheckBSManage.SignInfo: page, signid, isIntegrity, signdate, cert).</summary>
        public virtual string GetSignInfoList(string pdfPath)
        {
            List<CheckBS.CheckBSManage.SignInfo> list = new List<CheckBS.CheckBSManage.SignInfo>();
            PdfReader reader = new PdfReader(pdfPath);
            try
            {
                AcroFields fields = reader.AcroFields;
                foreach (string name in fields.GetSignatureNames())
                {
                    CheckBS.CheckBSManage.SignInfo info = new CheckBS.CheckBSManage.SignInfo();
                    info.id = name;
                    info.signid = name;
                    info.page = SealPage(fields, name);
                    info.isIntegrity = VerifySeal(fields, name);
                    try
                    {
                        PdfPkcs7 pk = fields.VerifySignature(name);
                        info.signdate = pk.SignDate.ToString("yyyy-MM-dd HH:mm:ss");
                        info.reason = pk.Reason;
                        info.location = pk.Location;
                        info.cert = new CheckBS.CheckBSManage.SignInfo.certinfo
                        {
                            serialNumber = pk.SigningCertificate.SerialNumber.ToString(16),
                            signer = pk.SigningCertificate.SubjectDN.ToString(),
                            sigAlg = pk.SigningCertificate.SigAlgName
                        };
                    }
                    catch (Exception ex)
                    {
                        Golobal.Log.Error("PDFShowHelper->GetSignInfoList: " + name, ex);
                    }
                    list.Add(info);
                }
            }
            finally
            {
                reader.Close();
            }
            return JSONHelper.JsonSerializer(list);
        }

        /// <summary>
        /// Keywords that mark where a bid page needs signing: 1 the company seal, 2 the legal
        /// person's signature. They come from BasicDB.SmartSignKeyWord, whose layout was chosen
        /// (its configured values are not in the sources): the two kinds split by '|', the
        /// keywords of a kind by ';' (e.g. "投标人（盖章）;（单位盖章）|法定代表人（签字）").
        /// </summary>
        public virtual List<string> GetKeyWordByType(int type)
        {
            List<string> keywords = new List<string>();
            string config = BasicDB.Instance == null ? "" : (BasicDB.Instance.SmartSignKeyWord ?? "");
            string[] kinds = config.Split('|');
            if (type >= 1 && type <= kinds.Length)
            {
                foreach (string keyword in kinds[type - 1].Split(';'))
                {
                    if (!string.IsNullOrWhiteSpace(keyword))
                    {
                        keywords.Add(keyword.Trim());
                    }
                }
            }
            return keywords;
        }

        static int SealPage(AcroFields fields, string name)
        {
            float[] positions = fields.GetFieldPositions(name);
            return positions == null || positions.Length == 0 ? 0 : (int)positions[0];
        }

        static bool VerifySeal(AcroFields fields, string name)
        {
            try
            {
                return fields.VerifySignature(name).Verify();
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
