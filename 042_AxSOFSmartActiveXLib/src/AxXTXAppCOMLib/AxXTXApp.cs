/*
 * Hosts a COM control, created from a fixed class ID, as a Windows Forms AxHost so .NET code can
 * place it on a form and call into it. AxHost calls AttachInterfaces, which casts the live control
 * to IXTXApp and stores it in ocx. CreateSink then registers an event multicaster on the control's
 * _IXTXAppEvents connection point, and DetachSink breaks that link again. Every public property
 * and wrapper method first checks ocx and throws AxHost.InvalidActiveXStateException, naming
 * itself, when no interface is attached. Otherwise it forwards its arguments unchanged and hands
 * back any result without inspecting it. The three events fire only through the internal RaiseOn
 * methods, and the short SOF_TSGenREQ overload reaches the interface by reflection.
 */
namespace AxXTXAppCOMLib
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using XTXAppCOMLib;

    /// <summary>
    /// ClsidAttribute carries the same class ID that the constructor passes to AxHost, so the two
    /// must be kept identical. DefaultEvent makes OnUsbkeyChange the event a designer wires up when
    /// the control is double-clicked. DesignTimeVisible(true) lets the wrapper appear as a
    /// component at design time.
    /// </summary>
    [
        AxHost.ClsidAttribute("{3f367b74-92d9-4c5e-ab93-234f8a91d5e6}"),
        DefaultEvent("OnUsbkeyChange"),
        DesignTimeVisible(true)
    ]
    public class AxXTXApp : AxHost
    {
        
        /// <summary>
        /// Stays null until AttachInterfaces succeeds, and every wrapper member treats null as not
        /// ready and throws instead of calling through. If the cast in AttachInterfaces fails, that
        /// exception is swallowed, so the field stays null and the failure only shows up later as
        /// InvalidActiveXStateException on the first property or method call.
        /// </summary>
        private IXTXApp ocx;
        /// <summary>
        /// Built in CreateSink with this wrapper as its argument. Keeping it in a field keeps it
        /// reachable from this control for as long as the connection made with it exists.
        /// </summary>
        private AxXTXAppEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle returned when the multicaster is connected to the control. DetachSink calls
        /// Disconnect on it. It stays null if CreateSink never ran or threw before the
        /// ConnectionPointCookie constructor returned.
        /// </summary>
        private ConnectionPointCookie cookie;
        
        /// <summary>
        /// Hands the class ID string to AxHost, which later creates the COM object from it. No
        /// interface is attached at this point, so every member throws until AxHost has run
        /// AttachInterfaces.
        /// </summary>
        public AxXTXApp() : 
                base("3f367b74-92d9-4c5e-ab93-234f8a91d5e6")
        {
        }
        
        /// <summary>
        /// Hidden from designer serialization, so the forms designer writes no assignment for this
        /// property into generated code, and any value must be set in code once ocx is attached.
        /// DispId(48) identifies the dispatch member this property corresponds to.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         DispId(48)]
        public virtual string CertListFormElement
        {
            // Reads the value from the control on every access. Nothing is cached in the wrapper,
            // so two reads can differ if the control changes the value in between.
            get
            {
                // The check turns a call made before attachment, or after a failed attachment,
                // into a descriptive InvalidActiveXStateException instead of a
                // NullReferenceException from the interface call below.
                if ((ocx == null))
                {
                    // PropertyGet in the exception tells the caller that a read, not a write, met
                    // the unattached state.
                    throw new AxHost.InvalidActiveXStateException("CertListFormElement", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.CertListFormElement;
            }
            // Writes through at once. The wrapper neither validates nor stores the string, so null
            // or empty text is passed on exactly as given.
            set
            {
                if ((ocx == null))
                {
                    // PropertySet distinguishes a failed write from the failed read above,
                    // although both report the same property name.
                    throw new AxHost.InvalidActiveXStateException("CertListFormElement", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.CertListFormElement = value;
            }
        }
        
        /// <summary>
        /// DispId 49, a string both ways. Whatever text the caller assigns is handed over without
        /// any parsing or formatting in the wrapper, so any format requirement is not checked here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         DispId(49)]
        public virtual string AlertBeforeCertDate
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AlertBeforeCertDate", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.AlertBeforeCertDate;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("AlertBeforeCertDate", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.AlertBeforeCertDate = value;
            }
        }
        
        /// <summary>
        /// DispId 50. Like the other properties it is hidden from designer serialization, so a
        /// value typed into the Properties window at design time is not written to generated code
        /// and must be assigned at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         DispId(50)]
        public virtual string ServerSignedData
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerSignedData", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ServerSignedData;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerSignedData", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ServerSignedData = value;
            }
        }
        
        /// <summary>
        /// DispId 51. Each get and set is a separate call into the control. A read right after a
        /// write returns whatever the control reports, and the wrapper does not compare it with the
        /// value written.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         DispId(51)]
        public virtual string ServerRan
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerRan", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ServerRan;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerRan", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ServerRan = value;
            }
        }
        
        /// <summary>
        /// DispId 52. Reading before attachment throws InvalidActiveXStateException marked
        /// PropertyGet, and writing throws the same type marked PropertySet.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         DispId(52)]
        public virtual string ServerCert
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerCert", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ServerCert;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerCert", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ServerCert = value;
            }
        }
        
        /// <summary>
        /// DispId 53. The value is typed as string end to end, so the wrapper performs no parsing
        /// or range check on what it carries.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         DispId(53)]
        public virtual string ServerMode
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ServerMode;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ServerMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ServerMode = value;
            }
        }
        
        /// <summary>
        /// DispId 54, the last of the hidden string properties. It is declared as string rather
        /// than bool, so callers pass text, and no conversion from true or false happens in the
        /// wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
         DispId(54)]
        public virtual string ShowError
        {
            get
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowError", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return ocx.ShowError;
            }
            set
            {
                if ((ocx == null))
                {
                    throw new AxHost.InvalidActiveXStateException("ShowError", AxHost.ActiveXInvokeKind.PropertySet);
                }
                ocx.ShowError = value;
            }
        }

        /// <summary>
        /// Raised only from RaiseOnOnUsbkeyChange. Handlers receive whatever sender and EventArgs
        /// that method is given, which need not be this control. This is also the class's
        /// DefaultEvent.
        /// </summary>
        public event EventHandler OnUsbkeyChange;

        /// <summary>
        /// Fired only from RaiseOnOnUsbkeyInsert, with the sender and arguments handed to that
        /// method.
        /// </summary>
        public event EventHandler OnUsbkeyInsert;

        /// <summary>
        /// Fired only from RaiseOnOnUsbkeyRemove. With no subscriber attached, raising it does
        /// nothing.
        /// </summary>
        public event EventHandler OnUsbkeyRemove;
        
        /// <summary>
        /// Passes certID, the int type and strConfig straight to the control and returns its bool.
        /// The wrapper attaches no meaning to type, so any int value, including negative ones,
        /// reaches the control unchanged.
        /// </summary>
        public virtual bool BIO_SetUserConfig(string certID, int type, string strConfig)
        {
            // This same guard opens every wrapper method below. It turns a missing control into an
            // InvalidActiveXStateException carrying the method name and MethodInvoke, instead of a
            // NullReferenceException from the interface call.
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BIO_SetUserConfig", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A false result comes back from the control as a plain value. The wrapper never turns
            // it into an exception, so callers must test the returned bool themselves.
            bool ret = ocx.BIO_SetUserConfig(certID, type, strConfig);
            return ret;
        }
        
        /// <summary>
        /// Sends certID and bstrCommand and returns the control's string reply unchanged. A null
        /// reply reaches the caller as null.
        /// </summary>
        public virtual string BIO_InvokeCommand(string certID, string bstrCommand)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BIO_InvokeCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.BIO_InvokeCommand(certID, bstrCommand);
            return ret;
        }
        
        /// <summary>
        /// Arguments travel in interface order: certID, ulKeyIndex, inData, ulFlags. The two ints
        /// are not range-checked here, so negative or out-of-range values reach the control.
        /// </summary>
        public virtual bool SOF_ImportSymmKey(string certID, int ulKeyIndex, string inData, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ImportSymmKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_ImportSymmKey(certID, ulKeyIndex, inData, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Forwards certID, inData and ulFlags and returns the bool. SOF_EPS_WriteESealData below
        /// has the same argument shape but calls a different interface member.
        /// </summary>
        public virtual bool SOF_WriteESealData(string certID, string inData, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_WriteESealData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_WriteESealData(certID, inData, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// All eight arguments are forwarded in declared order. divCount and divComponent travel as
        /// separate values, and the wrapper does not check that they agree, so any pairing reaches
        /// the control.
        /// </summary>
        public virtual string SOF_EPS_Encrypt(string certID, int ulKeyIndex, int ulKeyAlgId, string iVData, int divCount, string divComponent, string inData, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EPS_Encrypt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EPS_Encrypt(certID, ulKeyIndex, ulKeyAlgId, iVData, divCount, divComponent, inData, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Has exactly the parameter list of SOF_EPS_Encrypt and forwards it to its own interface
        /// member. The string result is returned without inspection.
        /// </summary>
        public virtual string SOF_EPS_Decrypt(string certID, int ulKeyIndex, int ulKeyAlgId, string iVData, int divCount, string divComponent, string inData, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EPS_Decrypt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EPS_Decrypt(certID, ulKeyIndex, ulKeyAlgId, iVData, divCount, divComponent, inData, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Third member with the eight-argument shape shared with SOF_EPS_Encrypt and
        /// SOF_EPS_Decrypt. Because ulKeyIndex and ulKeyAlgId are both int, swapping them compiles
        /// and is not caught here.
        /// </summary>
        public virtual string SOF_EPS_Mac(string certID, int ulKeyIndex, int ulKeyAlgId, string iVData, int divCount, string divComponent, string inData, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EPS_Mac", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EPS_Mac(certID, ulKeyIndex, ulKeyAlgId, iVData, divCount, divComponent, inData, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Two strings in and one string out, forwarded to a different interface member from
        /// SOF_PriKeyDecrypt. The wrapper neither decodes nor encodes either string.
        /// </summary>
        public virtual string SOF_PriKeyDecryptEx(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_PriKeyDecryptEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_PriKeyDecryptEx(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Four arguments, three of them int, in the order certID, ulKeyIndex, ulKeyAlgId, ulFlags.
        /// The result string is returned exactly as the control gives it.
        /// </summary>
        public virtual string SOF_EPS_ReadESealData(string certID, int ulKeyIndex, int ulKeyAlgId, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EPS_ReadESealData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EPS_ReadESealData(certID, ulKeyIndex, ulKeyAlgId, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Returns the control's bool for certID, inData and ulFlags. As with every bool wrapper
        /// here, false does not raise an exception.
        /// </summary>
        public virtual bool SOF_EPS_WriteESealData(string certID, string inData, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EPS_WriteESealData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_EPS_WriteESealData(certID, inData, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// One serial string in and a single string out. The wrapper does not split or parse the
        /// returned string.
        /// </summary>
        public virtual string EnumESeal(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnumESeal", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.EnumESeal(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Forwards bstrConName alone and returns the control's string without any conversion.
        /// </summary>
        public virtual string GetPicture(string bstrConName)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetPicture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.GetPicture(bstrConName);
            return ret;
        }
        
        /// <summary>
        /// inFile and outFile are plain strings. The wrapper does not check that they exist or can
        /// be written, so any such failure shows only in the control's bool result or in an
        /// exception thrown by the call.
        /// </summary>
        public virtual bool SOF_SignEnvelopeFile(string certID, string cert, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignEnvelopeFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_SignEnvelopeFile(certID, cert, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// Takes certID, inFile and outFile, without the cert argument of SOF_SignEnvelopeFile, and
        /// returns the control's bool.
        /// </summary>
        public virtual bool SOF_UnSignEnvelopeFile(string certID, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_UnSignEnvelopeFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_UnSignEnvelopeFile(certID, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// Five arguments, with ulFlags last, forwarded unchanged. The SOFX name maps to a
        /// different interface member from SOF_EncryptFile, whose parameter list has neither certID
        /// nor flags.
        /// </summary>
        public virtual bool SOFX_EncryptFile(string certID, string cert, string inFile, string outFile, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_EncryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOFX_EncryptFile(certID, cert, inFile, outFile, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Same path handling as SOFX_EncryptFile, without the cert argument. The bool outcome is
        /// returned as the control gives it.
        /// </summary>
        public virtual bool SOFX_DecryptFile(string certID, string inFile, string outFile, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_DecryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOFX_DecryptFile(certID, inFile, outFile, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// sContent is passed as given. The wrapper neither encodes it nor checks its format before
        /// handing it to the control.
        /// </summary>
        public virtual bool WriteFileBase64(string sDeviceSN, string sFileName, string sContent)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("WriteFileBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.WriteFileBase64(sDeviceSN, sFileName, sContent);
            return ret;
        }
        
        /// <summary>
        /// Forwards the serial and file name strings and returns the control's bool. A null name is
        /// not rejected here.
        /// </summary>
        public virtual bool DeleteFile(string sDeviceSN, string sFileName)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.DeleteFile(sDeviceSN, sFileName);
            return ret;
        }
        
        /// <summary>
        /// signFlag is an int forwarded untouched, so choosing a value the control accepts is left
        /// entirely to the caller.
        /// </summary>
        public virtual string SOF_SignDataEx(string certID, string inData, int signFlag)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignDataEx(certID, inData, signFlag);
            return ret;
        }
        
        /// <summary>
        /// Argument order is cert, inData, signValue, signFlag, matching the interface call, and
        /// the control's bool is returned.
        /// </summary>
        public virtual bool SOF_VerifySignedDataEx(string cert, string inData, string signValue, int signFlag)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedDataEx(cert, inData, signValue, signFlag);
            return ret;
        }
        
        /// <summary>
        /// Key, IV and data are all strings and are forwarded without length checks, so a key or IV
        /// of the wrong length is detected, if at all, only by the control.
        /// </summary>
        public virtual string SOF_SymEncryptDataEx(string sKey, string sIV, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymEncryptDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SymEncryptDataEx(sKey, sIV, inData);
            return ret;
        }
        
        /// <summary>
        /// Mirror of SOF_SymEncryptDataEx with the same three strings in the same order, routed to
        /// its own interface member.
        /// </summary>
        public virtual string SOF_SymDecryptDataEx(string sKey, string sIV, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymDecryptDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SymDecryptDataEx(sKey, sIV, inData);
            return ret;
        }
        
        /// <summary>
        /// The longest device call: eight values forwarded in order, including two retry limits and
        /// createFileRights as ints. The wrapper imposes no bounds, so zero or negative values
        /// reach the control.
        /// </summary>
        public virtual bool InitDeviceWithParam(string sDeviceSN, string sAppName, string sAdminPass, string sUserPin, string sKeyLabel, int adminPinMaxRetry, int userPinMaxRetry, int createFileRights)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("InitDeviceWithParam", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.InitDeviceWithParam(sDeviceSN, sAppName, sAdminPass, sUserPin, sKeyLabel, adminPinMaxRetry, userPinMaxRetry, createFileRights);
            return ret;
        }
        
        /// <summary>
        /// sKey, sIV, inFile and outFile are four strings, so swapping any two of them compiles and
        /// is not detected here.
        /// </summary>
        public virtual bool SOF_SymEncryptFileEx(string sKey, string sIV, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymEncryptFileEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_SymEncryptFileEx(sKey, sIV, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// Same four-string shape as SOF_SymEncryptFileEx, forwarded to its own member. The result
        /// is the control's bool.
        /// </summary>
        public virtual bool SOF_SymDecryptFileEx(string sKey, string sIV, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymDecryptFileEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_SymDecryptFileEx(sKey, sIV, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// Takes no output path, unlike SOF_SymDecryptFileEx, and returns the control's string
        /// instead of a bool.
        /// </summary>
        public virtual string SOF_SymDecryptFileToDataEx(string sKey, string sIV, string inFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymDecryptFileToDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SymDecryptFileToDataEx(sKey, sIV, inFile);
            return ret;
        }
        
        /// <summary>
        /// ulPaddingType sits between the IV and the data. sKey, sIV and inData are all strings, so
        /// a swap among them compiles and is not checked here.
        /// </summary>
        public virtual string SOFX_SymEncryptDataWithPadding(string sKey, string sIV, int ulPaddingType, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_SymEncryptDataWithPadding", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOFX_SymEncryptDataWithPadding(sKey, sIV, ulPaddingType, inData);
            return ret;
        }
        
        /// <summary>
        /// Same argument order as SOFX_SymEncryptDataWithPadding. The string result is passed back
        /// unchanged.
        /// </summary>
        public virtual string SOFX_SymDecryptDataWithPadding(string sKey, string sIV, int ulPaddingType, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_SymDecryptDataWithPadding", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOFX_SymDecryptDataWithPadding(sKey, sIV, ulPaddingType, inData);
            return ret;
        }
        
        /// <summary>
        /// Five arguments with ulPaddingType third. Both paths go to the control as written, and
        /// its bool is returned.
        /// </summary>
        public virtual bool SOFX_SymEncryptFileWithPadding(string sKey, string sIV, int ulPaddingType, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_SymEncryptFileWithPadding", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOFX_SymEncryptFileWithPadding(sKey, sIV, ulPaddingType, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// File counterpart of SOFX_SymDecryptDataWithPadding, with the same five-argument layout
        /// as SOFX_SymEncryptFileWithPadding.
        /// </summary>
        public virtual bool SOFX_SymDecryptFileWithPadding(string sKey, string sIV, int ulPaddingType, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_SymDecryptFileWithPadding", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOFX_SymDecryptFileWithPadding(sKey, sIV, ulPaddingType, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// plugInName and inParam go to the control as given, and its string reply is returned. The
        /// wrapper holds no list of accepted names.
        /// </summary>
        public virtual string SOFX_InvokeCommand(string plugInName, string inParam)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_InvokeCommand", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOFX_InvokeCommand(plugInName, inParam);
            return ret;
        }
        
        /// <summary>
        /// userId is the fourth argument, and empty or null values are forwarded as they are.
        /// </summary>
        public virtual bool SOFX_VerifySignedDataWithID(string cert, string inData, string signValue, string userId)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_VerifySignedDataWithID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOFX_VerifySignedDataWithID(cert, inData, signValue, userId);
            return ret;
        }
        
        /// <summary>
        /// Same layout as SOFX_VerifySignedDataWithID, but the second argument is named inFile and
        /// goes to a separate interface member.
        /// </summary>
        public virtual bool SOFX_VerifySignedFileWithID(string cert, string inFile, string signValue, string userId)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_VerifySignedFileWithID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOFX_VerifySignedFileWithID(cert, inFile, signValue, userId);
            return ret;
        }
        
        /// <summary>
        /// dwFlag is a short, so values above 32767 need an explicit cast to compile. The three
        /// strings follow it in order.
        /// </summary>
        public virtual string SOFX_SignMessageWithAttr(short dwFlag, string certID, string inData, string attr)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_SignMessageWithAttr", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOFX_SignMessageWithAttr(dwFlag, certID, inData, attr);
            return ret;
        }
        
        /// <summary>
        /// Argument order is certID, inData, cert, with cert last here, unlike most members where
        /// it comes first.
        /// </summary>
        public virtual string SOFX_PubKeyWrapData(string certID, string inData, string cert)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_PubKeyWrapData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOFX_PubKeyWrapData(certID, inData, cert);
            return ret;
        }
        
        /// <summary>
        /// cert then inData, forwarded unchanged, with the string result returned as received.
        /// </summary>
        public virtual string SOFX_PubKeyEncryptBase64(string cert, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_PubKeyEncryptBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOFX_PubKeyEncryptBase64(cert, inData);
            return ret;
        }
        
        /// <summary>
        /// certID and inData forwarded, with the control's string returned. Nothing is decoded in
        /// the wrapper.
        /// </summary>
        public virtual string SOFX_PriKeyDecryptBase64(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOFX_PriKeyDecryptBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOFX_PriKeyDecryptBase64(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Returns one string for the whole device, and the wrapper does not split it into separate
        /// names.
        /// </summary>
        public virtual string SOF_GetAllContainerName(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetAllContainerName", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetAllContainerName(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Forwards sDeviceSN and sLabel and returns the bool. No check is made here whether the
        /// serial is already in use.
        /// </summary>
        public virtual bool CreateSoftDevice(string sDeviceSN, string sLabel)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CreateSoftDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.CreateSoftDevice(sDeviceSN, sLabel);
            return ret;
        }
        
        /// <summary>
        /// sPasswd is passed as a plain string parameter, and the wrapper keeps no copy after the
        /// call.
        /// </summary>
        public virtual bool DeleteSoftDevice(string sDeviceSN, string sPasswd)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteSoftDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.DeleteSoftDevice(sDeviceSN, sPasswd);
            return ret;
        }
        
        /// <summary>
        /// The bool comes first and the serial second, the reverse of most device calls here.
        /// Because the types differ, the compiler catches a swapped call.
        /// </summary>
        public virtual bool EnableSoftDevice(bool enable, string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnableSoftDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.EnableSoftDevice(enable, sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Returns a string rather than a bool. A null or empty result is passed through without
        /// being treated as an error.
        /// </summary>
        public virtual string SoftDeviceBackup(string sDeviceSN, string sPasswd)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SoftDeviceBackup", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SoftDeviceBackup(sDeviceSN, sPasswd);
            return ret;
        }
        
        /// <summary>
        /// Three strings, with the file path last. The wrapper does not check that sInFilePath
        /// exists.
        /// </summary>
        public virtual bool SoftDeviceRestore(string sDeviceSN, string sPasswd, string sInFilePath)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SoftDeviceRestore", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SoftDeviceRestore(sDeviceSN, sPasswd, sInFilePath);
            return ret;
        }
        
        /// <summary>
        /// Forwards certID alone and returns the control's bool.
        /// </summary>
        public virtual bool SOF_Logout(string certID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_Logout", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_Logout(certID);
            return ret;
        }
        
        /// <summary>
        /// Same shape as BIO_SetUserConfig but without certID. The two forward to different
        /// interface members.
        /// </summary>
        public virtual bool SetUserConfig(int type, string strConfig)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetUserConfig", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SetUserConfig(type, strConfig);
            return ret;
        }
        
        /// <summary>
        /// byteInData is a reference to a single byte and byteLen is a separate count. The wrapper
        /// hands both on without checking the count, so a byteLen of zero or one larger than the
        /// caller's data reaches the control unchanged.
        /// </summary>
        public virtual string SOF_SignByteData(string certID, ref byte byteInData, int byteLen)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignByteData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignByteData(certID, ref byteInData, byteLen);
            return ret;
        }
        
        /// <summary>
        /// Same ref byte and count pairing as SOF_SignByteData, with cert first and signValue last.
        /// The bool verdict comes straight from the control.
        /// </summary>
        public virtual bool SOF_VerifySignedByteData(string cert, ref byte byteInData, int byteLen, string signValue)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedByteData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedByteData(cert, ref byteInData, byteLen, signValue);
            return ret;
        }
        
        /// <summary>
        /// One string in, one string out, with no processing in the wrapper.
        /// </summary>
        public virtual string OTP_GetChallengeCode(string sCertID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OTP_GetChallengeCode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.OTP_GetChallengeCode(sCertID);
            return ret;
        }
        
        /// <summary>
        /// Same as ImportEncCert plus a trailing ulSymAlg int, forwarded to a separate interface
        /// member.
        /// </summary>
        public virtual bool ImportEncCertEx(string sDeviceSN, string sContainerName, string sCert, string sPriKeyCipher, int ulSymAlg)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ImportEncCertEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.ImportEncCertEx(sDeviceSN, sContainerName, sCert, sPriKeyCipher, ulSymAlg);
            return ret;
        }
        
        /// <summary>
        /// Passes sCert and returns the control's string unchanged.
        /// </summary>
        public virtual string SOF_GetCertEntity(string sCert)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetCertEntity", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetCertEntity(sCert);
            return ret;
        }
        
        /// <summary>
        /// hashid comes first. key and inData are strings forwarded without any encoding step.
        /// </summary>
        public virtual string SOF_HMAC(int hashid, string key, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_HMAC", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_HMAC(hashid, key, inData);
            return ret;
        }
        
        /// <summary>
        /// Takes key material as the string sPriKey rather than a certID. The wrapper holds it only
        /// for the duration of the call.
        /// </summary>
        public virtual string SOF_SignDataByPriKey(string sPriKey, string sCert, string sInData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignDataByPriKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignDataByPriKey(sPriKey, sCert, sInData);
            return ret;
        }
        
        /// <summary>
        /// Five arguments ending with the bool bSign. The container name is not checked for
        /// existence beforehand; IsContainerExist is a separate call.
        /// </summary>
        public virtual bool ImportKeyCertToSoftDevice(string sDeviceSN, string sContainerName, string sPriKey, string sCert, bool bSign)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ImportKeyCertToSoftDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.ImportKeyCertToSoftDevice(sDeviceSN, sContainerName, sPriKey, sCert, bSign);
            return ret;
        }
        
        /// <summary>
        /// Takes six of the eight InitDeviceWithParam values, omitting sAppName and
        /// createFileRights, and forwards them to its own interface member.
        /// </summary>
        public virtual bool InitDeviceEx(string sDeviceSN, string sAdminPass, string sUserPin, string sKeyLabel, int adminPinMaxRetry, int userPinMaxRetry)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("InitDeviceEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.InitDeviceEx(sDeviceSN, sAdminPass, sUserPin, sKeyLabel, adminPinMaxRetry, userPinMaxRetry);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments and returns whatever string the control produces, null or empty
        /// included.
        /// </summary>
        public virtual string SelectFile()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SelectFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SelectFile();
            return ret;
        }
        
        /// <summary>
        /// hashAlg is the last argument here, whereas SOF_HashData and SOF_HashFile take it first.
        /// </summary>
        public virtual string SOF_SignHashData(string certID, string b64ashData, int hashAlg)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignHashData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignHashData(certID, b64ashData, hashAlg);
            return ret;
        }
        
        /// <summary>
        /// Four arguments with hashAlg last, matching SOF_SignHashData's placement, and the
        /// control's bool is returned.
        /// </summary>
        public virtual bool SOF_VerifySignedHashData(string cert, string b64ashData, string signValue, int hashAlg)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedHashData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedHashData(cert, b64ashData, signValue, hashAlg);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments, and only the control's bool comes back.
        /// </summary>
        public virtual bool CheckSoftDeviceEnv()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("CheckSoftDeviceEnv", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.CheckSoftDeviceEnv();
            return ret;
        }
        
        /// <summary>
        /// inData is typed object, so COM interop passes it as a VARIANT. The wrapper forwards it
        /// without checking its runtime type.
        /// </summary>
        public virtual string SOF_SignBinaryData(string certID, object inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignBinaryData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignBinaryData(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Object data sits between two strings. A swapped call fails to compile only when an
        /// argument's type makes it impossible.
        /// </summary>
        public virtual bool SOF_VerifySignedBinaryData(string cert, object inData, string signValue)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedBinaryData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedBinaryData(cert, inData, signValue);
            return ret;
        }
        
        /// <summary>
        /// cert and object data forwarded, with the string result returned as given.
        /// </summary>
        public virtual string SOF_EncryptBinaryData(string cert, object inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptBinaryData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EncryptBinaryData(cert, inData);
            return ret;
        }
        
        /// <summary>
        /// Same signature as SOF_EncryptBinaryData but bound to a different interface member.
        /// </summary>
        public virtual string SOF_EncryptBinaryDataEx(string cert, object inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptBinaryDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EncryptBinaryDataEx(cert, inData);
            return ret;
        }
        
        /// <summary>
        /// Returns object, not string. Callers must cast the result themselves, because the wrapper
        /// does no conversion.
        /// </summary>
        public virtual object SOF_DecryptBinaryData(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_DecryptBinaryData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object ret = ocx.SOF_DecryptBinaryData(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// dwFlag is a short as in SOF_SignMessage, but the data is an object instead of a string.
        /// </summary>
        public virtual string SOF_SignBinaryMessage(short dwFlag, string certID, object inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignBinaryMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignBinaryMessage(dwFlag, certID, inData);
            return ret;
        }
        
        /// <summary>
        /// messageData is a string and inData an object. The bool outcome is the control's.
        /// </summary>
        public virtual bool SOF_VerifySignedBinaryMessage(string messageData, object inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedBinaryMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedBinaryMessage(messageData, inData);
            return ret;
        }

        /// <summary>
        /// Object input and string output, passed straight through.
        /// </summary>
        public virtual string SOF_PubKeyBinaryEncrypt(string cert, object inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_PubKeyBinaryEncrypt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_PubKeyBinaryEncrypt(cert, inData);
            return ret;
        }
        
        /// <summary>
        /// Object result, as with SOF_DecryptBinaryData. Casting is left to the caller.
        /// </summary>
        public virtual object SOF_PriKeyBinaryDecrypt(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_PriKeyBinaryDecrypt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object ret = ocx.SOF_PriKeyBinaryDecrypt(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Takes object and returns string, the reverse of SOF_Base64BinaryDecode below.
        /// </summary>
        public virtual string SOF_Base64BinaryEncode(object sInData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_Base64BinaryEncode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_Base64BinaryEncode(sInData);
            return ret;
        }
        
        /// <summary>
        /// String in and object out. The returned object is whatever COM interop produced from the
        /// control's VARIANT.
        /// </summary>
        public virtual object SOF_Base64BinaryDecode(string sInData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_Base64BinaryDecode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            object ret = ocx.SOF_Base64BinaryDecode(sInData);
            return ret;
        }
        
        /// <summary>
        /// Arguments are hashAlg, the object data, sCert and sID. sCert and sID are forwarded even
        /// when empty or null.
        /// </summary>
        public virtual string SOF_HashBinaryData(int hashAlg, object sInData, string sCert, string sID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_HashBinaryData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_HashBinaryData(hashAlg, sInData, sCert, sID);
            return ret;
        }
        
        /// <summary>
        /// sPriKey and sCert are strings and sInData is an object, all forwarded in order.
        /// </summary>
        public virtual string SOF_SignBinaryDataByPriKey(string sPriKey, string sCert, object sInData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignBinaryDataByPriKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignBinaryDataByPriKey(sPriKey, sCert, sInData);
            return ret;
        }
        
        /// <summary>
        /// strPfxPass is passed as a plain string, and the wrapper keeps no copy after the call.
        /// </summary>
        public virtual bool ImportPfxToDevice(string sDeviceSN, string sContainerName, bool bSign, string strPfx, string strPfxPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ImportPfxToDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.ImportPfxToDevice(sDeviceSN, sContainerName, bSign, strPfx, strPfxPass);
            return ret;
        }
        
        /// <summary>
        /// Same four-argument layout as SOF_HashBinaryData, with string data in place of object.
        /// </summary>
        public virtual string SOF_HashDataEx(int hashAlg, string sInData, string sCert, string sID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_HashDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_HashDataEx(hashAlg, sInData, sCert, sID);
            return ret;
        }
        
        /// <summary>
        /// Same layout as SOF_HashDataEx, but the second argument is named inFile and goes to a
        /// separate member.
        /// </summary>
        public virtual string SOF_HashFileEx(int hashAlg, string inFile, string sCert, string sID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_HashFileEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_HashFileEx(hashAlg, inFile, sCert, sID);
            return ret;
        }
        
        /// <summary>
        /// The int type is not interpreted by the wrapper. The control's count is returned as is,
        /// including zero.
        /// </summary>
        public virtual int GetDeviceCountEx(int type)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceCountEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.GetDeviceCountEx(type);
            return ret;
        }
        
        /// <summary>
        /// Takes the same type argument as GetDeviceCountEx and returns a single string that the
        /// wrapper does not split.
        /// </summary>
        public virtual string GetAllDeviceSNEx(int type)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllDeviceSNEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.GetAllDeviceSNEx(type);
            return ret;
        }
        
        /// <summary>
        /// Returns the control's int rather than a bool, so results other than zero and one pass
        /// through unchanged.
        /// </summary>
        public virtual int SOF_UpdateCert(string certID, int type)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_UpdateCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_UpdateCert(certID, type);
            return ret;
        }
        
        /// <summary>
        /// The only void wrapper. After the null check it forwards the path and returns nothing, so
        /// the caller learns of a problem only if the call throws.
        /// </summary>
        public virtual void OpenSpecifiedFolder(string backupFilePath)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OpenSpecifiedFolder", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            ocx.OpenSpecifiedFolder(backupFilePath);
        }
        
        /// <summary>
        /// money is an int, so fractional amounts cannot be passed. All three arguments are
        /// forwarded in order.
        /// </summary>
        public virtual string OTP_GetChallengeCodeEx(string sCertID, string szAccount, int money)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OTP_GetChallengeCodeEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.OTP_GetChallengeCodeEx(sCertID, szAccount, money);
            return ret;
        }
        
        /// <summary>
        /// sInData and sFilePath are forwarded, and the control's bool is returned. The path is not
        /// checked here.
        /// </summary>
        public virtual bool Base64DecodeFile(string sInData, string sFilePath)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Base64DecodeFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.Base64DecodeFile(sInData, sFilePath);
            return ret;
        }
        
        /// <summary>
        /// One serial in and one string out. No parsing takes place in the wrapper.
        /// </summary>
        public virtual string EnumFilesInDevice(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnumFilesInDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.EnumFilesInDevice(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Forwards sCertID and returns the bool unchanged.
        /// </summary>
        public virtual bool OTP_Halt(string sCertID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OTP_Halt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.OTP_Halt(sCertID);
            return ret;
        }
        
        /// <summary>
        /// Builds a six-slot argument array and calls the interface's SOF_TSGenREQ through
        /// reflection, so this short form reaches the same member as the six-argument overload
        /// below.
        /// </summary>
        public virtual string SOF_TSGenREQ(string b64Hash, int hashAlg, bool bReqCert)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_TSGenREQ", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Slots follow the interface's parameter order: b64Hash, hashAlg and bReqCert fill
            // slots 0 to 2, and the three trailing string arguments fill slots 3 to 5. For
            // example, a call with (h, 3, true) sends h, 3, true, "", "", "".
            object[] paramsArray = new object[6];
            paramsArray[0] = b64Hash;
            // hashAlg and bReqCert are boxed into the object array. Invoke unboxes them to the
            // parameter types and would throw ArgumentException on a type mismatch.
            paramsArray[1] = hashAlg;
            paramsArray[2] = bReqCert;
            // Empty strings, not null, fill the three trailing arguments.
            paramsArray[3] = "";
            paramsArray[4] = "";
            paramsArray[5] = "";
            // Names the same array again without copying it, so Invoke sees exactly the six values
            // set above.
            object[] aMissings = paramsArray;

            System.Type typex = typeof(IXTXApp);
            // GetMethod finds the public member named SOF_TSGenREQ on IXTXApp. It would throw
            // AmbiguousMatchException if the interface declared more than one member with that
            // name.
            MethodInfo mix = typex.GetMethod("SOF_TSGenREQ");
            // Calls through ocx as the target. Any exception from the control arrives wrapped in
            // TargetInvocationException instead of directly, as it would in the other wrappers.
            // The object result is cast to string, so a null result stays null.
            string ret = (string) mix.Invoke(ocx, aMissings);
            
            return ret;
        }
        
        /// <summary>
        /// Direct interface call with all six arguments. Callers that need a non-empty policyID,
        /// b64Nonce or b64Extension use this overload.
        /// </summary>
        public virtual string SOF_TSGenREQ(string b64Hash, int hashAlg, bool bReqCert, string policyID, string b64Nonce, string b64Extension)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_TSGenREQ", AxHost.ActiveXInvokeKind.MethodInvoke);
            }

            string ret = ocx.SOF_TSGenREQ(b64Hash, hashAlg, bReqCert, policyID, b64Nonce, b64Extension);
            return ret;
        }
        
        /// <summary>
        /// Forwards the two strings and returns the control's bool, with nothing compared in the
        /// wrapper itself.
        /// </summary>
        public virtual bool SOF_TSCompareNonce(string b64TSReq, string b64TSAResp)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_TSCompareNonce", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_TSCompareNonce(b64TSReq, b64TSAResp);
            return ret;
        }
        
        /// <summary>
        /// Two strings in and one string out, passed through unchanged.
        /// </summary>
        public virtual string SOF_TSGenPDFSignature(string b64TSAResp, string b64OriPDFSignature)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_TSGenPDFSignature", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_TSGenPDFSignature(b64TSAResp, b64OriPDFSignature);
            return ret;
        }
        
        /// <summary>
        /// A single string argument, with the control's bool returned.
        /// </summary>
        public virtual bool SOF_TSVerifyPDFSignature(string b64TSPDFSignature)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_TSVerifyPDFSignature", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_TSVerifyPDFSignature(b64TSPDFSignature);
            return ret;
        }
        
        /// <summary>
        /// iType is an int forwarded as is. The wrapper does not restrict its values.
        /// </summary>
        public virtual string SOF_TSGetPDFSignatureInfo(string b64TSPDFSignature, int iType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_TSGetPDFSignatureInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_TSGetPDFSignatureInfo(b64TSPDFSignature, iType);
            return ret;
        }
        
        /// <summary>
        /// bCert is the second argument and is forwarded with sCertID. The string result is
        /// unchanged.
        /// </summary>
        public virtual string OTP_GetState(string sCertID, bool bCert)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OTP_GetState", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.OTP_GetState(sCertID, bCert);
            return ret;
        }
        
        /// <summary>
        /// Passes sCertID and challengeCode and returns the control's string.
        /// </summary>
        public virtual string OTP_GetSyncCode(string sCertID, string challengeCode)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("OTP_GetSyncCode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.OTP_GetSyncCode(sCertID, challengeCode);
            return ret;
        }
        
        /// <summary>
        /// Forwards certID and returns the control's bool. The wrapper keeps no state of its own
        /// between calls.
        /// </summary>
        public virtual bool SOF_IsLogin(string certID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_IsLogin", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_IsLogin(certID);
            return ret;
        }
        
        /// <summary>
        /// Same as SOF_Login plus an int updateFlag, forwarded to its own interface member.
        /// </summary>
        public virtual bool SOF_LoginEx(string certID, string passWd, int updateFlag)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_LoginEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_LoginEx(certID, passWd, updateFlag);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments and returns a single string.
        /// </summary>
        public virtual string EnumSupportDeviceList()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("EnumSupportDeviceList", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.EnumSupportDeviceList();
            return ret;
        }
        
        /// <summary>
        /// Same four arguments as ExportPfxToFile below, but bound to a different interface member.
        /// Both return strings.
        /// </summary>
        public virtual string ExportPfxFromDevice(string sDeviceSN, string sContainerName, bool bSign, string strPfxPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ExportPfxFromDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.ExportPfxFromDevice(sDeviceSN, sContainerName, bSign, strPfxPass);
            return ret;
        }
        
        /// <summary>
        /// hashAlg is last, as in SOF_SignHashData, and the result string is passed back unchanged.
        /// </summary>
        public virtual string SOF_SignHashMessage(string certID, string inHashData, int hashAlg)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignHashMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignHashMessage(certID, inHashData, hashAlg);
            return ret;
        }
        
        /// <summary>
        /// Same parameter list as ExportPfxFromDevice. The wrapper gives the returned string no
        /// meaning.
        /// </summary>
        public virtual string ExportPfxToFile(string sDeviceSN, string sContainerName, bool bSign, string strPfxPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ExportPfxToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.ExportPfxToFile(sDeviceSN, sContainerName, bSign, strPfxPass);
            return ret;
        }
        
        /// <summary>
        /// Forwards certID and strOriSignature and returns the control's string.
        /// </summary>
        public virtual string SOF_SignAPK(string certID, string strOriSignature)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignAPK", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignAPK(certID, strOriSignature);
            return ret;
        }
        
        /// <summary>
        /// Takes two key-type ints, iKeyTypeRSA then iKeyTypeSM2. Both are forwarded even when one
        /// of them is zero.
        /// </summary>
        public virtual bool YZT_GenerateKeyPair(string sDeviceSN, string sContainerName, int iKeyTypeRSA, int iKeyTypeSM2)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("YZT_GenerateKeyPair", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.YZT_GenerateKeyPair(sDeviceSN, sContainerName, iKeyTypeRSA, iKeyTypeSM2);
            return ret;
        }
        
        /// <summary>
        /// Same shape as ExportPubKey, routed to a separate interface member.
        /// </summary>
        public virtual string YZT_ExportPubKey(string sDeviceSN, string sContainerName, bool bSign)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("YZT_ExportPubKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.YZT_ExportPubKey(sDeviceSN, sContainerName, bSign);
            return ret;
        }
        
        /// <summary>
        /// The two certificate strings follow the device and container. Either may be empty, and
        /// both are still forwarded.
        /// </summary>
        public virtual bool YZT_ImportSignCert(string sDeviceSN, string sContainerName, string sRSACert, string sSM2Cert)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("YZT_ImportSignCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.YZT_ImportSignCert(sDeviceSN, sContainerName, sRSACert, sSM2Cert);
            return ret;
        }
        
        /// <summary>
        /// Eight arguments: the device and container, then two groups of certificate, cipher string
        /// and algorithm int. The grouping is only positional, so argument order must match
        /// exactly.
        /// </summary>
        public virtual bool YZT_ImportEncCert(string sDeviceSN, string sContainerName, string sRSACert, string sRSAPriKeyCipher, int ulRSASymAlg, string sSM2Cert, string sSM2PriKeyCipher, int ulSM2SymAlg)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("YZT_ImportEncCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.YZT_ImportEncCert(sDeviceSN, sContainerName, sRSACert, sRSAPriKeyCipher, ulRSASymAlg, sSM2Cert, sSM2PriKeyCipher, ulSM2SymAlg);
            return ret;
        }
        
        /// <summary>
        /// An int in and a string out. parm is not checked here.
        /// </summary>
        public virtual string SOF_ListenUKey(int parm)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ListenUKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_ListenUKey(parm);
            return ret;
        }
        
        /// <summary>
        /// Same int-to-string shape as SOF_ListenUKey, bound to a different member.
        /// </summary>
        public virtual string SOF_EnableLoginWindow(int parm)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EnableLoginWindow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EnableLoginWindow(parm);
            return ret;
        }
        
        /// <summary>
        /// Three strings forwarded in the order certID, cert, inData.
        /// </summary>
        public virtual string SOF_SignEnvelope(string certID, string cert, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignEnvelope", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignEnvelope(certID, cert, inData);
            return ret;
        }
        
        /// <summary>
        /// Two strings in and one out, routed to its own interface member.
        /// </summary>
        public virtual string SOF_UnSignEnvelope(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_UnSignEnvelope", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_UnSignEnvelope(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// iKeyType sits between the serial and sDN. The wrapper does not check sDN's syntax.
        /// </summary>
        public virtual string BIO_MAKExportPKCS10(string sDeviceSN, int iKeyType, string sDN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BIO_MAKExportPKCS10", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.BIO_MAKExportPKCS10(sDeviceSN, iKeyType, sDN);
            return ret;
        }
        
        /// <summary>
        /// Four strings forwarded in order, and the control's bool is returned.
        /// </summary>
        public virtual bool BIO_MAKImportSignEncCert(string sDeviceSN, string sSignCert, string sEncCert, string sPriKeyCipher)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BIO_MAKImportSignEncCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.BIO_MAKImportSignEncCert(sDeviceSN, sSignCert, sEncCert, sPriKeyCipher);
            return ret;
        }
        
        /// <summary>
        /// Same argument list as BIO_MAKExportPKCS10, but returns a bool instead of a string.
        /// </summary>
        public virtual bool BIO_IssueDAKCert(string sDeviceSN, int iKeyType, string sDN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BIO_IssueDAKCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.BIO_IssueDAKCert(sDeviceSN, iKeyType, sDN);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments and returns the control's string.
        /// </summary>
        public virtual string BIO_InfoCollect()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BIO_InfoCollect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.BIO_InfoCollect();
            return ret;
        }
        
        /// <summary>
        /// One serial in and one string out, unchanged.
        /// </summary>
        public virtual string BIO_GetBioInfo(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("BIO_GetBioInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.BIO_GetBioInfo(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments. The wrapper stores no certID of its own, so the value comes solely
        /// from the control.
        /// </summary>
        public virtual string SOF_GetLastLoginCertID()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetLastLoginCertID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetLastLoginCertID();
            return ret;
        }
        
        /// <summary>
        /// Same four arguments as SOF_EPS_ReadESealData and SOF_ReadKFXESealData, each bound to its
        /// own member.
        /// </summary>
        public virtual string SOF_ReadESealData(string certID, int ulKeyIndex, int ulKeyAlgId, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ReadESealData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_ReadESealData(certID, ulKeyIndex, ulKeyAlgId, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Identical signature to SOF_ReadESealData. Only the interface member differs.
        /// </summary>
        public virtual string SOF_ReadKFXESealData(string certID, int ulKeyIndex, int ulKeyAlgId, int ulFlags)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ReadKFXESealData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_ReadKFXESealData(certID, ulKeyIndex, ulKeyAlgId, ulFlags);
            return ret;
        }
        
        /// <summary>
        /// Takes no IV argument, unlike SOF_SymDecryptFileToDataEx, and returns a string.
        /// </summary>
        public virtual string SOF_SymDecryptFileToData(string sKey, string inFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymDecryptFileToData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SymDecryptFileToData(sKey, inFile);
            return ret;
        }
        
        /// <summary>
        /// dwFlag is a short. Values outside its range need an explicit cast.
        /// </summary>
        public virtual string SOF_SignMessageBase64(short dwFlag, string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignMessageBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignMessageBase64(dwFlag, certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Two strings in and the control's bool out.
        /// </summary>
        public virtual bool SOF_VerifySignedMessageBase64(string messageData, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedMessageBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedMessageBase64(messageData, inData);
            return ret;
        }
        
        /// <summary>
        /// Forwards messageData and inHashData and returns the bool unchanged.
        /// </summary>
        public virtual bool SOF_VerifySignedHashMessage(string messageData, string inHashData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedHashMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedHashMessage(messageData, inHashData);
            return ret;
        }
        
        /// <summary>
        /// certID and inData forwarded, with the string result returned.
        /// </summary>
        public virtual string SOF_SignDataBase64(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignDataBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignDataBase64(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Three strings, cert first, forwarded in order.
        /// </summary>
        public virtual bool SOF_VerifySignedDataBase64(string cert, string inData, string signValue)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedDataBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedDataBase64(cert, inData, signValue);
            return ret;
        }
        
        /// <summary>
        /// Same layout as SOF_HashDataEx, bound to a different member.
        /// </summary>
        public virtual string SOF_HashDataExBase64(int hashAlg, string sInData, string sCert, string sID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_HashDataExBase64", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_HashDataExBase64(hashAlg, sInData, sCert, sID);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments. The string comes from the control, not from this assembly's
        /// metadata.
        /// </summary>
        public virtual string SOF_GetProductVersion()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetProductVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetProductVersion();
            return ret;
        }
        
        /// <summary>
        /// Returns an int from the control rather than a bool. passWd is held only for the call.
        /// </summary>
        public virtual int SOF_UpdateCertEx(string certID, string passWd)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_UpdateCertEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_UpdateCertEx(certID, passWd);
            return ret;
        }
        
        /// <summary>
        /// Takes a certID argument and returns a string, both passed straight through.
        /// </summary>
        public virtual string SOF_GetLastSignDataCertID(string certID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetLastSignDataCertID", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetLastSignDataCertID(certID);
            return ret;
        }
        
        /// <summary>
        /// Returns the control's int. The wrapper keeps no record of signMethod, so
        /// SOF_GetSignMethod always asks the control again.
        /// </summary>
        public virtual int SOF_SetSignMethod(int signMethod)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SetSignMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_SetSignMethod(signMethod);
            return ret;
        }
        
        /// <summary>
        /// Reads the current value from the control each time, and nothing is cached here.
        /// </summary>
        public virtual int SOF_GetSignMethod()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetSignMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_GetSignMethod();
            return ret;
        }
        
        /// <summary>
        /// Like SOF_SetSignMethod, the value is not remembered in the wrapper, and the control's
        /// int is returned.
        /// </summary>
        public virtual int SOF_SetEncryptMethod(int encryptMethod)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SetEncryptMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_SetEncryptMethod(encryptMethod);
            return ret;
        }
        
        /// <summary>
        /// Queries the control on every call, so it reflects whatever the control holds.
        /// </summary>
        public virtual int SOF_GetEncryptMethod()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetEncryptMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_GetEncryptMethod();
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments and returns one string that the wrapper does not split.
        /// </summary>
        public virtual string SOF_GetUserList()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetUserList", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetUserList();
            return ret;
        }
        
        /// <summary>
        /// Forwards certID and returns the string unchanged.
        /// </summary>
        public virtual string SOF_ExportUserCert(string certID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ExportUserCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_ExportUserCert(certID);
            return ret;
        }
        
        /// <summary>
        /// Two-argument form. SOF_LoginEx adds updateFlag and calls a different member.
        /// </summary>
        public virtual bool SOF_Login(string certID, string passWd)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_Login", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_Login(certID, passWd);
            return ret;
        }
        
        /// <summary>
        /// The int count comes directly from the control. SOF_GetRetryCount has the same shape but
        /// calls a different member.
        /// </summary>
        public virtual int SOF_GetPinRetryCount(string certID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetPinRetryCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_GetPinRetryCount(certID);
            return ret;
        }
        
        /// <summary>
        /// Three strings, with the old value before the new one. Swapping them compiles and is not
        /// caught here.
        /// </summary>
        public virtual bool SOF_ChangePassWd(string certID, string oldPass, string newPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ChangePassWd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_ChangePassWd(certID, oldPass, newPass);
            return ret;
        }
        
        /// <summary>
        /// type is a short, so larger numbers need a cast, and cert is forwarded as given.
        /// </summary>
        public virtual string SOF_GetCertInfo(string cert, short type)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetCertInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetCertInfo(cert, type);
            return ret;
        }
        
        /// <summary>
        /// The oid string is passed through without format checks.
        /// </summary>
        public virtual string SOF_GetCertInfoByOid(string cert, string oid)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetCertInfoByOid", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetCertInfoByOid(cert, oid);
            return ret;
        }
        
        /// <summary>
        /// Two strings forwarded, with the string result returned.
        /// </summary>
        public virtual string SOF_SignData(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignData(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Argument order is cert, inData, signValue, and the control's bool is returned.
        /// </summary>
        public virtual bool SOF_VerifySignedData(string cert, string inData, string signValue)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedData(cert, inData, signValue);
            return ret;
        }
        
        /// <summary>
        /// Passes certID and inFile. The path is not checked for existence here.
        /// </summary>
        public virtual string SOF_SignFile(string certID, string inFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignFile(certID, inFile);
            return ret;
        }
        
        /// <summary>
        /// Same three-string pattern as SOF_VerifySignedData, with a file path in place of data.
        /// </summary>
        public virtual bool SOF_VerifySignedFile(string cert, string inFile, string signValue)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedFile(cert, inFile, signValue);
            return ret;
        }
        
        /// <summary>
        /// cert first, then inData, with the string result unchanged.
        /// </summary>
        public virtual string SOF_EncryptData(string cert, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EncryptData(cert, inData);
            return ret;
        }
        
        /// <summary>
        /// certID and inData forwarded to the control.
        /// </summary>
        public virtual string SOF_DecryptData(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_DecryptData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_DecryptData(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Three strings, with the output path last. The control's bool is returned.
        /// </summary>
        public virtual bool SOF_EncryptFile(string cert, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_EncryptFile(cert, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// Same layout as SOF_EncryptFile, but with certID first.
        /// </summary>
        public virtual bool SOF_DecryptFile(string certID, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_DecryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_DecryptFile(certID, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// short dwFlag, then certID and inData, in that order.
        /// </summary>
        public virtual string SOF_SignMessage(short dwFlag, string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignMessage(dwFlag, certID, inData);
            return ret;
        }
        
        /// <summary>
        /// Two strings in and the control's bool out.
        /// </summary>
        public virtual bool SOF_VerifySignedMessage(string messageData, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedMessage(messageData, inData);
            return ret;
        }
        
        /// <summary>
        /// type is a short and is forwarded with the message string.
        /// </summary>
        public virtual string SOF_GetInfoFromSignedMessage(string signedMessage, short type)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetInfoFromSignedMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetInfoFromSignedMessage(signedMessage, type);
            return ret;
        }
        
        /// <summary>
        /// certID and inData forwarded, with the string result returned.
        /// </summary>
        public virtual string SOF_SignDataXML(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignDataXML", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SignDataXML(certID, inData);
            return ret;
        }

        /// <summary>
        /// A single string argument, with the bool returned.
        /// </summary>
        public virtual bool SOF_VerifySignedDataXML(string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedDataXML", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_VerifySignedDataXML(inData);
            return ret;
        }
        
        /// <summary>
        /// Takes a short type and the signed data string, and passes back the control's string.
        /// </summary>
        public virtual string SOF_GetXMLSignatureInfo(string xMLSignedData, short type)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetXMLSignatureInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetXMLSignatureInfo(xMLSignedData, type);
            return ret;
        }
        
        /// <summary>
        /// randomLen is forwarded without bounds, so zero or negative values reach the control.
        /// </summary>
        public virtual string SOF_GenRandom(int randomLen)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GenRandom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GenRandom(randomLen);
            return ret;
        }
        
        /// <summary>
        /// cert and inData in that order, with the string result.
        /// </summary>
        public virtual string SOF_PubKeyEncrypt(string cert, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_PubKeyEncrypt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_PubKeyEncrypt(cert, inData);
            return ret;
        }
        
        /// <summary>
        /// certID and inData forwarded. SOF_PriKeyDecryptEx calls a different member with the same
        /// shape.
        /// </summary>
        public virtual string SOF_PriKeyDecrypt(string certID, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_PriKeyDecrypt", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_PriKeyDecrypt(certID, inData);
            return ret;
        }
        
        /// <summary>
        /// m, n and k are shorts forwarded in that order. The wrapper checks no relation between
        /// them.
        /// </summary>
        public virtual string SOF_SecertSegment(string secert, short m, short n, short k)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SecertSegment", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SecertSegment(secert, m, n, k);
            return ret;
        }
        
        /// <summary>
        /// One string in and one string out, unchanged.
        /// </summary>
        public virtual string SOF_SecertRecovery(string seg)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SecertRecovery", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SecertRecovery(seg);
            return ret;
        }
        
        /// <summary>
        /// Returns the control's int with no mapping in the wrapper.
        /// </summary>
        public virtual int SOF_GetLastError()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_GetLastError();
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments. The count is whatever the control reports, zero included.
        /// </summary>
        public virtual int GetDeviceCount()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.GetDeviceCount();
            return ret;
        }
        
        /// <summary>
        /// Returns a single string and does not split it.
        /// </summary>
        public virtual string GetAllDeviceSN()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetAllDeviceSN", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.GetAllDeviceSN();
            return ret;
        }
        
        /// <summary>
        /// iIndex is not compared with GetDeviceCount here, so an out-of-range or negative index
        /// reaches the control.
        /// </summary>
        public virtual string GetDeviceSNByIndex(int iIndex)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceSNByIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.GetDeviceSNByIndex(iIndex);
            return ret;
        }
        
        /// <summary>
        /// iType is an int the wrapper does not interpret.
        /// </summary>
        public virtual string GetDeviceInfo(string sDeviceSN, int iType)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetDeviceInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.GetDeviceInfo(sDeviceSN, iType);
            return ret;
        }
        
        /// <summary>
        /// Three strings, with the old value before the new one, forwarded as given.
        /// </summary>
        public virtual bool ChangeAdminPass(string sDeviceSN, string sOldPass, string sNewPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ChangeAdminPass", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.ChangeAdminPass(sDeviceSN, sOldPass, sNewPass);
            return ret;
        }
        
        /// <summary>
        /// Same three-string shape as ChangeAdminPass. UnlockUserPassEx calls a different member.
        /// </summary>
        public virtual bool UnlockUserPass(string sDeviceSN, string sAdminPass, string sNewUserPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UnlockUserPass", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.UnlockUserPass(sDeviceSN, sAdminPass, sNewUserPass);
            return ret;
        }
        
        /// <summary>
        /// iKeyType and bSign follow the device and container names, and the bool result is
        /// unchanged.
        /// </summary>
        public virtual bool GenerateKeyPair(string sDeviceSN, string sContainerName, int iKeyType, bool bSign)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GenerateKeyPair", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.GenerateKeyPair(sDeviceSN, sContainerName, iKeyType, bSign);
            return ret;
        }
        
        /// <summary>
        /// Returns the control's string for the given device, container and bSign.
        /// </summary>
        public virtual string ExportPubKey(string sDeviceSN, string sContainerName, bool bSign)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ExportPubKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.ExportPubKey(sDeviceSN, sContainerName, bSign);
            return ret;
        }
        
        /// <summary>
        /// Three strings forwarded in order.
        /// </summary>
        public virtual bool ImportSignCert(string sDeviceSN, string sContainerName, string sCert)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ImportSignCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.ImportSignCert(sDeviceSN, sContainerName, sCert);
            return ret;
        }
        
        /// <summary>
        /// The four-argument form. ImportEncCertEx adds ulSymAlg.
        /// </summary>
        public virtual bool ImportEncCert(string sDeviceSN, string sContainerName, string sCert, string sPriKeyCipher)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ImportEncCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.ImportEncCert(sDeviceSN, sContainerName, sCert, sPriKeyCipher);
            return ret;
        }
        
        /// <summary>
        /// The string result is passed back as is. WriteFile is the matching writer.
        /// </summary>
        public virtual string ReadFile(string sDeviceSN, string sFileName)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.ReadFile(sDeviceSN, sFileName);
            return ret;
        }
        
        /// <summary>
        /// bPrivate is the last argument, and the content string is not encoded here.
        /// </summary>
        public virtual bool WriteFile(string sDeviceSN, string sFileName, string sContent, bool bPrivate)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("WriteFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.WriteFile(sDeviceSN, sFileName, sContent, bPrivate);
            return ret;
        }
        
        /// <summary>
        /// Returns the control's bool. The wrapper keeps no list of containers.
        /// </summary>
        public virtual bool IsContainerExist(string sDeviceSN, string sContainerName)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("IsContainerExist", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.IsContainerExist(sDeviceSN, sContainerName);
            return ret;
        }
        
        /// <summary>
        /// Forwards the two names and returns the bool unchanged.
        /// </summary>
        public virtual bool DeleteContainer(string sDeviceSN, string sContainerName)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteContainer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.DeleteContainer(sDeviceSN, sContainerName);
            return ret;
        }
        
        /// <summary>
        /// sDN sits before bSign. Neither is checked in the wrapper.
        /// </summary>
        public virtual string ExportPKCS10(string sDeviceSN, string sContainerName, string sDN, bool bSign)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ExportPKCS10", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.ExportPKCS10(sDeviceSN, sContainerName, sDN, bSign);
            return ret;
        }
        
        /// <summary>
        /// Two-argument device call. InitDeviceEx and InitDeviceWithParam take more settings.
        /// </summary>
        public virtual bool InitDevice(string sDeviceSN, string sAdminPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("InitDevice", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.InitDevice(sDeviceSN, sAdminPass);
            return ret;
        }
        
        /// <summary>
        /// A single string, with the bool returned.
        /// </summary>
        public virtual bool AddSignInfo(string sUserPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("AddSignInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.AddSignInfo(sUserPass);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments and returns the control's string.
        /// </summary>
        public virtual string SOF_GetVersion()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetVersion();
            return ret;
        }
        
        /// <summary>
        /// Forwards certID and returns the string unchanged.
        /// </summary>
        public virtual string SOF_ExportExChangeUserCert(string certID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ExportExChangeUserCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_ExportExChangeUserCert(certID);
            return ret;
        }
        
        /// <summary>
        /// Returns an int, so the control's full result code reaches the caller unchanged.
        /// </summary>
        public virtual int SOF_ValidateCert(string cert)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ValidateCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_ValidateCert(cert);
            return ret;
        }
        
        /// <summary>
        /// Reads the value from the control, and SetENVSN is the matching writer.
        /// </summary>
        public virtual string GetENVSN(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetENVSN", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.GetENVSN(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Two strings forwarded, with the bool returned.
        /// </summary>
        public virtual bool SetENVSN(string sDeviceSN, string sEnvsn)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SetENVSN", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SetENVSN(sDeviceSN, sEnvsn);
            return ret;
        }
        
        /// <summary>
        /// Forwards one serial and returns the control's bool.
        /// </summary>
        public virtual bool IsDeviceExist(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("IsDeviceExist", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.IsDeviceExist(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Returns the control's int count as is.
        /// </summary>
        public virtual int GetContainerCount(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("GetContainerCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.GetContainerCount(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Two-string form without an IV. The Ex variant adds sIV.
        /// </summary>
        public virtual string SOF_SymEncryptData(string sKey, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymEncryptData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SymEncryptData(sKey, inData);
            return ret;
        }
        
        /// <summary>
        /// Mirror of SOF_SymEncryptData, with the same two strings.
        /// </summary>
        public virtual string SOF_SymDecryptData(string sKey, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymDecryptData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_SymDecryptData(sKey, inData);
            return ret;
        }
        
        /// <summary>
        /// Three strings: the key and then the two paths.
        /// </summary>
        public virtual bool SOF_SymEncryptFile(string sKey, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymEncryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_SymEncryptFile(sKey, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// Same layout as SOF_SymEncryptFile, bound to its own member.
        /// </summary>
        public virtual bool SOF_SymDecryptFile(string sKey, string inFile, string outFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SymDecryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.SOF_SymDecryptFile(sKey, inFile, outFile);
            return ret;
        }
        
        /// <summary>
        /// Takes no arguments and returns the control's string.
        /// </summary>
        public virtual string SOF_GetLastErrMsg()
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetLastErrMsg", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_GetLastErrMsg();
            return ret;
        }
        
        /// <summary>
        /// The string in and the string out are not processed by the wrapper.
        /// </summary>
        public virtual string SOF_Base64Encode(string sInData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_Base64Encode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_Base64Encode(sInData);
            return ret;
        }
        
        /// <summary>
        /// String in and string out. The binary form SOF_Base64BinaryDecode returns an object
        /// instead.
        /// </summary>
        public virtual string SOF_Base64Decode(string sInData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_Base64Decode", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_Base64Decode(sInData);
            return ret;
        }
        
        /// <summary>
        /// hashAlg comes first, then the data.
        /// </summary>
        public virtual string SOF_HashData(int hashAlg, string sInData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_HashData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_HashData(hashAlg, sInData);
            return ret;
        }
        
        /// <summary>
        /// Same as SOF_HashData, but with a file path.
        /// </summary>
        public virtual string SOF_HashFile(int hashAlg, string inFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_HashFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_HashFile(hashAlg, inFile);
            return ret;
        }
        
        /// <summary>
        /// Same shape as UnlockUserPass, bound to a different member.
        /// </summary>
        public virtual bool UnlockUserPassEx(string sDeviceSN, string sAdminPin, string sNewUserPass)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("UnlockUserPassEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.UnlockUserPassEx(sDeviceSN, sAdminPin, sNewUserPass);
            return ret;
        }
        
        /// <summary>
        /// Forwards the serial and returns the bool.
        /// </summary>
        public virtual bool DeleteOldContainer(string sDeviceSN)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("DeleteOldContainer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.DeleteOldContainer(sDeviceSN);
            return ret;
        }
        
        /// <summary>
        /// Three strings. Unlike WriteFile there is no bPrivate flag.
        /// </summary>
        public virtual bool WriteFileEx(string sDeviceSN, string sFileName, string sContent)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("WriteFileEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret = ocx.WriteFileEx(sDeviceSN, sFileName, sContent);
            return ret;
        }
        
        /// <summary>
        /// Same two arguments as ReadFile, routed to a separate member.
        /// </summary>
        public virtual string ReadFileEx(string sDeviceSN, string sFileName)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("ReadFileEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.ReadFileEx(sDeviceSN, sFileName);
            return ret;
        }
        
        /// <summary>
        /// Same signature as SOF_EncryptData, bound to a different member.
        /// </summary>
        public virtual string SOF_EncryptDataEx(string cert, string inData)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.SOF_EncryptDataEx(cert, inData);
            return ret;
        }
        
        /// <summary>
        /// A path string in and the control's string out.
        /// </summary>
        public virtual string Base64EncodeFile(string sInFile)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("Base64EncodeFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret = ocx.Base64EncodeFile(sInFile);
            return ret;
        }
        
        /// <summary>
        /// Forwards certID and returns the control's int.
        /// </summary>
        public virtual int SOF_GetRetryCount(string certID)
        {
            if ((ocx == null))
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetRetryCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret = ocx.SOF_GetRetryCount(certID);
            return ret;
        }
        
        /// <summary>
        /// Hooks up events from the control: a multicaster bound to this wrapper is registered on
        /// the control's _IXTXAppEvents connection point, and the returned cookie lets DetachSink
        /// undo it.
        /// </summary>
        protected override void CreateSink()
        {
            // If building either object throws, the exception is dropped. The control still
            // accepts calls, but no events arrive, and cookie keeps its earlier value, null on
            // first use.
            try 
            {
                eventMulticaster = new AxXTXAppEventMulticaster(this);
                // typeof(_IXTXAppEvents) selects which outgoing interface to connect. The
                // multicaster must implement it, otherwise the ConnectionPointCookie constructor
                // throws and the catch below absorbs the exception.
                cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(_IXTXAppEvents));
            }
            catch (System.Exception )
            {
                //The wrapper is made to be security safe(tolerant) 
                //the caller might not have rights to do these guys .
            }
        }

        /// <summary>
        /// Called by AxHost when the event link is torn down. It only disconnects and does not
        /// clear cookie or eventMulticaster.
        /// </summary>
        protected override void DetachSink()
        {
            try 
            {
                // Ends the connection, so the control stops calling the multicaster. If CreateSink
                // failed and cookie is null, the exception this raises is absorbed by the catch
                // and teardown continues.
                cookie.Disconnect();
            }
            catch (System.Exception )
            {
                //The wrapper is made to be security safe(tolerant) 
                //the caller might not have rights to do these guys .
            }
        }
        
        /// <summary>
        /// Runs once the underlying COM object exists. Its success decides whether any wrapper
        /// member can work.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try 
            {
                // Casting the COM object to IXTXApp performs a QueryInterface, and ocx is set only
                // if it succeeds. Any failure leaves ocx null and is swallowed, so every later
                // call throws InvalidActiveXStateException.
                ocx = ((IXTXApp)(GetOcx()));
            }
            catch (System.Exception )
            {
                //The wrapper is made to be security safe(tolerant) 
                //the caller might not have rights to do these guys .
            }
        }
        
        /// <summary>
        /// Does nothing when OnUsbkeyChange has no subscriber. Being internal, it can be called
        /// only from this assembly; the doubled On in the name must be matched exactly by callers.
        /// </summary>
        internal void RaiseOnOnUsbkeyChange(object sender, System.EventArgs e)
        {
            if (OnUsbkeyChange != null)
            {
                OnUsbkeyChange(sender, e);
            }
        }

        /// <summary>
        /// Forwards sender and e unchanged to OnUsbkeyInsert subscribers, if there are any.
        /// </summary>
        internal void RaiseOnOnUsbkeyInsert(object sender, System.EventArgs e)
        {
            if (OnUsbkeyInsert != null)
            {
                OnUsbkeyInsert(sender, e);
            }
        }

        /// <summary>
        /// Forwards sender and e unchanged to OnUsbkeyRemove subscribers, and does nothing when
        /// there are none.
        /// </summary>
        internal void RaiseOnOnUsbkeyRemove(object sender, System.EventArgs e)
        {
            if (OnUsbkeyRemove != null)
            {
                OnUsbkeyRemove(sender, e);
            }
        }
    }
}
