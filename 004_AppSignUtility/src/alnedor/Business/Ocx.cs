/*
 * Defines the contract for a PDF signing control and the numeric codes of the QR-code operations
 * it serves. The interface covers opening a local PDF, reading the page count, moving between
 * pages and closing the file. It also covers listing and picking seal images, reading or removing
 * the last signature, exiting with signing, and writing a signature XML. Event-handler properties
 * let the host react to image retrieval, hash setup and sign values, and fallible methods return a
 * bool with a message in an out string.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using log4net;
using Newtonsoft.Json;
using App_SignUtility.Business;
using alnedor.Business.Vo;
using iTextSharp.text;
using iTextSharp.text.pdf;
using App_SignUtility.Business.Dto;
using Microsoft.WindowsAPICodePack.Shell;

namespace alnedor.Business
{
    /// <summary>
    /// Values are set explicitly, with gaps at 5 and 14 to 16, so reordering members leaves them
    /// unchanged.
    /// </summary>
    public enum QRCodeType
    {
        /// <summary>
        /// 文件非对称加密
        /// </summary>
        AsymmetricEncrypt = 1,
        /// <summary>
        /// 文件非对称解密
        /// </summary>
        AsymmetricDecrypt = 2,
        /// <summary>
        /// 标讯签名
        /// </summary>
        TidingsSign = 3,
        /// <summary>
        /// 登录后立即签名
        /// </summary>
        SignAfterLogin = 4,
        /// <summary>
        /// 登录
        /// </summary>
        Login = 6,
        /// <summary>
        /// 投标递交
        /// </summary>
        SubmitBid = 7,
        /// <summary>
        /// 他人报名登录
        /// </summary>
        OtherIdentityLogin = 8,
        /// <summary>
        /// 撤回投标
        /// </summary>
        WithdrawBid = 9,
        /// <summary>
        /// 撤回投标签名
        /// </summary>
        WithdrawSign = 10,
        /// <summary>
        /// 拿身份登录
        /// </summary>
        IdentityLogin = 11,
        /// <summary>
        /// 连续签章
        /// </summary>
        SeriesSign = 12,
        /// <summary>
        /// 非记名签章
        /// </summary>
        NoIdentitySign = 13,
        /// <summary>
        /// 股东登记
        /// </summary>
        ShareRegister = 17
    }

    public interface IOcxSignPdf
    {
        /// <summary>
        /// These are properties the host sets and reads: the signing function, the open PDF's path,
        /// a child form and a timer.
        /// </summary>
        SignFunction signFunction { get; set; }
        string _pdfFilePath { get; set; }
        Form subform { get; set; }
        System.Timers.Timer timerExitStatus { get; set; }

        #region 【事件】文档属性访问上下文菜单点击事件
        /// <summary>
        /// The events are settable EventHandler properties rather than event members, so any caller
        /// can replace or clear a handler by assignment, not just add one.
        /// </summary>
        EventHandler OnGetImages { get; set; }
        #endregion

        #region 【事件】获取印章图片数据
        EventHandler OnGottenImages { get; set; }
        #endregion

        #region 【事件】文档数字签章数据设置
        EventHandler OnSetSignHash { get; set; }
        #endregion

        #region 【事件】返回签名值
        EventHandler OnGetSignVal { get; set; }
        #endregion

        #region 【事件】响应签名值设置结果
        EventHandler OnGottenSignVal { get; set; }
        #endregion

        #region 【事件】响应控件退出的签章结果
        EventHandler OnExitSign { get; set; }
        #endregion

        #region 【方法】读取本地PDF文件
        /// <summary>
        /// 读取本地PDF文件
        /// </summary>
        /// <param name="pdfFilePath">文件完整路径</param>
        /// <param name="strDesc">出错提示</param>
        /// <returns>执行结果</returns>
        bool AxOpenLocalPdf(string pdfFilePath, out string strDesc);
        #endregion

        /// <summary>
        /// 【方法】 获取pdf总页数
        /// </summary>
        /// <returns></returns>
        int AxGetPageCount();

        /// <summary>
        /// 【方法】 右侧pdf跳转到指定页
        /// </summary>
        /// <param name="nPageNo">页码</param>
        void AxGoToPage(int nPageNo);

        #region 【方法】关闭打开的文件
        /// <summary>
        /// 关闭打开的文件
        /// </summary>
        void AxCloseFile();
        #endregion

        #region 【方法】 加载签名企业账号信息
        /// <summary>
        /// Takes the same service URL and platform code that BasicSettingsDto carries, along with
        /// QR-code details, user details and a tool code.
        /// </summary>
        void LoadUserInfo(string serviceUrl, string platformCode, QRCodeVo qRCodeVo, UserInfoVo userInfoVo, string buyerToolCode);
        #endregion

        #region 【方法】读取印章列表信息
        /// <summary>
        /// 读取印章列表信息
        /// </summary>
        /// <param name="signImages">印章列表</param>
        /// <param name="strDesc">出错提示</param>
        /// <returns>执行结果</returns>
        bool GetSealImageListInfo(out List<SignImageVo> signImages, out string strDesc);
        #endregion

        #region 【方法】选择指定签名（章）图片
        /// <summary>
        /// 定位用户指定的印章校验信息节点
        /// </summary>
        /// <param name="signImage">印章相关信息</param>
        /// <param name="strDesc">出错提示</param>
        /// <returns>执行结果</returns>
        bool LocateSelectedSignImage(SignImageVo signImage, out string strDesc);
        #endregion

        bool SetExitSign(out string strDesc);

        bool SetExitSignExternal(out string strDesc);

        /// <summary>
        /// The serial comes back in its own out parameter, separate from the error text.
        /// </summary>
        bool AxGetLastSignCertSN(out string strCertSN, out string strDesc);

        /// <summary>
        /// One ref string serves two roles: per its name, it returns either an error description or
        /// a public certificate, so callers must check the bool before reading it.
        /// </summary>
        bool AxRemoveLastSignature(ref string strDescOrPubCert);

        /// <summary>
        /// Unlike the other signing steps, this method returns no result or message, so its
        /// failures can surface only as exceptions.
        /// </summary>
        void GenerateFileSignatureXml(string signPattern, string signImage, int lastIndex);
    }
}
