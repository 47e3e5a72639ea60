/*
 * Supplies the document, digest and signature callbacks a signing flow needs, with fixed defaults
 * in place of real sources. PDF bytes are read from and written back to fixed relative paths, the
 * digest is passed through unchanged, and a signature comes either from a preset value or from a
 * device signing call. Seal image lookups are cached in static fields shared by all instances and
 * refreshed only when the certificate serial changes or the cache is empty. Token creation uses
 * the key and secret given to the constructor.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using AlvorioServiceSecurity.Auth;
using AlvorioServiceSecurity.Util;
using SelveMex.selvemex.asn1.check;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.bean.cert;
using SelveMex.selvemex.bean.mcertresp;
using SelveMex.selvemex.service;
using SelveMex.selvemex.utils;
using iTextSharp.text.pdf;

namespace SelveMex.selvemex.api
{
    /*
    This is a example implementation of OutImplAPI. You have to implement your own 
    getPDF,dealPDF,dealDegist,getSignedVal.
     */
    public class Default2OutImpl :OutImplAPI
    {
        public string AppKey;
        public string AppSecret;
        /// <summary>
        /// When set, getSignedVal returns this value as the signature and skips the device call.
        /// </summary>
        public string StrSignData ;  //本地测试数字证书签名值

        private static string sealTup1;
        private static string lastDevice;

        public Default2OutImpl(string AppKey, string AppSecret)
        {
            this.AppKey = AppKey;
            this.AppSecret = AppSecret;
        }
        /***
	     * 这是一个默认的实现，请重写此方法
	     * @param pdf 获取方式类，可用来判断是通过本地文件路径、URL、BASE用方式获取PDF
	     * @return PDF字节数组
	    */
	    public virtual byte[] getPDF(Pdf pdf)
	    {
	        // The path is relative to the process working directory; a missing file makes
	        // ReadAllBytes throw.
	        return File.ReadAllBytes("app/src/main/assets/nenwe.pdf");
	    }

	    /***
	     * 这是一个默认的实现，请重写此方法
	     * @param pdf 获取方式类，可用来判断是通过本地文件路径、URL、BASE用方式获取PDF
	     * @param file 已签章的PDF字节
	     */
	    public virtual void dealPDF(Pdf pdf,byte[] file)
        {
            string filePath = "app/src/main/assets/x.pdf";
            // FileMode.Create overwrites any existing file, so each call replaces the previous
            // output.
            FileStream fileStream = new FileStream(filePath, FileMode.Create);
            fileStream.Write(file, 0, file.Length);

            fileStream.Close();
        }
        /***
	     * 默认方法
	     * @return base64加密EpointServiceSecurity.Mac中返回的json串
	     */
        public string createToken()
        {
            // The secret is turned into UTF-8 bytes for the Mac; 120 is passed through to
            // CreateToken unchanged.
            Mac mac = new Mac(AppKey, System.Text.Encoding.UTF8.GetBytes(AppSecret));
            return TokenAuth.CreateToken(mac, 120);
	    }
	    /***
	     * 获取单位证书
	     * @param devicenum 加密锁序列号
	     * @return
	     */
	    public string getSignCert(string devicenum)
        {
            try
            {
                String json = CertUtils.GetCAType();
                return "";
            }
            catch (Exception e)
            {
                return null;
            }
        }

	    /***
	     * 获取绑定公章
	     * @return
	     */
	    public string getSealImg(string unitorgnum)
        {
            EpSafeCheckApi epkey = new EpSafeCheckApi();
            // Re-reads the seal when the serial from GetCertSN differs from the cached one or
            // nothing is cached; because both fields are static, one instance's refresh serves all
            // the others.
            if (lastDevice != GetCertSN() || string.IsNullOrEmpty(sealTup1))
            {
                lastDevice = GetCertSN();
                sealTup1 = epkey.EpSafeCheck(EpSafeCheckApi.EpCheckMode.签章流程检测, "", "");
            }
            return sealTup1;
        }
        /***
	     * 这是一个默认的实现，请重写此方法
	     * @param pdf 获取方式类，可用来判断是通过本地文件路径、URL、BASE用方式获取PDF
	     * @param degist 原始数据摘要
	     * @return 摘要处理后的数据
	     */
	    public string dealDegist(Pdf pdf,string degist)
        {
            // Identity transform: the digest is returned exactly as received.
            return degist;
        }
        /***
	    * 这是一个默认的实现，请重写此方法
	    * @param pdf 获取方式类，可用来判断是通过本地文件路径、URL、BASE用方式获取PDF
	    * @param degistid 原始数据摘要
	    * @return 签名结果
	    */
	    public SignResult getSignedVal(Pdf pdf, string degistid)
        {
            try
            {
                EpKeyFunction epkeyfunc = null;
                string signedVal = StrSignData;
                // An empty preset counts as unset, so the device is asked to sign the digest.
                if (string.IsNullOrEmpty(StrSignData))//未给临时变量赋值，则进入
                {
                    epkeyfunc = new EpKeyFunction();
                    // The signing result is used for this call only.
                    signedVal = epkeyfunc.Alvorio_ECCSignData(degistid, "");
                }
                SignResult signResult = new SignResult(1,signedVal); // 签名值
                return signResult;
            }
            catch (System.Exception e)
            {
                // Any signing failure is reported as null rather than thrown, so callers must
                // check for it.
                return null;
            }

        }
        /***
	     * 获取证书序列号
	     * @return
	     */
	    public string GetCertSN()
        {
            try
            {
                string json = CertUtils.GetCAType();
                return "";
            }
            catch (Exception e)
            {
                return "";
            }
        }
	    
	    /***
	     * 这是一个默认的实现，请重写此方法
	     * @param pdf 获取方式类，可用来判断是通过本地文件路径、URL、BASE用方式获取PDF
	     * @param signinfo 签名信息
	     */
	    public void dealSignInfo(Pdf pdf,String signinfo){
	    }

	    /***
	     * 这是一个默认的实现，请重写此方法
	     * @param pdf 获取方式类，可用来判断是通过本地文件路径、URL、BASE用方式获取PDF
	     * @param sealInfo 骑缝章标识
	     */
	    public void dealSealInfo(Pdf pdf,String sealInfo)
        {

        }
    }
}
