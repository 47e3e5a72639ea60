/*
 * Builds the data for a QR-code sign-in. A factory picks a LoginManage type for the configured
 * area from plugin DLLs, or falls back to this class, then attaches the shared TBContext.
 * GetCAContextRequest builds a request from CAParamInstance, which reads TBContext.CAContext, so
 * TBContext must be set before either is called. ConvertImage renders a string as a QR bitmap.
 * D_UserInfo serialises user credentials with a 31-day validity window to JSON.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using TorveRex.Bizlogic.EntityPro;
using Newtonsoft.Json;

namespace TorveRex.Bizlogic.global
{
    public class LoginManage
    {
        /// <summary>
        /// 上下文对象
        /// </summary>
        TBContext _tbContext;
        /// <summary>
        /// Read once from BasicDB in the constructor; none of the methods shown read it afterwards.
        /// </summary>
        private string STR_MP_SERVERURL;
        public TBContext TBContext
        {
            get
            {
                return _tbContext;
            }

            set
            {
                _tbContext = value;
            }
        }

        public LoginManage()
        {
            STR_MP_SERVERURL = BasicDB.Instance.MP_ServerURL;
        }

        public static LoginManage CreateInstance(TBContext context)
        {
            LoginManage instance;
            //遍历文件
            Type type = null;
            // Scans every DLL under Template\<area> and stops at the first assembly defining
            // TorveRex.<area>.global.LoginManage; if the folder does not exist, GetFiles throws
            // before any fallback.
            foreach (string dllfile in Directory.GetFiles(Application.StartupPath + @"\Template\" + BasicDB.Instance.SoftWareArea, "*.dll"))
            {
                if (dllfile != null && File.Exists(dllfile))
                {
                    Assembly asm = System.Reflection.Assembly.LoadFile(dllfile);
                    string strClass = @"TorveRex." + BasicDB.Instance.SoftWareArea + ".global.LoginManage";
                    type = asm.GetType(strClass);
                    if (type != null)
                        break;
                }
            }
            if (type != null)
            {
                // Activator.CreateInstance needs a public parameterless constructor on the loaded
                // type, so that constructor runs just as it does on the fallback path.
                instance = Activator.CreateInstance(type) as LoginManage;
            }
            else
            {
                instance = new LoginManage();
            }

            // The context is assigned only after construction, so no constructor can use
            // TBContext; every method that reads it depends on this step.
            instance.TBContext = context;
            return instance;
        }
        public NorvoBex.TBFile.TBFileCAContext GetCAContextRequest()
        {
           // Takes the CA parameters, then adds the scan description, an optional company entry
           // and one signature object whose org is the Base64 of the current UTC time text.
           NorvoBex.TBFile.TBFileCAContext ta = NorvoBex.TBFile.TBFileCAContext.getInstance(CAParamInstance());
            ta.body.qrinfo.des = "扫描二维码登录示例平台";
            if (BasicDB.Instance.IsNoNeedRLCompany)
            {
                ta.body.qrinfo.ext.Add("companyname", "测试单位名称");
            }
            NorvoBex.TBFile.SignBean sb = new NorvoBex.TBFile.SignBean();
            sb.org = ComFunction.EncodeBase64(ComFunction.GetUTCTime().ToString());
            ta.body.qrinfo.signatureobjects.Add(sb);
            return ta;
        }

        public Dictionary<string , string> CAParamInstance()
        {
           Dictionary<string , string > temp= this.TBContext.CAContext.CAParamInstance();
           // Indexer assignment overwrites any existing "paramss" value instead of throwing on a
           // duplicate key, always giving fixed 300x300 display settings.
           temp["paramss"] = "{\"iframe\":\"0\", \"name\":\"towa\",\"width\":\"300\", \"height\": \"300\"}";
            return temp;
        }

        public System.Drawing.Bitmap ConvertImage(string strContent)
        {
            try
            {
                ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
                // Each QR module is drawn five pixels wide, and error-correction level M lets a
                // scanner recover from roughly 15% damage.
                qrCodeEncoder.QRCodeScale = 5;
                qrCodeEncoder.QRCodeVersion = 0;
                qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
                return qrCodeEncoder.Encode(strContent);
            }
            catch (Exception error)
            {
                Golobal.Log.Error("连接mp服务器出错！" + error.Message.ToString());
                return null;
            }
        }
        public string D_UserInfo(TBTool_User u)
        {
            Dictionary<string, string> andDate = new Dictionary<string, string>(){{"UserGuid", u.UserGuid },
              {"Phone", u.Phone} , {"Password" ,u.Password } };
            TorveRex.Bizlogic.Helper.SystemHelper system = new TorveRex.Bizlogic.Helper.SystemHelper();
            DateTime dateTimeNow = system.NowTime();
            // Both dates start at midnight and use the current culture's ToString format; for
            // example, a time of 5 March 14:20 gives a StartDate of 5 March 00:00 and an EndDate
            // of 5 April 00:00.
            andDate.Add("StartDate", dateTimeNow.Date.ToString());
            andDate.Add("EndDate", (dateTimeNow.Date.AddDays(31)).ToString());
            string regStr = JsonConvert.SerializeObject(andDate);
            return regStr;
        }
        public bool IsHLJCA()
        {
            // Returns true only when the configured CA type equals 267; every other value gives
            // false.
            if (this.TBContext.BasicDB.Bid_CAType.Equals(267))
            {
                return true;
            }
            return false;
        }
    }

    class QBProjectInfor
    { 

    }
}
