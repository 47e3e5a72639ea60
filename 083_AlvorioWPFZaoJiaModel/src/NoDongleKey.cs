// Stand-in for the dongle keys (the Sentinel/SM-card driver EP_WPF_ZJ_NET_32.dll behind IUseKey, which no part
// holds): there is no dongle here, so every query reports none -- no key, no count, no signature, no licence
// for any quota -- and closing the keys has nothing to close.
using System;
using System.Collections.Generic;
using System.Text;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class NoDongleKey : IUseKey
    {
        public List<DeList> RegList { get; set; } = new List<DeList>();

        /// <summary>No dongle: an error value, never a dongle's information.</summary>
        public int GetDogInfo(int ShowMessageType = 0, bool isRegZy = true, bool isCloseErrInfo = true) { return -1; }
        public int GetDogCount() { return 0; }
        public string GetKeyNum() { return string.Empty; }
        public void GetKeyInfo(ref byte[] num, ref byte[] jym) { num = new byte[0]; jym = new byte[0]; }
        public void RegisterKeyMsg() { }
        public void CloseAllKey() { }
        public object GetKeyErrorMsg(long errRet = 0, string CallBackFucName = "", object[] Parameters = null, object Obj = null, bool IsAgeOpenNetDog = true, bool isRegZy = true) { return "未检测到加密锁"; }
        public int Function0(string str1, string str2, string str3, string str4) { return -1; }
        public int Function1(ref StringBuilder str1, string str2, int int3, string str4) { return -1; }
        public int Function0_Fj(string str1, string str2) { return -1; }
        public int Function1_Fj(ref StringBuilder str1, string str2, int int3, string str4) { return -1; }
        public IntPtr GetKeyPtr(ref string KeyFile) { return IntPtr.Zero; }
        public void DestroyKeyPtr(IntPtr ptr) { }
        public string CryptData(string strData, int CryptLx) { return null; }
        public byte[] Sign(string Express) { return null; }
        public byte[] SignHash(string hash) { return null; }
        public bool CheckHash(string hash, byte[] outBuff) { return false; }
        public string ReadData(string strRedBJ) { return null; }
        public long WriteData(string strWriteBJ, string strWriteData) { return -1; }
        public List<byte[]> GetUsedDog() { return new List<byte[]>(); }
        public string EnCodeForNet(string strInfo) { return null; }
        public bool VerifyRegNum(byte[] binRegNum, string BoardSN, string CPUSN) { return false; }
        public bool CanInsertDinge(string Debh, string DekID) { return false; }
        public bool CanReplaceDebh(string OldBh, string NewBh, string DekID, bool IsOnlyReplaceBh) { return false; }
        public bool IsDingEOutOfLockRange(ZaoJia_Property dwgc) { return true; }
        public bool IsDingEOutOfLockRange(ZaoJia_Property dwgc, string DekID) { return true; }
        public bool IsDingEOutOfLockRange(XmProject_Data xm) { return true; }
        public string GetKeyShellnum() { return string.Empty; }
    }
}
