/*
 * Declares the key-related contract grouped under the 加密相关 region. It covers key info and counts,
 * error messages, string encryption, signing and hash checks, and reading and writing stored data.
 * It also covers registration-number checks and range checks on quota numbers.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Alvorio.WPF.ZaoJia.Model
{
    public interface IUseKey
    {
        #region 加密相关
        Int32 GetDogInfo(Int32 ShowMessageType = 0, Boolean isRegZy = true, Boolean isCloseErrInfo = true);
        Int32 GetDogCount();
        String GetKeyNum();
        /// <summary>
        /// num and jym are passed by ref, so an implementation may replace the arrays themselves,
        /// not only fill them.
        /// </summary>
        void GetKeyInfo(ref Byte[] num, ref Byte[] jym);
        void RegisterKeyMsg();
        void CloseAllKey();

        /// <summary>
        /// All six parameters are optional, so GetKeyErrorMsg() is a valid call. errRet is Int64,
        /// the same type WriteData returns.
        /// </summary>
        Object GetKeyErrorMsg(Int64 errRet = 0, String CallBackFucName = "", Object[] Parameters = null, Object Obj = null, Boolean IsAgeOpenNetDog = true, Boolean isRegZy = true);
        Int32 Function0(String str1, String str2, String str3, String str4);
        Int32 Function1(ref System.Text.StringBuilder str1, String str2, Int32 int3, String str4);
        Int32 Function0_Fj(String str1, String str2);
        Int32 Function1_Fj(ref System.Text.StringBuilder str1, String str2, Int32 int3, String str4);
        /// <summary>
        /// KeyFile is also passed by ref. DestroyKeyPtr takes the same IntPtr type this method
        /// returns.
        /// </summary>
        IntPtr GetKeyPtr(ref String KeyFile);
        void DestroyKeyPtr(IntPtr ptr);

        String CryptData(String strData, Int32 CryptLx);
        Byte[] Sign(String Express);
        Byte[] SignHash(String hash);
        Boolean CheckHash(String hash, Byte[] outBuff);

        String ReadData(string strRedBJ);
        Int64 WriteData(string strWriteBJ, string strWriteData);
        List<Byte[]> GetUsedDog();

        List<DeList> RegList { get; set; }

        String EnCodeForNet(String strInfo);
        Boolean VerifyRegNum(Byte[] binRegNum, String BoardSN, String CPUSN);
        Boolean CanInsertDinge(String Debh, String DekID);
        Boolean CanReplaceDebh(String OldBh, String NewBh, String DekID, bool IsOnlyReplaceBh);
        /// <summary>
        /// IsDingEOutOfLockRange has three forms: unit project, unit project with a DekID, and
        /// whole project.
        /// </summary>
        Boolean IsDingEOutOfLockRange(ZaoJia_Property dwgc);
        Boolean IsDingEOutOfLockRange(ZaoJia_Property dwgc, String DekID);
        Boolean IsDingEOutOfLockRange(XmProject_Data xm);
        String  GetKeyShellnum();

        #endregion
    }
}
