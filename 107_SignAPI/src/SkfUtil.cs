/*
 * Exposes the SKF device operations as a process-wide singleton: CreateInstance builds one
 * SKFDevManager, which reads config.xml and starts the device monitors. Most methods forward to
 * that manager, or open a device, application, container or file through it and call the matching
 * operation. Seal files are cached by file name, filled by GetSealCount and read by index in
 * ReadSealData. Errors show up as a null, -1 or zero result, usually together with a GlobalError
 * code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

namespace SignAPI
{
    internal class SkfUtil
    {
        #region Membbers

        /// <summary>
        /// SKF Device manager
        /// </summary>
        SKFDevManager devManager = null;

        /// <summary>
        /// Dict(FileName->SealData)
        /// </summary>
        Dictionary<string, byte[]> sealDatas = null;
        #endregion

        #region SKF
        private SkfUtil()
        {
            devManager = new SKFDevManager();
            sealDatas = new Dictionary<string, Byte[]>();
        }

        /// <summary>
        /// Returns 0 when the provider, or the first provider if none is named, lists at least one
        /// device, and -1 otherwise, including when the lookup fails.
        /// </summary>
        public int IsUkIn(string provider)
        {
            List<string> providers = devManager.GetDevNames(provider);
            if (null != providers && providers.Count > 0)
                return 0;
            else
                return -1;
        }

        public List<string> GetProviders()
        {
            return devManager.GetProviders();
        }

        public List<string> GetDevNames(string provider)
        {
            return devManager.GetDevNames(provider);
        }

        public List<string> GetAppNames(string provider, string szDevName)
        {
            return devManager.GetAppNames(provider, szDevName);
        }

        public List<string> GetConNames(string provider, string szDevName, string szAppName)
        {
            return devManager.GetConNames(provider, szDevName, szAppName);
        }

        public List<string> GetFileNames(string provider, string szDevName, string szAppName)
        {
            return devManager.GetFileNames(provider, szDevName, szAppName);
        }

        /// <summary>
        /// Checks the PIN against the user or admin role of the resolved application. A result of
        /// -1 means the application could not be opened, and any result below 1 from
        /// SKFApplication.VerifyPIN also sets VERIFYPIN_ERROR.
        /// </summary>
        public int VerifyPIN(string provider, string devName, string appName, string pin, bool IsUserType)
        {
            SKFApplication app = devManager.GetApplication(provider, devName, appName);
            if (null == app)
                return -1;

            uint retryCount = 0;
            
            int val = 0;
            if (IsUserType)
            {
                //User
                val = app.VerifyPIN(pin, (uint)SKFEnum.CKUser_Type.UserType, ref retryCount);
                if (val < 1)
                    GlobalError.SetError(ErrorInfo.VERIFYPIN_ERROR);

                return val;
            }
            else
            {
                //Admin
                val = app.VerifyPIN(pin, (uint)SKFEnum.CKUser_Type.AdminType, ref retryCount);
                if (val < 1)
                    GlobalError.SetError(ErrorInfo.VERIFYPIN_ERROR);

                return val;
            }
        }

        /// <summary>
        /// An unresolved container sets NO_FIND_CONTAINER; otherwise isSignCert is passed unchanged
        /// to ExportCertificate.
        /// </summary>
        public byte[] GetCert(string provider, string devName, string appName, string conName, bool isSignCert)
        {
            SKFContainer con = devManager.GetContainer(provider, devName, appName, conName);
            if (null == con)
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_CONTAINER);
                return null;
            }
            return con.ExportCertificate(isSignCert);
        }

        public byte[] GetPubKey(string provider, string devName, string appName, string conName, bool isSign)
        {
            SKFContainer con = devManager.GetContainer(provider, devName, appName, conName);
            if (null == con)
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_CONTAINER);
                return null;
            }
            return con.ExportPublicKey(isSign);
        }

        /// <summary>
        /// An unresolved file also sets NO_FIND_CONTAINER.
        /// </summary>
        public byte[] GetSealData(string provider, string devName, string appName, string fileName)
        {
            SKFFile file = devManager.GetFile(provider, devName, appName, fileName);
            if (null == file)
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_CONTAINER);
                return null;
            }
            return file.GetSealData();
        }

        public byte[] GetSealPic(string provider, string devName, string appName, string fileName)
        {
            byte[] data = GetSealData(provider, devName, appName, fileName);
            if (null == data)
                return null;

            iTextSharp.text.pdf.seal.SESeal seal = iTextSharp.text.pdf.seal.SESeal.GetInstance(data);
            // The seal's picture is held as Base64 text and is decoded to raw bytes here; invalid
            // Base64 makes Convert throw FormatException.
            return (null == seal) ? null : Convert.FromBase64String(seal.SES_SealInfo.Picture.Data);
        }

        /// <summary>
        /// Maps the algorithm name, case-insensitively, to an SKF hash ID and hashes on the device.
        /// The device is resolved before the name is checked, and an unsupported name such as "MD5"
        /// returns null without setting an error.
        /// </summary>
        public byte[] Digest(byte[] originalData, string digestAlgorithm, byte[] pubKey, string userId, string provider, string devName)
        {
            SKFDev dev = devManager.GetDevice(provider, devName);

            uint algId = 0;
            if (0 == String.Compare(digestAlgorithm, "SM3", true))
                algId = (uint)SKFEnum.HashAlgType.SGD_SM3;
            else if (0 == String.Compare(digestAlgorithm, "SHA1", true))
                algId = (uint)SKFEnum.HashAlgType.SGD_SHA1;
            else if (0 == String.Compare(digestAlgorithm, "SHA256", true))
                algId = (uint)SKFEnum.HashAlgType.SGD_SHA256;
            else
                return null;

            return dev.Digest(algId, originalData, pubKey, userId);
        }

        public byte[] SignData(byte[] hashData, string signAlgorithm, string provider, string devName, string appName, string conName)
        {
            SKFContainer con = devManager.GetContainer(provider, devName, appName, conName);
            if (null == con)
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_CONTAINER);
                return null;
            }

            // Identifiers are compared case-insensitively: the first two go to RSASignData, the
            // third to ECCSignData, and anything else sets INVALID_ALGORITHM.
            if (0 == String.Compare(signAlgorithm, "1.2.840.113549.1.1.5", true)
                    || 0 == String.Compare(signAlgorithm, "1.2.840.113549.1.1.11", true))
                return con.RSASignData(hashData);
            else if (0 == String.Compare(signAlgorithm, "1.2.156.10197.1.501", true))
                return con.ECCSignData(hashData);
            else
            {
                GlobalError.SetError(ErrorInfo.INVALID_ALGORITHM);
                return null;
            }
        }

        /// <summary>
        /// Returns UNDEF_TYPE when the container cannot be resolved.
        /// </summary>
        public uint GetContainerType(string provider, string devName, string appName, string conName)
        {
            SKFContainer con = devManager.GetContainer(provider, devName, appName, conName);

            if (null == con)
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_CONTAINER);
                return (uint)SKFEnum.ContainerType.UNDEF_TYPE;
            }

            return con.GetContainerType();
        }

        /// <summary>
        /// Rebuilds the seal cache for one application and returns its size; 0 also covers an
        /// application that cannot be resolved.
        /// </summary>
        public int GetSealCount(string provider, string devName, string appName)
        {
            // The cache is emptied before the lookup, so a failed lookup leaves it empty and not
            // holding seals from an earlier device.
            sealDatas.Clear();//First

            SKFApplication app = devManager.GetApplication(provider, devName, appName);
            if (null == app)
            {
                GlobalError.SetError(ErrorInfo.NO_FIND_APPLICATION);
                return 0;
            }

            List<string> fileNames = app.EnumFileNames();
            foreach (string fileName in fileNames)
            {
                SKFFile file = devManager.GetFile(provider, devName, appName, fileName);
                byte[] sealData = file.GetSealData();
                // Files with null seal data are left out; each file is reopened through GetFile,
                // which resolves the device and application again.
                if (null != sealData && true == VerifySealData(ref sealData))
                    sealDatas.Add(fileName, sealData);
            }
            return sealDatas.Count;
        }

        /// <summary>
        /// Returns seal details as XML. nIndex -1 concatenates one sealinfos block per cached seal,
        /// 0 to Count-1 picks a single seal, and any other value sets INDEX_OUT_OF_BOUNDS. The
        /// cache is filled only when it is empty, so GetSealCount must be called to switch to
        /// another application.
        /// </summary>
        public string ReadSealData(string provider, string devName, string appName, int nIndex)
        {
            //先读取印章集合
            if (!(sealDatas.Count > 0))
                GetSealCount(provider, devName, appName);

            string szData = null;
            if (-1 == nIndex)
            {
                //获取所有印章信息
                foreach (KeyValuePair<string, byte[]> item in sealDatas)
                {
                    iTextSharp.text.pdf.seal.SESeal seSeal = null;
                    try
                    {
                        seSeal = iTextSharp.text.pdf.seal.SESeal.GetInstance(item.Value);
                    }
                    catch (Exception)
                    {
                        GlobalError.SetError(ErrorInfo.INVALID_SEAL);
                        return null;
                    }
                    // szData starts null, and null plus a string is that string; an empty cache
                    // leaves the result null, and one seal that fails to parse discards everything
                    // collected so far.
                    szData += ParseSeSealInfo(ref seSeal);
                }
            }
            else if (nIndex >= 0 && nIndex < sealDatas.Count)
            {
                //获取指定印章信息
                iTextSharp.text.pdf.seal.SESeal seSeal = null;
                try
                {
                    // Keys are copied to an array so a seal can be picked by position, in the
                    // dictionary's key enumeration order.
                    string[] keyNames = new string[sealDatas.Keys.Count];
                    sealDatas.Keys.CopyTo(keyNames, 0);
                    seSeal = iTextSharp.text.pdf.seal.SESeal.GetInstance(sealDatas[keyNames[nIndex]]);
                }
                catch (Exception)
                {
                    GlobalError.SetError(ErrorInfo.INVALID_SEAL);
                    return null;
                }
                szData = ParseSeSealInfo(ref seSeal);
            }
            else
            {
                GlobalError.SetError(ErrorInfo.INDEX_OUT_OF_BOUNDS);
                return null;
            }

            return szData;
        }

        /// <summary>
        /// Picks out two extension values by ID, with the last match winning if an ID repeats, and
        /// places them with the seal name, validity end time and Base64 picture in a fixed XML
        /// layout. string.Format renders a missing value as an empty element.
        /// </summary>
        private string ParseSeSealInfo(ref iTextSharp.text.pdf.seal.SESeal seSeal)
        {
            string officeName = null;
            string projName = null;
            for (int i = 0; i < seSeal.SES_SealInfo.ExtDatas.Length; i++)
            {
                if (0 == String.Compare(seSeal.SES_SealInfo.ExtDatas[i].ExtnID, "1.2.500.69.1", true))
                    officeName = seSeal.SES_SealInfo.ExtDatas[i].ExtnValue;
                else if (0 == String.Compare(seSeal.SES_SealInfo.ExtDatas[i].ExtnID, "1.2.500.69.2", true))
                    projName = seSeal.SES_SealInfo.ExtDatas[i].ExtnValue;
            }

            string sealData = seSeal.SES_SealInfo.Picture.Data;
            int sealType = seSeal.SES_SealInfo.Property.Type;
            string sealName = seSeal.SES_SealInfo.Property.Name;
            string sealStartTime = seSeal.SES_SealInfo.Property.ValidStartTime.ToString();
            string sealEndTime = seSeal.SES_SealInfo.Property.ValidEndTime.ToString();
            string sealInfo = string.Format(
                "<sealinfos>" +
                "<sealbaseinfo>" +
                "<username>{0}</username>" +
                "<projectname>{1}</projectname>" +
                "</sealbaseinfo>" +
                "<sealinfo>" +
                "<sealname>{2}</sealname>" +
                "<sealtime>{3}</sealtime>" +
                "<sealdata>{4}</sealdata>" +
                "</sealinfo>" +
                "</sealinfos>", officeName, projName, sealName, sealEndTime, sealData);

            return sealInfo;
        }

        private bool VerifySealData(ref byte[] sealData)
        {
            return true;
        }

        public List<string> GetAllCertSN(bool IsSigCert)
        {
            return devManager.GetAllCertSN(IsSigCert);
        }

        public List<byte[]> GetAllCerts(bool IsSigCert)
        {
            return devManager.GetAllCerts(IsSigCert);
        }
        #endregion

        #region Singleton
        private static SkfUtil _skfutil = null;
        private static Object SKFUtil_Lock = new Object();
        /// <summary>
        /// Creates the single instance under a lock on first use, so two threads cannot each build
        /// an SKFDevManager with its own monitor threads.
        /// </summary>
        public static SkfUtil CreateInstance()
        {
            lock (SKFUtil_Lock)
            {
                if (null == _skfutil)
                    _skfutil = new SkfUtil();
            }
            return _skfutil;
        }
        #endregion
    }
}
