/*
 * Detects installed COM controls and root certificates for the checks. A lazily created singleton
 * is chosen by name. The class named by DetectionContext.Instance.SignatureName inside
 * IPCCheckServer.Controls is created through reflection when it exists; otherwise the base class
 * is used. This lets a subclass override the virtual checks. Each control check takes a ProgID
 * from DetectionContext.Instance.Controls and resolves it through RegHelper.
 */
using IPCCheckServer.CheckBizlogic;
using MessageObject;
using MessageObject.Bizlogic;
using System;
using System.Security.Cryptography.X509Certificates;

namespace IPCCheckServer.Controls
{
    public class CheckControl
    {
        private static CheckControl m_Instance = null;

        public static CheckControl Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    System.Reflection.Assembly assemblyDll = System.Reflection.Assembly.GetExecutingAssembly();
                    string SignatureName = DetectionContext.Instance.SignatureName;
                    string instanceName = "IPCCheckServer.Controls." + SignatureName;
                    Type nType = assemblyDll.GetType(instanceName);
                    if (nType != null)
                    {
                        // Activator.CreateInstance needs a public parameterless constructor on the
                        // named type, and the as cast yields null for a type that does not derive
                        // from CheckControl.
                        m_Instance = Activator.CreateInstance(nType) as CheckControl;
                    }
                    else
                    {
                        m_Instance = new CheckControl();
                    }
                }
                return m_Instance;
            }
        }


        /// <summary>
        /// Resolves the ProgID to a class id and treats the all-zero class id as not registered.
        /// </summary>
        private bool Check(string ProgID)
        {
            Guid cls = new Guid();
            RegHelper.CLSIDFromProgID(ProgID, out cls);


            if (cls.ToString() != "00000000-0000-0000-0000-000000000000")
            {

                return true;
            }
            else
            {

                return false;
            }
        }

        /// <summary>
        /// Uses the same lookup as Check. It returns the version text RegHelper reads for the class
        /// id, or an empty string when the ProgID does not resolve.
        /// </summary>
        private string GetVersion(string ProgID)
        {
            Guid cls = new Guid();
            RegHelper.CLSIDFromProgID(ProgID, out cls);


            if (cls.ToString() != "00000000-0000-0000-0000-000000000000")
            {

                return RegHelper.GetVersion(cls.ToString()); ;
            }
            else
            {
                return "";

            }
        }


        /// <summary>
        /// The three Check/Get pairs below differ only in which Controls entry supplies the ProgID;
        /// a subclass can override any of them.
        /// </summary>
        public virtual bool CheckSignature()
        {
            return Check(DetectionContext.Instance.Controls["SignatureObj"]);
        }

        public virtual string GetSignatureVersion()
        {
            return GetVersion(DetectionContext.Instance.Controls["SignatureObj"]);
        }

        public virtual bool CheckDecryptObj()
        {
            return Check(DetectionContext.Instance.Controls["DecryptObj"]);
        }

        public virtual string GetDecryptObjVersion()
        {
            return GetVersion(DetectionContext.Instance.Controls["DecryptObj"]);
        }

        public virtual bool CheckKeyObj()
        {
            return Check(DetectionContext.Instance.Controls["KeyObj"]);
        }

        public virtual string GetKeyObjVersion()
        {
            return GetVersion(DetectionContext.Instance.Controls["KeyObj"]);
        }

        /// <summary>
        /// 是否显示根证书状态
        /// </summary>
        /// <returns></returns>
        public virtual bool IsShowRoot()
        {
            return true;
        }

        public virtual bool CheckRoot(string RootName)
        {
            X509Store store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);

            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Enumerator enumerator = store.Certificates.GetEnumerator();

            while (enumerator.MoveNext())
            {
                X509Certificate2 current = enumerator.Current;

                // A match must start after the first character of Subject. For Subject "CN=Root A"
                // and RootName "Root A", IndexOf gives 3 and the root counts as found, while a
                // match at index 0 does not. The store is closed on both the found and not-found
                // paths.
                if (current.Subject.IndexOf(RootName) > 0)
                {
                    store.Close();
                    return true;
                }
            }
            store.Close();
            return false;
        }
    }
}
