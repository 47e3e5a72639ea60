// Stands in for Interop.CAPICOM, the interop assembly of Microsoft's CAPICOM COM library: the store,
// certificate and enveloped-data types and enums the callers use. Each class creates the CAPICOM
// COM object by its ProgID and hands members on to it late-bound; where CAPICOM is not registered
// (e.g. on Linux), creation throws, as the interop class does. Enum values are CAPICOM's.
using System;
using System.Reflection;

namespace CAPICOM
{
    public enum CAPICOM_STORE_LOCATION { CAPICOM_CURRENT_USER_STORE = 2 }

    public enum CAPICOM_STORE_OPEN_MODE { CAPICOM_STORE_OPEN_READ_ONLY = 0 }

    public enum CAPICOM_CERTIFICATE_FIND_TYPE
    {
        CAPICOM_CERTIFICATE_FIND_SHA1_HASH = 0, CAPICOM_CERTIFICATE_FIND_ISSUER_NAME = 2, CAPICOM_CERTIFICATE_FIND_TIME_VALID = 9,
        CAPICOM_CERTIFICATE_FIND_KEY_USAGE = 12
    }

    public enum CAPICOM_KEY_USAGE
    {
        CAPICOM_DATA_ENCIPHERMENT_KEY_USAGE = 0x10
    }

    public enum CAPICOM_ENCODING_TYPE { CAPICOM_ENCODE_BASE64 = 0 }

    /// <summary>A CAPICOM COM object reached late-bound.</summary>
    public abstract class ComObject
    {
        internal readonly object Com;

        protected ComObject(string progId) : this(Activator.CreateInstance(Type.GetTypeFromProgID(progId, true))) { }

        internal ComObject(object com) { Com = com; }

        internal object Call(string name, params object[] args) { return Com.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, Com, args); }
        internal object Get(string name) { return Com.GetType().InvokeMember(name, BindingFlags.GetProperty, null, Com, null); }
        internal void Set(string name, object value) { Com.GetType().InvokeMember(name, BindingFlags.SetProperty, null, Com, new object[] { value }); }

        internal static object Unwrap(object o) { ComObject c = o as ComObject; return c != null ? c.Com : o; }
    }

    public interface ICertificate2
    {
        void Import(string encodedCertificate);
    }

    public interface ICertificates2
    {
        object Find(CAPICOM_CERTIFICATE_FIND_TYPE findType, object criteria, bool findValidOnly);
        ICertificates2 Select(string title, string displayString, bool multiSelect);
        object this[int index] { get; }
    }

    public class CertificateClass : ComObject, ICertificate2
    {
        public CertificateClass() : base("CAPICOM.Certificate") { }
        internal CertificateClass(object com) : base(com) { }
        public void Import(string encodedCertificate) { Call("Import", encodedCertificate); }
    }

    public class Certificates : ComObject, ICertificates2
    {
        internal Certificates(object com) : base(com) { }
        public object Find(CAPICOM_CERTIFICATE_FIND_TYPE findType, object criteria, bool findValidOnly) { return new Certificates(Call("Find", (int)findType, criteria, findValidOnly)); }
        public ICertificates2 Select(string title, string displayString, bool multiSelect) { return new Certificates(Call("Select", title, displayString, multiSelect)); }
        public object this[int index] { get { return new CertificateClass(Com.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, Com, new object[] { index })); } }
    }

    public class StoreClass : ComObject
    {
        public StoreClass() : base("CAPICOM.Store") { }
        public void Open(CAPICOM_STORE_LOCATION location, string name, CAPICOM_STORE_OPEN_MODE mode) { Call("Open", (int)location, name, (int)mode); }
        public object Certificates { get { return new Certificates(Get("Certificates")); } }
    }

    public class Recipients : ComObject
    {
        internal Recipients(object com) : base(com) { }
        public void Add(ICertificate2 certificate) { Call("Add", Unwrap(certificate)); }
    }

    public interface EnvelopedData
    {
        string Content { get; set; }
        Recipients Recipients { get; }
        string Encrypt(CAPICOM_ENCODING_TYPE encodingType);
    }

    public class EnvelopedDataClass : ComObject, EnvelopedData
    {
        public EnvelopedDataClass() : base("CAPICOM.EnvelopedData") { }
        public string Content { get { return Convert.ToString(Get("Content")); } set { Set("Content", value); } }
        public Recipients Recipients { get { return new Recipients(Get("Recipients")); } }
        public string Encrypt(CAPICOM_ENCODING_TYPE encodingType) { return Convert.ToString(Call("Encrypt", (int)encodingType)); }
    }
}
