using System.IO;
using System.Web;
using System.Web.Hosting;
using Jint;
using Xunit;

namespace NorvoBex.Tests
{
    /// <summary>
    /// Runs the page script that a vendor class writes (EpClientJS) against stand-ins for its
    /// ActiveX controls. The page supplies EpCaObj, ThrowEx and the $$ lookup; here $$ returns
    /// the stand-in of the given id from the table 'controls' that each test sets up (an id it does
    /// not set, such as the page's [PID] fields, gets an empty object). The script is written inside
    /// a request of a site at the root ("/").
    /// </summary>
    public class ClientScriptTests
    {
        private static Engine Page(int caType, bool customLayout, string standIns)
        {
            CABase ca = AlvoRioCA.GetCAInstance(caType);
            ca.UseCustomLayOut = customLayout;
            string script;
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("/", Path.GetTempPath(), "default.aspx", "", new StringWriter()));
            try
            {
                script = ca.EpClientJS().ToString();
            }
            finally
            {
                HttpContext.Current = null;
            }
            Engine engine = new Engine();
            engine.Execute("function EpCaObj() {} function ThrowEx(m) { throw new Error(m); } var controls = {}; function $$(id) { return controls[id] || (controls[id] = {}); }");
            engine.Execute(standIns);
            engine.Execute(script);
            return engine;
        }

        private static string Run(int caType, bool customLayout, string controls, string call)
        {
            return Page(caType, customLayout, controls).Evaluate("var ca = new EpCaObj();" + call).ToString();
        }

        [Fact]
        public void SDCA_VerifyFile_OfAValidSignature_IsTrue()
        {
            Engine page = Page(11, true,
                "var controls = { Ocx: { VerifyDetachedSign: function (sign, data) { return 0; } }, iWebOA: { HashFile: function (f) { return 'hash'; } } };");
            Assert.True(page.Evaluate("new EpCaObj().VerifyFile('bid.doc', 'cert', 'sign')").AsBoolean());
        }

        [Fact]
        public void SDZZCA_Decrypt_InTheDefaultLayout_BeforeAnyCertificateRead()
        {
            Engine page = Page(65, false,
                "var controls = { CASecurityClient: { SOF_GetUserList: function () { return 'key1&&&key1&&&'; },"
                + " SOF_DecodeP7EnvelopedData: function (id, data) { return id + ':' + data; } } };");
            Assert.Equal("key1:cipher", page.Evaluate("new EpCaObj().Decrypt('cipher')").AsString());
        }

        [Fact]
        public void QDNCA_PinDialog_OfASiteAtTheRoot_IsOnTheSameHost()
        {
            Engine page = Page(36, true,
                "var shown; var window = { showModalDialog: function (url) { shown = url; return '1234'; } };"
                + " var controls = { GDCACom: { GDCA_isLogin: function () { return 1; }, GDCA_Finalize: function () {}, GDCA_GetDevicType: function () { return 1; },"
                + " GDCA_SetDeviceType: function () { return 0; }, GDCA_Initialize: function () { return 0; }, GetError: function () { return 0; }, GDCA_Login: function () { return 0; } } };");
            Assert.True(page.Evaluate("new EpCaObj().LoginPwd(0)").AsBoolean());
            Assert.StartsWith("/pages/pwd.htm?", page.Evaluate("shown").AsString());
        }

        [Fact]
        public void JXCA_ReadQianZhangInfo_ReadsTheSealOfThatIndex()
        {
            Engine page = Page(12, true,
                "var controls = { pObj: { LoadSignature: function () { return false; }, SignCount: 1,"
                + " HeadInformations: function (i) { return { SignName: 'Seal', ImgValue: new Array(66).join('x') + 'IMG', SerialNumber: 'sn' }; },"
                + " WebBase64Decode: function (sn, s) { return s; }, WebBase64Encode: function (table, s) { return s; } } };");
            Assert.Equal("1-Seal@@@IMG", page.Evaluate("new EpCaObj().ReadQianZhangInfo(0)").AsString());
        }

        [Fact]
        public void SZCA_ClientSignCertCN_OfASubjectWithTheCNLast()
        {
            Engine page = Page(57, true,
                "var controls = { SZCAOcx: { AxSetCertFilterStr: function () {}, AxSetKeyStore: function () { return true; },"
                + " AxGetCertInfo: function () { return 'C=CN, O=Bidder Ltd, CN=Zhang San'; } } };");
            Assert.Equal("Zhang San", page.Evaluate("new EpCaObj().ClientSignCertCN()").AsString());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ALVOLIX_SignFile_ReturnsTheSignatureOfTheFilesHash(bool customLayOut)
        {
            string controls = "controls.oSeccom={SOF_GetUserList:function(){return 'Key||cert-1&&&';}, SOF_SignData:function(id,data){return 'sig:'+id+':'+data;}};"
                + "controls.iWebOA={HashFile:function(path){return 'hash-of-'+path;}};";
            Assert.Equal("sig:cert-1:hash-of-bid.doc", Run(61, customLayOut, controls, "ca.SignFile('bid.doc')"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ZALNOTIA_SignData_AfterInitClientCert_UsesTheSameContainer(bool customLayOut)
        {
            string controls = "controls.CAIS={SOF_GetUserList:function(){return 'n1||c1&&&n2||c2&&&';}, SOF_ExportUserCert:function(id){return 'cert';},"
                + " SOF_ExportExChangeUserCert:function(id){return 'enc';}, SOF_SignData:function(id,data){return id+':'+data;}};";
            Assert.Equal("c1:data", Run(62, customLayOut, controls, "ca.InitClientCert(); ca.SignData('data')"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DORSARIO_ClientSignCertCN_OfADnWhoseCNIsLast(bool customLayOut)
        {
            string controls = "controls.DigitalSignOCX={SelectCert:function(n){}, GetCertDN:function(){return 'C=CN,O=Acme,CN=Bidder';}};";
            Assert.Equal("Bidder", Run(38, customLayOut, controls, "ca.ClientSignCertCN()"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GARNOREL_SignFile_AfterEncCert_SignsWithTheSigningCertificate(bool customLayOut)
        {
            // SetSelectCertMode(0) chooses the signing certificate, 1 the encryption certificate.
            string controls = "controls.signx={mode:-1, SetSelectCertIssuerCN:function(cn){}, SetSelectCertDialogMode:function(m){},"
                + " SetSelectCertMode:function(m){this.mode=m;}, selectcert:function(){return 0;}, GetCurrentUsedCertInfo:function(n){return 'cert'+this.mode;},"
                + " sign:function(data,f){this.result=data+' signed in mode '+this.mode; return 0;}, GetSignResult:function(){return this.result;}};"
                + "controls.iWebOA={HashFile:function(path){return 'hash';}};";
            Assert.Equal("hash signed in mode 0", Run(32, customLayOut, controls, "ca.EncCert(); ca.SignFile('bid.doc')"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GARRODEX_CertYouXiaoQi_KeepsTheWholeDate(bool customLayOut)
        {
            string controls = "controls.JITDSignOcx={SetCertChooseType:function(n){}, SetCert:function(){return 0;}, getCertInfo:function(c,n,o){return '2027年06月30日';}};";
            Assert.Equal("2027-06-30", Run(20, customLayOut, controls, "ca.CertYouXiaoQi()"));
        }

        [Theory]
        [InlineData(25, true)]
        [InlineData(25, false)]
        [InlineData(64, true)]
        [InlineData(64, false)]
        [InlineData(33, true)]
        [InlineData(33, false)]
        public void JITVCTK_VerifyDataAndVerifyFile_OfASignatureOverOtherData_AreFalse(int caType, bool customLayOut)
        {
            // The control accepts every signature; the data it was made over is 'signed'.
            Engine page = Page(caType, customLayOut,
                "var controls = { Ocx: { VerifyAttachedSign: function (sign) { return 0; }, GetData: function () { return 'signed'; } },"
                + " iWebOA: { HashFile: function (f) { return f == 'bid.doc' ? 'signed' : 'other'; } } };");
            Assert.True(page.Evaluate("new EpCaObj().VerifyData('signed', 'cert', 'sign')").AsBoolean());
            Assert.False(page.Evaluate("new EpCaObj().VerifyData('other', 'cert', 'sign')").AsBoolean());
            Assert.True(page.Evaluate("new EpCaObj().VerifyFile('bid.doc', 'cert', 'sign')").AsBoolean());
            Assert.False(page.Evaluate("new EpCaObj().VerifyFile('other.doc', 'cert', 'sign')").AsBoolean());
        }

        [Fact]
        public void HBESCA_QianZhangInfo_ReadsTheAskedSeal()
        {
            string controls = "controls.DJAx={GetValueEx:function(what,xh,type,a,b){return what+' '+xh;}};";
            Assert.Equal("GET_SEAL_PREDEFBMP 2", Run(33, false, controls, "ca.QianZhangInfo(2)"));
        }
    }
}
