/*
 * Hosts an ActiveX control, created from a fixed class id, as a Windows Forms control and exposes
 * its signing, verification, envelope encryption and decryption, certificate selection and
 * error-query calls. AxHost calls AttachInterfaces to cast the hosted control into the typed ocx
 * field, CreateSink to connect an event multicaster through a connection point, and DetachSink to
 * disconnect it. Each public method of AxHncaCtrl after the constructor checks ocx, throws
 * InvalidActiveXStateException while it is null, and otherwise passes its arguments to the control
 * and returns its result unchanged. The HncaCtrlLib types look up a connection point from a
 * container and unadvise the stored sink cookies during cleanup.
 */
using System.Collections;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxHncaCtrlLib
{
	/// <summary>
	/// The Clsid attribute and the string passed to the base constructor hold the same id, so
	/// AxHost creates the same control either way; change both together.
	/// </summary>
	[AxHost.Clsid("{990ac2e1-4439-436a-823a-f96855361cb3}")]
	[DesignTimeVisible(true)]
	public class AxHncaCtrl : AxHost
        {
		/// <summary>
		/// Set in CreateSink and disconnected in DetachSink; it stays null if CreateSink's try
		/// block fails, and DetachSink then swallows the resulting exception.
		/// </summary>
		private ConnectionPointCookie cookie;
		/// <summary>
		/// Sink handed to the control's connection point; it implements the events interface but
		/// forwards nothing to the parent.
		/// </summary>
		private AxHncaCtrlEventMulticaster eventMulticaster;

		/// <summary>
		/// Typed handle to the live control, set by AttachInterfaces; it is null before that or
		/// when the cast fails, and every wrapper method tests it first.
		/// </summary>
		private HncaCtrlLib._DHncaCtrl ocx;

		/// <summary>
		/// Registering AboutBox as the about-box delegate routes AxHost's about-box request to the
		/// control's own AboutBox.
		/// </summary>
		public AxHncaCtrl(): base("990ac2e1-4439-436a-823a-f96855361cb3")
		{
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		public virtual void AboutBox()
		{
			if (ocx == null)
			{
				// Thrown when the control is not yet attached or AttachInterfaces failed; every
				// wrapper below uses this same guard with its own name.
				throw new AxHost.InvalidActiveXStateException("AboutBox",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			ocx.AboutBox();
		}
		/// <summary>
		/// Any failure here, such as an InvalidCastException when GetOcx returns an object without
		/// the _DHncaCtrl interface, is swallowed and leaves ocx null, so later calls fail through
		/// the InvalidActiveXStateException guard instead.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try 
			{
				ocx = (HncaCtrlLib._DHncaCtrl)GetOcx();
			}
			catch(Exception) 
			{
			}
		}
		/// <summary>
		/// The result string comes straight from the control; the Ex variants take file name
		/// parameters in place of in-memory data strings and pass them through the same way.
		/// </summary>
		public virtual string AttachSign(string strDN,string strSrcData)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AttachSign",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.AttachSign(strDN,strSrcData);
		}
		public virtual string AttachSignEx(string strDN,string strFileName,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AttachSignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.AttachSignEx(strDN,strFileName,strFileNameOut);
		}
		/// <summary>
		/// Depends on AttachInterfaces having run first, because ocx is the connection point
		/// source; a null ocx or a control without this events interface raises an exception that
		/// is swallowed, leaving cookie null.
		/// </summary>
		protected override void CreateSink()
		{
			try 
			{
				eventMulticaster = new AxHncaCtrlEventMulticaster(this);
				// ConnectionPointCookie advises the multicaster on the control's connection point
				// for _DHncaCtrlEvents; the cookie is kept so DetachSink can undo it.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(HncaCtrlLib._DHncaCtrlEvents));
			}
			catch(Exception) 
			{
			}
		}
		public virtual string DecryptEnvelop(string strEnvelop)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DecryptEnvelop",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.DecryptEnvelop(strEnvelop);
		}
		public virtual int DecryptEnvelopEx(string strFileNameIn,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DecryptEnvelopEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.DecryptEnvelopEx(strFileNameIn,strFileNameOut);
		}
		public virtual string DetachSign(string strDN,string strSrcData)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DetachSign",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.DetachSign(strDN,strSrcData);
		}
		public virtual string DetachSignEx(string strDN,string strFileName,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DetachSignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.DetachSignEx(strDN,strFileName,strFileNameOut);
		}
		/// <summary>
		/// Exceptions from Disconnect, including the one raised when cookie is still null, are
		/// swallowed so teardown continues.
		/// </summary>
		protected override void DetachSink()
		{
			try 
			{
				cookie.Disconnect();
			}
			catch(Exception) 
			{
			}
		}
		public virtual string EncryptEnvelop(string strSrcData,string strCertBase64)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EncryptEnvelop",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.EncryptEnvelop(strSrcData,strCertBase64);
		}
		public virtual string EncryptEnvelopEx(string strFileName,string strCertBase64,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EncryptEnvelopEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.EncryptEnvelopEx(strFileName,strCertBase64,strFileNameOut);
		}
		public virtual string GenRandom(int size)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GenRandom",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GenRandom(size);
		}
		public virtual string GetCertInfo(int nInfoType,string strOID)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetCertInfo",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetCertInfo(nInfoType,strOID);
		}
		/// <summary>
		/// Takes no arguments; callers can use this and GetErrorMessage to read the control's error
		/// state after another call reports failure.
		/// </summary>
		public virtual int GetErrorCode()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetErrorCode",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetErrorCode();
		}
		public virtual string GetErrorMessage()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetErrorMessage",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.GetErrorMessage();
		}
		/// <summary>
		/// The int-returning setters pass back the control's status code untouched; this wrapper
		/// does not interpret it.
		/// </summary>
		public virtual int SetAlgorithm(string strSignType,string strEncType)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetAlgorithm",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetAlgorithm(strSignType,strEncType);
		}
		/// <summary>
		/// HNCAImp compares this result against 0, treating 0 as success in CertInit and a negative
		/// value as failure elsewhere.
		/// </summary>
		public virtual int SetCert(string strCertType,string strDN,string strSN,string strEmail,string strDNIssuer,string strCertBase64)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCert",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetCert(strCertType,strDN,strSN,strEmail,strDNIssuer,strCertBase64);
		}
		public virtual int SetCertChooseType(int nType)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCertChooseType",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetCertChooseType(nType);
		}
		public virtual int SetCertEx(string strCertType,string strDN,string strSN,string strEmail,string strDNIssuer,string strCertBase64,string strAlg)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCertEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SetCertEx(strCertType,strDN,strSN,strEmail,strDNIssuer,strCertBase64,strAlg);
		}
		public virtual string Sign(string strSN,string strSrcData)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Sign",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.Sign(strSN,strSrcData);
		}
		public virtual string SignEx(string strSN,string strFileName,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SignEx(strSN,strFileName,strFileNameOut);
		}
		public virtual string SM2DecryptEnvelop(string strEnvelop)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2DecryptEnvelop",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2DecryptEnvelop(strEnvelop);
		}
		public virtual int SM2DecryptEnvelopEx(string strFileNameIn,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2DecryptEnvelopEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2DecryptEnvelopEx(strFileNameIn,strFileNameOut);
		}
		public virtual string SM2EncryptEnvelop(string strSrcData,string strCertBase64)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2EncryptEnvelop",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2EncryptEnvelop(strSrcData,strCertBase64);
		}
		public virtual string SM2EncryptEnvelopEx(string strFileName,string strCertBase64,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2EncryptEnvelopEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2EncryptEnvelopEx(strFileName,strCertBase64,strFileNameOut);
		}
		public virtual string SM2Sign(string strDN,string strSrcData)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2Sign",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2Sign(strDN,strSrcData);
		}
		public virtual string SM2SignEx(string strDN,string strFileName,string strFileNameOut)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2SignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2SignEx(strDN,strFileName,strFileNameOut);
		}
		public virtual int SM2Verify(string strSignData,string strSrcData,string strCertBase64)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2Verify",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2Verify(strSignData,strSrcData,strCertBase64);
		}
		public virtual int SM2VerifySignEx(string strSignedData,string strFileNameSigned,string strFileName,string strCertBase64)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SM2VerifySignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.SM2VerifySignEx(strSignedData,strFileNameSigned,strFileName,strCertBase64);
		}
		public virtual int VerifyAttachedSign(string strSignedData)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("VerifyAttachedSign",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.VerifyAttachedSign(strSignedData);
		}
		public virtual int VerifyAttachedSignEx(string strFileNameAttached)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("VerifyAttachedSignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.VerifyAttachedSignEx(strFileNameAttached);
		}
		public virtual int VerifyDetachedSign(string strSignedData,string strSrcData)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("VerifyDetachedSign",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.VerifyDetachedSign(strSignedData,strSrcData);
		}
		public virtual int VerifyDetachedSignEx(string strSignedData,string strFileNameDetached,string strFileName)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("VerifyDetachedSignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.VerifyDetachedSignEx(strSignedData,strFileNameDetached,strFileName);
		}
		public virtual int VerifySign(string strSignedData,string strSrcData,string strCertBase64)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("VerifySign",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.VerifySign(strSignedData,strSrcData,strCertBase64);
		}
		public virtual int VerifySignEx(string strSignedData,string strFileNameSigned,string strFileName,string strCertBase64)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("VerifySignEx",AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			return ocx.VerifySignEx(strSignedData,strFileNameSigned,strFileName,strCertBase64);
		}
	}

	/// <summary>
	/// With ClassInterfaceType.None, COM sees only the implemented _DHncaCtrlEvents interface and
	/// no generated class interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxHncaCtrlEventMulticaster : HncaCtrlLib._DHncaCtrlEvents
	{
		/// <summary>
		/// Back-reference to the owning control, set once by the constructor.
		/// </summary>
		private AxHncaCtrl parent;

		public AxHncaCtrlEventMulticaster(AxHncaCtrl parent)
		{
			this.parent = parent;
		}	
	}
}

namespace HncaCtrlLib
{
	/// <summary>
	/// Wraps a connection point container and keeps one sink helper per advised sink, each carrying
	/// the cookie needed to unadvise it.
	/// </summary>
	internal sealed class _DHncaCtrlEvents_EventProvider : _DHncaCtrlEvents_Event , IDisposable
	{
		// local variable(s)
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until Init finds the connection point; cleanup tests it to decide whether any
		/// unadvising is needed.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		
		// constructors and destructor
		public _DHncaCtrlEvents_EventProvider(
			[In] [MarshalAs(UnmanagedType.Interface)] Object obj1
		){
			// The cast throws InvalidCastException when obj1 does not implement
			// IConnectionPointContainer.
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj1;
		}
		
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
		
		public void Finalize()
		{
			// Locking this instance serializes cleanup with other code locking the same object;
			// the finally block releases the lock even if an Unadvise call throws.
			System.Threading.Monitor.Enter(this);
			try
			{
				
				// A non-null connection point means Init also ran on to create the helper list, so
				// reading Count here does not dereference null.
				if (null != m_ConnectionPoint)
				{
					int nCount = m_aEventSinkHelpers.Count;
					for (int i=0; i<nCount; i++)
					{
						_DHncaCtrlEvents_SinkHelper oET = (_DHncaCtrlEvents_SinkHelper)m_aEventSinkHelpers[i];
						// Each helper's cookie, obtained when it was advised, is what Unadvise
						// needs to detach that sink.
						m_ConnectionPoint.Unadvise(oET.m_dwCookie);
					}
					// Drops the runtime callable wrapper's reference to the COM connection point.
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
				};
			}
			catch (System.Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
		
		/// <summary>
		/// Builds the event interface id from the 16-byte array, since the Guid byte-array
		/// constructor takes exactly 16 bytes, then asks the container for the matching connection
		/// point and starts an empty helper list.
		/// </summary>
		private void Init()
		{
			// local variable(s)
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			byte[] IID_IEventSink = new byte[16] { 255, 173, 12, 191, 211, 142, 56, 78, 173, 106, 135, 208, 35, 17, 168, 37 };
			Guid IID_EventSink = new System.Guid(IID_IEventSink);

			// If the container has no such connection point this throws before either field is
			// assigned.
			m_ConnectionPointContainer.FindConnectionPoint(ref IID_EventSink, out pCP);
			this.m_ConnectionPoint = pCP;
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
	}
	
	/// <summary>
	/// FHidden hides the type from type library browsers; ClassInterfaceType.None exposes only the
	/// events interface to COM.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DHncaCtrlEvents_SinkHelper : _DHncaCtrlEvents
	{
		internal _DHncaCtrlEvents_SinkHelper()
		{
		}
		/// <summary>
		/// Holds the cookie for this sink; it stays 0 until assigned, and cleanup passes whatever
		/// value it holds to Unadvise.
		/// </summary>
		public int m_dwCookie = 0;
	}
}
