/*
 * Holds the state of a batch print setup: an observable list of print items with one selected, the
 * available printer names, the chosen printer, a copy count and three flags, all as
 * auto-properties. It also declares Win32 imports for the printer driver's document-properties
 * call and for global-memory locking, which together work on a printer's DEVMODE block.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Alvorio.WPF.ZaoJia.Print.Models;
using Alvorio.WPF.ZaoJia.Print.Views;

namespace Alvorio.WPF.ZaoJia.Print.ViewModels
{
	public class BatchSettingViewModel : Alvorio.WPF.ZaoJia.Model.ModelBase
	{
		public delegate void WindowClosed_Handler();

		private WindowClosed_Handler _WindowClosed_Handler;
		public IntPtr handle;
		private ReportBatchSetting m_ReportBatchSetting;

		/// <summary>
		/// The default PrinterSettings constructor selects the system default printer, so this
		/// starts there.
		/// </summary>
		private PrinterSettings myprintdoc = new PrinterSettings();

		private ObservableCollection<PrintItem> _reports;

		private PrintItem _currentReport;

		private List<string> _listPrinters;

		private string _printer;

		private int _printCopys;

		private bool _IsWholePrint;

		private bool _IsXmBatchSetting;

		private bool _IsSetForPrint;
		public event WindowClosed_Handler WindowClosed
		{
			add
			{
			}
			remove
			{
			}
		}

		public ObservableCollection<PrintItem> Reports
		{
			get;
			set;
		}

		public PrintItem CurrentReport
		{
			get;
			set;
		}

		public List<string> listPrinters
		{
			get;
			set;
		}

		public string Printer
		{
			get;
			set;
		}

		public int PrintCopys
		{
			get;
			set;
		}

		public bool IsWholePrint
		{
			get;
			set;
		}

		public bool IsXmBatchSetting
		{
			get;
			set;
		}

		public bool IsSetForPrint
		{
			get;
			set;
		}

		/// <summary>
		/// GlobalLock turns a movable global handle, such as the DEVMODE handle from
		/// PrinterSettings.GetHdevmode, into a usable pointer; each lock needs a matching
		/// GlobalUnlock.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern IntPtr GlobalLock(IntPtr hMem);

		[DllImport("kernel32.dll")]
		private static extern bool GlobalUnlock(IntPtr hMem);

		/// <summary>
		/// Once GlobalFree releases the handle, any pointer taken from it is invalid.
		/// </summary>
		[DllImport("kernel32.dll")]
		private static extern bool GlobalFree(IntPtr handle);

		/// <summary>
		/// ExactSpelling binds the Unicode export directly. With fMode 0 it returns the DEVMODE
		/// size in bytes, and a negative result means failure, whose cause
		/// Marshal.GetLastWin32Error reads because SetLastError is set.
		/// </summary>
		[DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
		private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, int fMode);

		public BatchSettingViewModel(ReportBatchSetting _ReportBatchSetting, bool IsXmBatchSetting, bool IsSetForPrint, int Xmlb, bool IsZszb)
		{
		}

		private void ShowReports()
		{
		}

		public void PrinterProperties_Click()
		{
		}

		public void RemovePrintItem()
		{
		}

		public void Up_Click()
		{
		}

		public void Down_Click()
		{
		}

		public void Ok_Click()
		{
		}

		public void Cancel_Click()
		{
		}

		public void Window_Closed()
		{
		}

		public void Window_Closing(object sender, CancelEventArgs e)
		{
		}

		public void OpenPrinterPropertiesDialog(PrinterSettings printerSettings, IntPtr pHandle)
		{
		}

		private void AddReporToPrinter(Report_Tree e)
		{
		}

		private void RemovePrinterReport(Report_Tree e)
		{
		}

		private void SetReportNumber(Report_Tree e)
		{
		}
	}
}
