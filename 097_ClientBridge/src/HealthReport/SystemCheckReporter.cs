/*
 * Turns a dictionary of check results into a CommitDataEnity and passes it to
 * CommitData.CollectData on a thread-pool thread. QueueReport wraps the dictionary in a
 * one-element array. ReportWorker unwraps it, and the call goes through ReportResults to
 * BuildAndSendReport. That method fills the control, machine, detail and custom sections, reading
 * each check's pass state through IsPassed or TryGetCheck. On an exception it logs the error and
 * tries a second submission with another message type and the stack trace as status code.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using MessageObject;
using MessageObject.Bizlogic;
using aLqtfuHZlSKZAiFGCBj;

namespace HealthReport
{
	internal class SystemCheckReporter
	{
		/// <summary>
		/// Created once in the static constructor; both error paths in BuildAndSendReport write to
		/// it.
		/// </summary>
		protected static readonly log4net.ILog logger;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void QueueReport(Dictionary<string, IpcMsg> results)
		{
			// Returns at once and the report is built later on a pool thread. The same dictionary
			// object is read then, so changes made after queuing can show up in the report.
			ThreadPool.QueueUserWorkItem(ReportWorker, new object[1] { results });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ReportWorker(object state)
		{
			// The state must be the one-element object array built by QueueReport; anything else
			// makes this cast throw.
			Dictionary<string, IpcMsg> results = (Dictionary<string, IpcMsg>)((object[])state)[0];
			ReportResults(results);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void ReportResults(Dictionary<string, IpcMsg> results)
		{
			BuildAndSendReport(results);
		}

		private static bool IsPassed(Dictionary<string, IpcMsg> results, string key)
		{
			// A check passes when its rtnResut equals the table string. A missing key throws
			// KeyNotFoundException, which BuildAndSendReport catches.
			return results[key].rtnResut.Equals(StringTable.sIkYuIaqii(14));
		}

		private static bool TryGetCheck(Dictionary<string, IpcMsg> results, string key, out bool passed)
		{
			// Assigned before the key test so the out parameter has a value on every path, as C#
			// requires.
			passed = false;
			// Unlike IsPassed, a missing key is not an error; the caller then leaves that detail
			// field as it was.
			if (!results.ContainsKey(key))
			{
				return false;
			}
			passed = IsPassed(results, key);
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void BuildAndSendReport(Dictionary<string, IpcMsg> results)
		{
			// Created outside the try block so the catch block can resend the partly filled
			// entity.
			MessageObject.DateBean.CommitDataEnity commitDataEnity = new MessageObject.DateBean.CommitDataEnity();
			try
			{
				commitDataEnity.Control.Date = DateTime.Now.ToString(StringTable.sIkYuIaqii(898));
				commitDataEnity.Control.MsgType = StringTable.sIkYuIaqii(904);
				// An empty status code marks the normal report; the catch path puts the stack
				// trace here instead.
				commitDataEnity.Control.StatusCode = "";

				var device = MessageObject.DateBean.DeviceInfo.Instance();
				commitDataEnity.Machine.EpGuid = device.EpGuid;
				commitDataEnity.Machine.IP = MessageObject.DateBean.DeviceInfo.Instance().IP;
				commitDataEnity.Machine.CpuID = MessageObject.DateBean.DeviceInfo.Instance().CpuID;
				commitDataEnity.Machine.DiskID = MessageObject.DateBean.DeviceInfo.Instance().DiskID;
				commitDataEnity.Machine.MAC = MessageObject.DateBean.DeviceInfo.Instance().MAC;
				commitDataEnity.Machine.OS = MessageObject.DateBean.DeviceInfo.Instance().OS;
				commitDataEnity.Machine.CpuBit = MessageObject.DateBean.DeviceInfo.Instance().CpuBit;

				// These five checks and ENDTHREAD are read with IsPassed, so each must be present.
				// If any is missing, control jumps to the catch block and the fallback message is
				// sent instead.
				commitDataEnity.Detail.RegCheck = IsPassed(results, StringTable.sIkYuIaqii(912));
				commitDataEnity.Detail.SSLCheck = IsPassed(results, StringTable.sIkYuIaqii(932));
				commitDataEnity.Detail.TimeCheck = IsPassed(results, StringTable.sIkYuIaqii(952));
				commitDataEnity.Detail.CheckAddWebSite = IsPassed(results, StringTable.sIkYuIaqii(974));
				commitDataEnity.Detail.WebSafeSet = IsPassed(results, StringTable.sIkYuIaqii(1008));

				bool passed;
				// Optional checks: each field is set only when its key is present, so an absent
				// check keeps the entity's default value.
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1032), out passed)) commitDataEnity.Detail.CheckDeviceNum = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1064), out passed)) commitDataEnity.Detail.CheckSignnatureControl = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1112), out passed)) commitDataEnity.Detail.CheckDecryptControl = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1154), out passed)) commitDataEnity.Detail.CheckKeyControl = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1188), out passed)) commitDataEnity.Detail.CheckRootControl = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1224), out passed)) commitDataEnity.Detail.CheckUnitInit = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1254), out passed)) commitDataEnity.Detail.CheckInitCheck = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1286), out passed)) commitDataEnity.Detail.CheckSignData = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1316), out passed)) commitDataEnity.Detail.CheckEncrypt = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1344), out passed)) commitDataEnity.Detail.CheckCertValidDate = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1384), out passed)) commitDataEnity.Detail.SignatureCheck = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1416), out passed)) commitDataEnity.Detail.CoreDllCheck = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1444), out passed)) commitDataEnity.Detail.FIPSCheck = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1466), out passed)) commitDataEnity.Detail.WordSaveAsPdfCheck = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1506), out passed)) commitDataEnity.Detail.CommonFontCheck = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1540), out passed)) commitDataEnity.Detail.CheckCAProjectNum = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1578), out passed)) commitDataEnity.Detail.CheckTimeEnvironment = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1622), out passed)) commitDataEnity.Detail.CheckNetSpeed = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1652), out passed)) commitDataEnity.Detail.CheckAudioExist = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1686), out passed)) commitDataEnity.Detail.CheckVideoExist = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1720), out passed)) commitDataEnity.Detail.CheckIEVersion = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1752), out passed)) commitDataEnity.Detail.CheckCardVersion = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1788), out passed)) commitDataEnity.Detail.CheckSysVersion = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1822), out passed)) commitDataEnity.Detail.CheckHKWS = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1844), out passed)) commitDataEnity.Detail.CheckEpdriver = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1874), out passed)) commitDataEnity.Detail.CheckEpdriver = passed;
				if (TryGetCheck(results, StringTable.sIkYuIaqii(1916), out passed)) commitDataEnity.Detail.CheckEpdriver = passed;
				commitDataEnity.Detail.ENDTHREAD = IsPassed(results, StringTable.sIkYuIaqii(1950));

				// AppSettings returns null for a key that is not configured, so area can be null.
				commitDataEnity.Custom.area = ConfigurationManager.AppSettings[StringTable.sIkYuIaqii(1972)];
				commitDataEnity.Custom.version = DetectionContext.Instance.AppVersion;
				commitDataEnity.Custom.PRODUCT_NAME_EN = DetectionContext.Instance.PRODUCT_NAME_EN;
				// Loads an assembly file from the startup folder. If the file is missing, the load
				// throws and the whole report goes to the catch block.
				commitDataEnity.Custom.epcaVersion = GetComponentVersion().ToString();
				commitDataEnity.Custom.lastCheckTime = RegHelper.GetLoadRecTime();
				// dogNum comes from the extra values of the same result entry that fills
				// CheckInitCheck, and is read only when that entry exists.
				if (results.ContainsKey(StringTable.sIkYuIaqii(1254)))
				{
					commitDataEnity.Custom.dogNum = results[StringTable.sIkYuIaqii(1254)].rtnExtends[StringTable.sIkYuIaqii(1984)];
				}
				CommitData.CollectData(commitDataEnity);
			}
			catch (Exception ex)
			{
				// The entity keeps whatever fields were filled before the exception, and that
				// partial data is sent under the error message type.
				logger.Error(StringTable.sIkYuIaqii(2000), ex);
				try
				{
					commitDataEnity.Control.MsgType = StringTable.sIkYuIaqii(2026);
					// The status code carries the stack trace, so the receiver gets the failure
					// point instead of an empty string.
					commitDataEnity.Control.StatusCode = ex.StackTrace.ToString();
					CommitData.CollectData(commitDataEnity);
				}
				catch (Exception ex2)
				{
					// A failure of the fallback send is only logged, so neither exception leaves
					// the worker.
					logger.Error(StringTable.sIkYuIaqii(2034), ex2);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Version GetComponentVersion()
		{
			// The appended table string completes the file path under Application.StartupPath,
			// since Assembly.LoadFile needs an absolute path.
			Assembly assembly = Assembly.LoadFile(Application.StartupPath + StringTable.sIkYuIaqii(2062));
			Version version = assembly.GetName().Version;
			return version;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static SystemCheckReporter()
		{
			// Runs before any static member is used, so logger is set before the worker can log.
			logger = log4net.LogManager.GetLogger(StringTable.sIkYuIaqii(2134));
		}
	}
}
