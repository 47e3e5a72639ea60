/*
 * Helpers that run the identity and business-type dialogs for bid-file work. getCertSN_lc yields
 * an identifier either from a typed login name or from the inserted CA certificate, whose subject
 * it cuts down to an organisation code. Its result is null when the user cancels or the
 * certificate cannot be read, and an empty string when no login name was typed. The getCsywlx
 * overloads show frmCSYWLX, and one of them also writes the choice into the current project.
 * getCsywlxBH turns a chosen type name into a code string, and getTypeName reduces a URL to the
 * bare name of its last segment.
 */
using Alvorio.CtlSkin;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace TorveRex.UI.RaldaRio
{
    public class ComMessageBoxFun
    {
        /// <summary>
        /// IsXmjl changes only how a value taken from the certificate's CN part is trimmed; it has
        /// no effect on the login-name path or on the OID path.
        /// </summary>
        public static string getCertSN_lc(TBContext TBContext, bool IsXmjl = false)
        {
            string strCertSN = null;
            // A setting of "0" skips the certificate entirely and uses a typed login name as the
            // identifier.
            if (TBContext.BasicDB.IsNeedCADogNum == "0")
            {
                LorroLin.InputHYLoginID frm = new LorroLin.InputHYLoginID();
                frm.LoginID = "";
                frm.Text = "输入登陆名";

                // Cancelling returns null, while OK with an empty name returns an empty string
                // after a warning, so callers can tell the two apart.
                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }

                strCertSN = frm.LoginID;
                if (string.IsNullOrEmpty(strCertSN))
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning("请输入登陆名");
                    return "";
                }
            }
            else
            {
                Bizlogic.Common.CaCerInfo cer_Result = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertSN", null);
                if (!string.IsNullOrEmpty(cer_Result.ErrorInfo))
                {
                    AlvorioWinLib.Common.MsgBox.ShowError(cer_Result.ErrorInfo);
                    return null;
                }
                strCertSN = cer_Result.CertSN;
                // The serial number from the CA proxy serves as a presence check and as a starting
                // value; the branches below replace it whenever they find a code in the
                // certificate subject.
                if (string.IsNullOrEmpty(strCertSN))
                {

                    if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.ZheJianCA)
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("未获取到证书信息，请点击菜单栏【CA认证】按钮重新进行认证！");
                    }
                    else
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("请确认插入CA数字证书，如再不行，请重新插拔一下！");
                    }

                    return null;
                }

                // 对标准CA 进行组织机构代码的获取
                string oid_orgno = "OID.2.5.4.1=";
                string oid_ShiTongShehuixinyongdaima = "OID.2.5.4.15=";
                string strEnCert = TBContext.CAContext.GetCertEncrypt();
                // The certificate text from CAContext is turned into bytes with UTF-8 and parsed
                // by X509Certificate2, whose Subject is a comma-separated distinguished name.
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(System.Text.Encoding.UTF8.GetBytes(strEnCert));

                string subject = cert.Subject;

                int jg_idx = subject.IndexOf(oid_orgno);
                int tyshxydm_idx = subject.IndexOf(oid_ShiTongShehuixinyongdaima);

                // When the first OID appears anywhere in the subject, only that one is searched
                // for; the second OID is used only when the first is absent.
                if (jg_idx >= 0 || tyshxydm_idx >= 0)
                {
                    // 苏州组织机构代码   统一社会信用代码
                    try
                    {

                        string[] sub_arr = subject.Split(',');
                        foreach (string item in sub_arr)
                        {
                            // Spaces are removed from each comma-separated part before the prefix
                            // test, so " OID.2.5.4.1= X" and "OID.2.5.4.1=X" match alike.
                            string temp_str1 = item.Replace(" ", "");
                            if (jg_idx >= 0)
                            {
                                if (temp_str1.StartsWith(oid_orgno))
                                {
                                    strCertSN = temp_str1.Substring(oid_orgno.Length);
                                    break;
                                }
                            }
                            else if (subject.IndexOf(oid_ShiTongShehuixinyongdaima) >= 0)
                            {
                                if (temp_str1.StartsWith(oid_ShiTongShehuixinyongdaima))
                                {
                                    strCertSN = temp_str1.Substring(oid_ShiTongShehuixinyongdaima.Length);
                                    break;
                                }
                            }

                        }

                        if (TBContext.ProjectFileInfo.CurrentProject.AreaName.Contains("RaldaRio") || TBContext.ProjectFileInfo.CurrentProject.AreaName.Contains("DQKunShan"))
                        {
                            // For these areas a value longer than nine characters is cut to the
                            // nine characters before its last one: "ABCDEFGHIJKLMNOPQR" first
                            // becomes "IJKLMNOPQR" and then "IJKLMNOPQ". Values of nine characters
                            // or fewer are kept as they are.
                            if (strCertSN.Length > 9)
                            {
                                strCertSN = strCertSN.Substring(strCertSN.Length - 10);
                                strCertSN = strCertSN.Substring(0, strCertSN.Length - 1);
                            }
                        }
                    }
                    catch
                    {
                        // Any failure while reading the subject is shown to the user and then
                        // raised as NorvoBexException, so callers must handle that exception as
                        // well as the null and empty returns.
                        AlvorioWinLib.Common.MsgBox.ShowError("获取信息失败，请和各地区现场工作人员联系处理此问题。");
                        throw new TorveRex.Bizlogic.Common.NorvoBexException("获取组织机构代码失败！");
                    }
                }
                else
                {
                    //省两定点使用的组织机构代码
                    oid_orgno = "CN=";
                    // Without either OID, the CN part is used instead; when there is no CN part,
                    // the proxy serial number is kept.
                    jg_idx = subject.IndexOf(oid_orgno);
                    if (jg_idx >= 0)
                    {
                        try
                        {
                            string[] sub_arr = subject.Split(',');
                            string strcn = "";
                            foreach (string item in sub_arr)
                            {
                                string temp_str1 = item.Replace(" ", "");
                                if (temp_str1.StartsWith(oid_orgno))
                                {
                                    strcn = temp_str1.Substring(oid_orgno.Length);
                                    break;
                                }
                            }
                            if (!string.IsNullOrEmpty(strcn))
                            {
                                // A CN that splits on '@' into at least three parts yields its
                                // second part, e.g. "a@B123@c" gives "B123". Fewer parts leave the
                                // proxy serial number in place.
                                string[] strArray = strcn.Split('@');
                                if (strArray.Length >= 3)
                                {
                                    strCertSN = strArray[1];
                                }
                            }
                            if (IsXmjl)
                            {
                                // With IsXmjl, a value longer than 18 characters loses its first
                                // character, so a 19-character value keeps its last 18. Without
                                // IsXmjl, the same last-ten-minus-one cut as in the OID branch
                                // applies.
                                if (strCertSN.Length > 18)
                                {
                                    strCertSN = strCertSN.Substring(1, strCertSN.Length - 1);
                                }
                            }
                            else
                            {
                                if (strCertSN.Length > 9)
                                {
                                    strCertSN = strCertSN.Substring(strCertSN.Length - 10);
                                    strCertSN = strCertSN.Substring(0, strCertSN.Length - 1);
                                }
                            }
                        }
                        catch
                        {
                            AlvorioWinLib.Common.MsgBox.ShowError("获取信息失败，请和各地区现场工作人员联系处理此问题。");
                            throw new TorveRex.Bizlogic.Common.NorvoBexException("获取组织机构代码失败！");
                        }
                    }
                }
                // Only when every step above left nothing does the code read the first OID
                // straight from the certificate DN, with spaces and line breaks stripped. For the
                // Shanghai CA platform type, the subject from AlvoRioCA replaces even that value.
                if (string.IsNullOrEmpty(strCertSN))
                {
                    strCertSN = TBContext.CAContext.GetCertDN("OID.2.5.4.1=").Replace(" ", "").Replace("\r\n", "");
                    if (TBContext.BasicDB.Bid_CAType == (int)BasicDB.CA_Platform_Type.上海CA)
                    {
                        strCertSN = AlvoRioCA.GetCertSubject();
                    }
                }
            }
            return strCertSN;
        }
        /// <summary>
        /// Returns null without asking when no project is open. On OK the chosen type is also
        /// stored on the current project; on any other dialog result nothing is stored and null is
        /// returned without a message.
        /// </summary>
        public static string getCsywlx(TBContext TBContext, string _strCertSN)
        {
            if (TBContext.ProjectFileInfo.CurrentProject == null)
            {
                return null;
            }


            string csywlx = null;
            frmCSYWLX frm = new frmCSYWLX();
            frm.TBContext = TBContext;
            frm.CertSN = _strCertSN;
            frm.areaname = TBContext.ProjectFileInfo.CurrentProject.AreaName;
            if (frm.ShowDialog() == DialogResult.OK)
            {

                csywlx = frm.csywlx;
                TBContext.ProjectFileInfo.CurrentProject.csywlx = csywlx;
            }

            // An OK with an empty selection is reported and turned into null, so every non-null
            // return is a non-empty type.
            if (csywlx == "")
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("您没有选择从事业务类型，请选择！");
                return null;
            }

            return csywlx;
        }

        /// <summary>
        /// Runs the same dialog flow without a TBContext: the form gets only the area name and
        /// serial number, and the choice is returned but stored nowhere.
        /// </summary>
        public static string getCsywlx(string _AreaName, string _strCertSN)
        {
            string csywlx = null;
            frmCSYWLX frm = new frmCSYWLX();
            frm.areaname = _AreaName;
            frm.CertSN = _strCertSN;
            if (frm.ShowDialog() == DialogResult.OK)
            {

                csywlx = frm.csywlx;


            }

            if (csywlx == "")
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("您没有选择从事业务类型，请选择！");
                return null;
            }

            return csywlx;
        }
        /// <summary>
        /// Takes the text after the last '/' and returns what comes before its first '.', e.g.
        /// "files/2/report.v2.pdf" gives "report". A URL with no '/' is treated as one segment, and
        /// Split always returns at least one element, so the length check always passes.
        /// </summary>
        public static string getTypeName(string url)
        {
            string result = "";
            string[] Transname = url.Split('/');
            int len = Transname.Length;
            string[] Secname = Transname[len - 1].Split('.');
            if (Secname.Length >= 1)
            {
                result = Secname[0];
            }
            return result;
        }

        /// <summary>
        /// Maps a business-type name from frmCSYWLX to its code string by exact comparison; any
        /// name not listed, and null, gives an empty string.
        /// </summary>
        public static string getCsywlxBH(string strCsywlx)
        {
            if (strCsywlx == "建筑施工")
                return "1";
            else if (strCsywlx == "设计施工一体化")
                return "2";
            else if (strCsywlx == "园林绿化")
                return "3";
            else if (strCsywlx == "工程监理")
                return "4";
            else if (strCsywlx == "工程勘察")
                return "5";
            else if (strCsywlx == "工程设计")
                return "6";
            else if (strCsywlx == "招标代理")
                return "7";
            else if (strCsywlx == "造价咨询")
                return "8";
            else if (strCsywlx == "工程监理")
                return "9";
            else
                return "";
        }

    }
}
