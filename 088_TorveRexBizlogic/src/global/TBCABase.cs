// Written for TorveRex.Bizlogic: the CA context (TBContext.CAContext), base of the area
// classes TorveRex.Bizlogic.<Area>.TBCABase (019, 023, 029, 033, 061). Written from their overrides
// and from the callers: it opens the CA lock of the area's CA type through NorvoBex (AlvoRioCA) and
// reads the certificate. With no lock, CAInit reports failure (IsCAInit 0).
using System;
using System.Collections.Generic;
using NorvoBex;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBCABase
    {
        public TBCABase()
        {
        }

        /// <summary>Whether a batch signing (one CA session for many files) is running; 035's viewer then sets the H5 viewer up once.</summary>
        public static bool IsBatchSign { get; set; }

        /// <summary>Whether the H5 PDF viewer has been set up in the running batch signing.</summary>
        public static bool IsH5Init { get; set; }

        /// <summary>The program context (set by TBContext when it creates the CA context).</summary>
        public TBContext context { get; set; }

        /// <summary>The vendor CA object of the current CA type (null before CAInit).</summary>
        public CABase cbase { get; set; }

        /// <summary>CA vendor code (BasicDB.Bid_CAType unless set).</summary>
        public int CAType
        {
            get { return m_CAType ?? BasicDB.Instance.Bid_CAType; }
            set { m_CAType = value; }
        }
        int? m_CAType;

        /// <summary>1 when the CA lock was opened, 0 otherwise.</summary>
        public int IsCAInit { get; set; }

        /// <summary>1 when the certificate was read, 0 when not, 2 when the holder lacks the authorisation.</summary>
        public int IsCertInit { get; set; }

        public string CertUnitName { get; set; }
        public string CertValidDate { get; set; }
        public string AppUrl { get; set; }
        public string AppName { get; set; }
        public bool IsReload { get; set; }

        /// <summary>Whether the certificate comes through the EBUS CA (CA mode ZJCAndEBUSCA chosen).</summary>
        public bool IsEBUSCA
        {
            get { return context != null && context.IsSelectedEntity == BasicDB.CAModeSelected.ZJCAndEBUSCA; }
        }

        /// <summary>What the CA's recognition reported of the certificate ("mode", "catype", ...).</summary>
        public Dictionary<string, string> RecognitionInfo { get; set; } = new Dictionary<string, string>();

        /// <summary>A value of RecognitionInfo; "" when not reported.</summary>
        public string GetRecognitionInfo(string key)
        {
            string v;
            return RecognitionInfo != null && RecognitionInfo.TryGetValue(key, out v) && v != null ? v : "";
        }

        /// <summary>Takes the EBUS CA type from the recognised certificate's "catype", when it reported one.</summary>
        public virtual void ResetTypeByRecognitionInfo()
        {
            int caType;
            if (int.TryParse(GetRecognitionInfo("catype"), out caType))
            {
                BasicDB.Instance.EBUS_CAType = caType;
            }
        }

        /// <summary>Parameters of the EBUS CA: the bid-file parameters with the recognition info.</summary>
        public virtual Dictionary<string, string> EBUSCAParams()
        {
            Dictionary<string, string> dic = CAParamInstance();
            foreach (KeyValuePair<string, string> kv in RecognitionInfo ?? new Dictionary<string, string>())
            {
                dic[kv.Key] = kv.Value;
            }
            return dic;
        }

        /// <summary>Parameters handed to the CA service with a bid-file request.</summary>
        public virtual Dictionary<string, string> CAParamInstance()
        {
            BasicDB db = BasicDB.Instance;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic["MP_ServerURL"] = db.MP_ServerURL;
            dic["bid_code"] = db.AlvorioBidCode;
            dic["AppCode"] = db.AppKey;
            dic["AppSecret"] = db.AppSecret;
            dic["AppName"] = string.IsNullOrEmpty(AppName) ? db.BZT_AppName : AppName;
            dic["AppUrl"] = string.IsNullOrEmpty(AppUrl) ? db.BZT_AppUrl : AppUrl;
            return dic;
        }

        /// <summary>Opens the lock and reads the certificate; false (and CertUnitName empty) on failure.</summary>
        public virtual bool CAInit()
        {
            EntityCAInit();
            if (IsCAInit != 1)
            {
                CertUnitName = "";
                return false;
            }
            EpCertInit();
            if (IsCertInit != 1)
            {
                CertUnitName = "";
                return false;
            }
            CertUnitName = cbase.GetCertUnitName();
            CertValidDate = cbase.GetCertValidDate();
            return true;
        }

        /// <summary>As CAInit(); without ReInit an already opened lock is kept.</summary>
        public virtual bool CAInit(bool ReInit = true)
        {
            if (!ReInit && IsCAInit == 1 && IsCertInit == 1)
            {
                return true;
            }
            return CAInit();
        }

        /// <summary>Opens the CA lock of CAType.</summary>
        public virtual void EntityCAInit()
        {
            try
            {
                IsCAInit = AlvoRioCA.CAInit(CAType);
                cbase = AlvoRioCA.cABase;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("CA初始化失败", ex);
                IsCAInit = 0;
            }
        }

        /// <summary>Opens the phone-certificate (EMP) CA; the base opens it like the lock of CAType.</summary>
        public virtual void EMPCAInit()
        {
            EntityCAInit();
        }

        /// <summary>Reads the signing certificate of the opened lock.</summary>
        public virtual void EpCertInit()
        {
            try
            {
                IsCertInit = cbase == null ? 0 : cbase.CertInit(0, "", "");
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("证书初始化失败", ex);
                IsCertInit = 0;
            }
        }

        public virtual string GetCertUnitName()
        {
            return cbase == null ? "" : cbase.GetCertUnitName();
        }

        public virtual string GetCertSN()
        {
            return cbase == null ? "" : cbase.GetCertSN();
        }

        public virtual string GetCertValidDate()
        {
            return cbase == null ? "" : cbase.GetCertValidDate();
        }

        public virtual string GetCertConext()
        {
            return cbase == null ? "" : cbase.GetCertConext();
        }

        public virtual string GetCertEncrypt()
        {
            return cbase == null ? "" : cbase.GetCertEncrypt();
        }

        public virtual string GetCertDN(string WhichDN)
        {
            return cbase == null ? "" : cbase.GetCertDN(WhichDN);
        }

        /// <summary>The certificate holder's organisation number (credit checks, payment verification).</summary>
        public virtual string GetUnitOrgNum()
        {
            return cbase == null ? "" : cbase.GetUnitOrgNum();
        }

        /// <summary>Signs data with the certificate (digest 0); "" without an opened lock.</summary>
        public virtual string EpSignData(string strData, string CurrentAcion = "")
        {
            if (IsCertInit != 1)
            {
                EpCertInit();
            }
            return IsCertInit == 1 ? cbase.SignData(strData, 0) : "";
        }

        /// <summary>Machine key of this computer as the CA component reports it.</summary>
        public virtual string GetCurrentMachineKey()
        {
            return cbase == null ? AlvoRioCA.GetCurrentMachineKey() : cbase.GetCurrentMachineKey();
        }

        /// <summary>Machine key hashed with the bid file's hash mode (as AlvoRioCA.GetCurrentMachineKey(hashMode)).</summary>
        public virtual string GetCurrentMachineKey(AlvorioCAType.EpCreateTBFileHashMode hashMode)
        {
            return AlvoRioCA.GetCurrentMachineKey(hashMode);
        }

        public virtual string GetCurrentMachineKey2()
        {
            return AlvoRioCA.GetCurrentMachineKey2();
        }

        /// <summary>The parts of the machine key, '@'-separated: network card, hard disk, processor (081 ctrMNJMResult shows them).</summary>
        public virtual string GetCurrentMachineKeyAll()
        {
            return AlvoRioCA.GetMACAddr() + "@" + AlvoRioCA.EpGetHardDiskID() + "@" + AlvoRioCA.EpGetCPUID();
        }

        /// <summary>
        /// Whether the key is an old one of the QG CA, which seals one file at a time (020's
        /// generation). The CA classes of the suite hold no old QG CA key: false.
        /// </summary>
        public virtual bool IsOldQGCA
        {
            get { return false; }
        }

        /// <summary>
        /// Makes the encrypted bid file(s) through the CA component (CreateLastTBFile): each original XML of
        /// p["OrgFilePath"] into the file of p["TBFilePath"] at the same place (several joined by "*_@_#",
        /// with their FileGLGuid), for the tender's certificate p["CertPath"], encryption p["CryptType"] and
        /// digest p["Digest"]. RtnCode "1" with the bid files when every file was made; else the component's
        /// code (no CA opened: "0").
        /// </summary>
        public virtual NorvoBex.TBFile.RtnMsg CreateTBFile(Dictionary<string, string> p)
        {
            if (cbase == null)
            {
                return NorvoBex.TBFile.RtnMsg.Error("0", "未读取到CA证书，无法生成投标文件。");
            }
            string[] sep = { "*_@_#" };
            Func<string, string> get = key => p.ContainsKey(key) && p[key] != null ? p[key] : "";
            string[] orgs = get("OrgFilePath").Split(sep, StringSplitOptions.None);
            string[] tbs = get("TBFilePath").Split(sep, StringSplitOptions.None);
            string[] gls = get("FileGLGuid").Split(sep, StringSplitOptions.None);
            int cryptType;
            int.TryParse(get("CryptType"), out cryptType);
            short digest;
            short.TryParse(get("Digest"), out digest);
            for (int i = 0; i < orgs.Length; i++)
            {
                string ret = cbase.CreateLastTBFile(orgs[i], i < tbs.Length ? tbs[i] : tbs[0], get("CertPath"), cryptType, digest, get("TBFileGuid"),
                    i < gls.Length ? gls[i] : gls[0], get("BiaoDuanNo"), get("BiaoDuanName"), get("Version"), get("SoftVersion"), get("FileType"));
                if (ret != "1")
                {
                    return NorvoBex.TBFile.RtnMsg.Error(ret, "生成投标文件失败：" + ret);
                }
            }
            return new NorvoBex.TBFile.RtnMsg("1", get("TBFilePath"));
        }

        /// <summary>
        /// The check number of a bid (its JiaoYanNumber) encrypted by the CA component, with the key the
        /// first commit's callers pass to AlvoRioCA.EncryptStr for check numbers.
        /// </summary>
        public virtual string EncryptStr(string str)
        {
            return cbase == null ? AlvoRioCA.EncryptStr("CHECKNO_KEY_PLACEHOLDER", str) : cbase.EncryptStr("CHECKNO_KEY_PLACEHOLDER", str);
        }
    }
}
