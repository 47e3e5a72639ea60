/*
 * Connects to one SKF device by name, then lists the applications on it and hashes data through
 * the device's digest functions. Every call goes through the SKFAPI instance and the handle stored
 * at construction. Failures are reported through GlobalError and a null return.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SignAPI
{
    /// <summary>
    /// Wraps one connected SKF device; the handle is opened in the constructor and closed by the
    /// finalizer, unless SKFDevManager hands the handle on to an application, which keeps it open.
    /// </summary>
    class SKFDev
    {
        SKFAPI skf = null;
        string devName = null;
        IntPtr hdev = IntPtr.Zero;
        public SKFDev(SKFAPI skf, string devName)
        {
            this.skf = skf;
            this.devName = devName;
            // A null SKFAPI skips connecting; a failed connect still yields an object, so callers
            // must check GlobalError before using HANDLE.
            if (null != skf)
                if (0 != skf.SKF_ConnectDev(System.Text.Encoding.Default.GetBytes(devName), ref hdev))
                    GlobalError.SetError(ErrorInfo.OPEN_DEVICE_ERROR);
        }

        ~SKFDev()
        {
            if (IntPtr.Zero != hdev && null != skf)
                skf.SKF_CloseHandle(hdev);
        }

        public List<string> EnumAppNames()
        {
            uint ret = 0x01;
            if (null == skf)
                return null;
            uint size = 0;
            // The first call passes no buffer to learn the needed size; the second fills a buffer
            // of that size.
            ret = skf.SKF_EnumApplication(HANDLE, null, ref size);
            if (0 != ret)
            {
                GlobalError.SetError(ErrorInfo.DEVICE_IS_CLOSED);
                return null;
            }

            byte[] ptrAppName = new byte[size];
            ret = skf.SKF_EnumApplication(HANDLE, ptrAppName, ref size);
            if (0 != ret)
            {
                GlobalError.SetError(ErrorInfo.DEVICE_IS_CLOSED);
                return null;
            }

            List<string> appNames = new List<string>();
            // The buffer holds names separated by NUL characters in the system default code page;
            // splitting on NUL and dropping empty pieces removes the terminators, so A\0B\0\0
            // gives A and B.
            string strAppNames = System.Text.Encoding.Default.GetString(ptrAppName);
            foreach (string appname in strAppNames.Split('\0'))
            {
                if (!string.IsNullOrEmpty(appname))
                    appNames.Add(appname);
            }
            return appNames;
        }
        /// <summary>
        /// 设备句柄
        /// </summary>
        public IntPtr HANDLE { get { return hdev; } }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string NAME { get { return devName; } }

        /// <summary>
        /// SKFAPI
        /// </summary>
        public SKFAPI SKF { get { return skf; } }


        public byte[] Digest(uint hashAlg, byte[] inData, byte[] pubkey, string userId)
        {
            IntPtr hHash = IntPtr.Zero;
            ECCPUBLICKEYBLOB eccPubKey = default(ECCPUBLICKEYBLOB);
            // A null userId is passed as an empty id; the hashAlg 1 check below still returns null for it.
            byte[] bUserId = System.Text.Encoding.Default.GetBytes(userId ?? string.Empty);
            // Only hashAlg 1 needs the public key and user id; the key bytes are mapped onto
            // ECCPUBLICKEYBLOB, while other algorithms pass a default blob.
            if (1 == hashAlg)
            {
                if (string.IsNullOrEmpty(userId) || null == pubkey)
                    return null;
                eccPubKey = (ECCPUBLICKEYBLOB)Util.BytesToStruct(pubkey, eccPubKey.GetType());
            }
            uint ret = skf.SKF_DigestInit(HANDLE, hashAlg, ref eccPubKey, bUserId, (uint)bUserId.Length, ref hHash);
            // The digest is written into a 128-byte buffer; len goes in as its capacity and comes
            // back as the digest length, which the copy below trims to.
            byte[] s1 = new byte[128];
            uint len = 128;
            ret = skf.SKF_Digest(hHash, inData, (uint)inData.Length, s1, ref len);
            if (0x00 != ret)
                return null;
            byte[] hashData = new byte[len];
            Array.Copy(s1, hashData, len);
            return hashData;
        }

    }
}
