namespace GalnoRia
{
	public partial class App : System.Windows.Application, ISingleInstanceApp, System.Windows.Markup.IComponentConnector
	{
		public static int g_starttime;
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet=System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
		static extern bool SetDllDirectory(string lpPathName);
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static App()
		{
			AppStartup.qh();
			Bootstrap.iq();
			g_starttime = -1;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public App()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void SetArch()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.STAThread]
		public static void Main(string[] args)
		{
			if (Bootstrap.id(0))
			{
				return;
			}
			AppStartup.qh();
			SetArch();
			string commandData = string.Empty;
			string configPath = System.IO.Path.Combine(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(38));
			string instanceName = Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.ReadValue(Bootstrap.ie(66), Bootstrap.ie(76), configPath);
			if (string.IsNullOrEmpty(instanceName))
			{
				instanceName = string.Concat(Bootstrap.ie(92), Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.Area);
			}
			bool isFirstInstance = SingleInstance<App>.InitializeAsFirstInstance(instanceName);
			string settingsIniPath = System.IO.Path.Combine(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.GongYongDir, Bootstrap.ie(132));
			if (System.Linq.Enumerable.Any<string>(args, IsStartupArgument))
			{
				string startTimeArg = System.Linq.Enumerable.First<string>(args, IsKnownCommand);
				if (!int.TryParse(startTimeArg.Substring(5), out g_starttime))
				{
					g_starttime = -1;
				}
				System.Collections.Generic.List<string> remainingArgs = System.Linq.Enumerable.ToList<string>(args);
				remainingArgs.Remove(startTimeArg);
				args = remainingArgs.ToArray();
			}
			if (args.Length == 2 && args[0] == Bootstrap.ie(154))
			{
				BimOpen(isFirstInstance, args);
				return;
			}
			if (System.Linq.Enumerable.Any<string>(args, IsUpdateArgument))
			{
				Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.IsSelfStart = true;
				Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.WriteValue(Bootstrap.ie(166), Bootstrap.ie(180), Bootstrap.ie(196), settingsIniPath);
				string selfStartArg = System.Linq.Enumerable.First<string>(args, IsConfigArgument);
				System.Collections.Generic.List<string> remainingArgs = System.Linq.Enumerable.ToList<string>(args);
				remainingArgs.Remove(selfStartArg);
				args = remainingArgs.ToArray();
				if (System.IntPtr.Size == 8)
				{
					new Alvorio.WPF.ZaoJia.Common.IO.DllImp().LoadDll(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(208)));
					BimReady(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(266)), string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(286)));
				}
				else
				{
					new Alvorio.WPF.ZaoJia.Common.IO.DllImp().LoadDll(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(298)));
					BimReady(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(356)), string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(286)));
				}
			}
			if (string.IsNullOrEmpty(Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.ReadValue(Bootstrap.ie(166), Bootstrap.ie(376), settingsIniPath)))
			{
				Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.WriteValue(Bootstrap.ie(166), Bootstrap.ie(376), Alvorio.WPF.ZaoJia.Common.Helpers.WebSetInfoHelper.GetUrl(Bootstrap.ie(376)), settingsIniPath);
				Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.WriteValue(Bootstrap.ie(166), Bootstrap.ie(398), Alvorio.WPF.ZaoJia.Common.Helpers.WebSetInfoHelper.GetUrl(Bootstrap.ie(398)), settingsIniPath);
				Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.WriteValue(Bootstrap.ie(166), Bootstrap.ie(422), Alvorio.WPF.ZaoJia.Common.Helpers.WebSetInfoHelper.GetUrl(Bootstrap.ie(422)), settingsIniPath);
			}
			if (Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.IsSelfStart)
			{
				bool allowSelfStart;
				bool.TryParse(Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.ReadValue(Bootstrap.ie(166), Bootstrap.ie(376), settingsIniPath), out allowSelfStart);
				if (!allowSelfStart)
				{
					return;
				}
			}
			bool.TryParse(Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.ReadValue(Bootstrap.ie(166), Bootstrap.ie(398), settingsIniPath), out Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.IsNotClose);
			if (args.Length == 0 || !args[0].Equals(Bootstrap.ie(444), System.StringComparison.CurrentCultureIgnoreCase))
			{
				prepareEnvironment();
				return;
			}
			if (args.Length == 1)
			{
				bool runningFlag;
				bool.TryParse(Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.ReadValue(Bootstrap.ie(166), Bootstrap.ie(180), settingsIniPath), out runningFlag);
				if (!runningFlag)
				{
					isFirstInstance = true;
				}
			}
			else if (args.Length > 1)
			{
				if (args.Length == 5 && args[1].Equals(Bootstrap.ie(454), System.StringComparison.CurrentCultureIgnoreCase))
				{
					commandData = args[4];
				}
				else if (args[1].ToLower() == Bootstrap.ie(464))
				{
					if (System.IntPtr.Size == 8)
					{
						new Alvorio.WPF.ZaoJia.Common.IO.DllImp().LoadDll(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(208)));
					}
					else
					{
						new Alvorio.WPF.ZaoJia.Common.IO.DllImp().LoadDll(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(298)));
					}
				}
				else if (args[1].ToLower() == Bootstrap.ie(496))
				{
					if (System.IntPtr.Size == 8)
					{
						new Alvorio.WPF.ZaoJia.Common.IO.DllImp().LoadDll(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(208)));
					}
					else
					{
						new Alvorio.WPF.ZaoJia.Common.IO.DllImp().LoadDll(string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(298)));
					}
					commandData = args[2];
					Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.KtIntPtr = System.Convert.ToInt32(args[3]);
					isFirstInstance = true;
				}
				else if (args.Length == 4 && args[1].ToLower() == Bootstrap.ie(508))
				{
					commandData = args[3];
				}
				else if (args.Length == 2 && args[1].ToLower().StartsWith(Bootstrap.ie(532)) && args[1].ToLower().Contains(Bootstrap.ie(548)))
				{
					string linkData = args[1].Substring(args[1].IndexOf(Bootstrap.ie(548)) + Bootstrap.ie(548).Length);
					if (linkData.EndsWith(Bootstrap.ie(558)))
					{
						linkData = linkData.Substring(0, linkData.Length - 1);
					}
					linkData = new Alvorio.WPF.ZaoJia.Common.SM4.SM4Utils() { secretKey = Bootstrap.ie(564), iv = Bootstrap.ie(600), hexString = false }.Decrypt_CBC(linkData);
					linkData = System.Web.HttpUtility.UrlDecode(linkData, System.Text.Encoding.GetEncoding(Bootstrap.ie(636)));
					if (!linkData.Contains(Bootstrap.ie(646)) || !linkData.Contains(Bootstrap.ie(672)) || !linkData.Contains(Bootstrap.ie(694)) || !linkData.Contains(Bootstrap.ie(712)))
					{
						Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(string.Concat(Bootstrap.ie(734), args[1]));
						return;
					}
					string timeMarker = Bootstrap.ie(672);
					int timeMarkerIndex = linkData.IndexOf(timeMarker);
					string timestampText = linkData.Substring(timeMarkerIndex + timeMarker.Length, linkData.IndexOf(Bootstrap.ie(782), timeMarkerIndex) - timeMarkerIndex - timeMarker.Length);
					System.DateTime linkTime;
					try
					{
						linkTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
						linkTime = linkTime.AddTicks(long.Parse(timestampText) * 10000L);
					}
					catch (System.Exception)
					{
						Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(string.Concat(Bootstrap.ie(790), args[1]));
						return;
					}
					System.DateTime now = System.DateTime.Now;
					if (now.AddMinutes(5d) < linkTime)
					{
						Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(string.Concat(Bootstrap.ie(838), args[1]));
						return;
					}
					now = System.DateTime.Now;
					if (now.AddMinutes(-5d) > linkTime)
					{
						Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(string.Concat(Bootstrap.ie(838), args[1]));
						return;
					}
					if (Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.dicWebGc == null)
					{
						Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.dicWebGc = new System.Collections.Generic.Dictionary<string, string>();
					}
					if (Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.dicWebGc.ContainsValue(args[1]))
					{
						Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(string.Concat(Bootstrap.ie(886), args[1]));
						return;
					}
				}
				else
				{
					commandData = args[1];
				}
			}
			if (!string.IsNullOrEmpty(commandData))
			{
				g_starttime = -1;
			}
			if (isFirstInstance)
			{
				UpdateWorker updateWorker = new UpdateWorker();
				App app = new App();
				app.InitializeComponent();
				Alvorio.WPF.ZaoJia.Model.Settings.getInstance().ReadConfigSoftInfo();
				Alvorio.WPF.ZaoJia.Common.GlobalCommon.SetFactory(Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.SoftInfo.BasicInfo.DllPath, Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.SoftInfo.BasicInfo.ClassName);
				updateWorker.updateconfig = Alvorio.WPF.ZaoJia.Common.GlobalCommon.gComposeFactory.GetApplicationData(Interface.EnumApplication.FileConfigUpdate, null) as Alvorio.WPF.ZaoJia.ViewModel.FileConfigUpdate;
				updateWorker.updateconfig.UpdateCfg_Qd(true);
				Alvorio.WPF.ZaoJia.Model.Settings.getInstance().ReadBasicSettings();
				if (System.Diagnostics.Process.GetCurrentProcess().ProcessName == Bootstrap.ie(934))
				{
					bool useX86 = System.IntPtr.Size == 4;
					if (!useX86)
					{
						System.Nullable<bool> runInX86 = Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.UserEvdebex.Basic.IsRunInx86;
						if (!runInX86.HasValue && Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.UserEvdebex.Dog.IsNet && !Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.UserEvdebex.Dog.IsSense5)
						{
							useX86 = true;
						}
						else
						{
							runInX86 = Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.UserEvdebex.Basic.IsRunInx86;
							useX86 = runInX86 == true;
						}
					}
					if (useX86)
					{
						string x86ExePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, Bootstrap.ie(982));
						if (System.IO.File.Exists(x86ExePath))
						{
							System.Diagnostics.Process process = new System.Diagnostics.Process();
							process.StartInfo.FileName = x86ExePath;
							System.Text.StringBuilder arguments = new System.Text.StringBuilder();
							if (Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.IsSelfStart)
							{
								arguments.Append(Bootstrap.ie(1046));
							}
							foreach (string arg in args)
							{
								arguments.Append(string.Concat(Bootstrap.ie(1076), arg, Bootstrap.ie(1082)));
							}
							process.StartInfo.Arguments = arguments.ToString().TrimEnd(new char[] { ' ' });
							process.Start();
							return;
						}
					}
				}
				Alvorio.WPF.ZaoJia.Core.StartUpFunctions startUpFunctions = Alvorio.WPF.ZaoJia.Common.GlobalCommon.gComposeFactory.GetApplicationData(Interface.EnumApplication.StartUpFunctions, null) as Alvorio.WPF.ZaoJia.Core.StartUpFunctions;
				startUpFunctions.InitialTheme();
				startUpFunctions.LoadRegister(null);
				System.Action updateAction = new System.Action(updateWorker.RunUpdateCheck);
				System.IAsyncResult updateResult = updateAction.BeginInvoke(null, null);
				System.Windows.Window mainWindow = Alvorio.WPF.ZaoJia.Common.GlobalCommon.gComposeFactory.GetApplicationData(Interface.EnumApplication.MainWindow, new object[] { args }) as System.Windows.Window;
				app.MainWindow = mainWindow;
				prepareEnvironment();
				if (Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.IsSelfStart)
				{
					mainWindow.ShowInTaskbar = false;
					mainWindow.WindowState = System.Windows.WindowState.Normal;
					mainWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
					mainWindow.Top = -5000d;
				}
				mainWindow.Show();
				Alvorio.WPF.ZaoJia.Common.WinProgressBar.InitialProgressBar();
				updateAction.EndInvoke(updateResult);
				if (Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.IsSelfStart)
				{
					Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.ShowErrorMsg = true;
				}
				if (args.Length > 1 && args[1].ToLower() == Bootstrap.ie(464))
				{
					if (args.Length > 3 && args[3].ToLower() == Bootstrap.ie(1090))
					{
						Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.NoWindow = true;
						mainWindow.Hide();
					}
					string serviceArg = string.Empty;
					if (args.Length > 2)
					{
						serviceArg = args[2];
					}
					(mainWindow.DataContext as Alvorio.WPF.ZaoJia.ViewModel.MainWinViewModel).StartSuanLiangService(serviceArg);
				}
				else
				{
					Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.NoWindow = false;
					mainWindow.Activate();
				}
				if (Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.g_AppVar.IsSelfStart)
				{
					mainWindow.Visibility = System.Windows.Visibility.Hidden;
				}
				else
				{
					Alvorio.WPF.ZaoJia.Common.Helpers.RWIniHelper.WriteValue(Bootstrap.ie(166), Bootstrap.ie(180), Bootstrap.ie(1110), settingsIniPath);
				}
				try
				{
					Alvorio.WPF.ZaoJia.Model.Settings.getInstance().ReadAllSettings();
					app.Run();
				}
				catch (System.Exception ex)
				{
					Alvorio.WPF.ZaoJia.Common.WinProgressBar.End();
					Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(string.Concat(Bootstrap.ie(1124), ex.Message, System.Environment.NewLine, ex.StackTrace));
					Alvorio.WPF.ZaoJia.Common.MessageBoxEx.Show(string.Format(Bootstrap.ie(1138), ex.Message), Bootstrap.ie(1176), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand, System.Windows.MessageBoxResult.OK);
					Alvorio.WPF.ZaoJia.Common.WinProgressBar.Start(System.Windows.Application.Current.MainWindow, Bootstrap.ie(1184), 10);
					string backupDir = string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.DataDir, Bootstrap.ie(1200));
					if (!System.IO.Directory.Exists(backupDir))
					{
						System.IO.Directory.CreateDirectory(backupDir);
					}
					foreach (Alvorio.WPF.ZaoJia.Model.XmProject_Data project in Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.LstXm)
					{
						Alvorio.WPF.ZaoJia.Core.FileOperate.getInstance().SaveFile(project, string.Concat(backupDir, project.m_name), Alvorio.WPF.ZaoJia.Model.SaveOptionalEnum.Normal, 89, false, false);
					}
					Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.AlvorioKey.CloseAllKey();
					Alvorio.WPF.ZaoJia.Common.WinProgressBar.End();
					System.Diagnostics.Process.Start(System.IO.Path.Combine(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.GongYongDir, Bootstrap.ie(1222)), string.Concat(Alvorio.WPF.ZaoJia.Common.Helpers.DirHelper.RootDir, Bootstrap.ie(1252)));
				}
				finally
				{
					Alvorio.WPF.ZaoJia.Common.WinProgressBar.ExitThread();
					SingleInstance<App>.Cleanup();
				}
				return;
			}
			prepareEnvironment();
			try
			{
				Alvorio.WPF.ZaoJia.Common.IO.DllImp dllImp = new Alvorio.WPF.ZaoJia.Common.IO.DllImp();
				if (dllImp.LoadDll(Bootstrap.ie(1286)))
				{
					SendMessageFunction sendMessage = (SendMessageFunction)dllImp.LoadFun(Bootstrap.ie(1310), typeof(SendMessageFunction));
					_ = (NativeFunction)dllImp.LoadFun(Bootstrap.ie(1338), typeof(NativeFunction));
					TitleFunction findWindow = (TitleFunction)dllImp.LoadFun(Bootstrap.ie(1380), typeof(TitleFunction));
					Alvorio.WPF.ZaoJia.Model.Settings.getInstance().ReadConfigVersion();
					string title = Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.gSet.Version.Title;
					System.IntPtr windowHandle = (System.IntPtr)findWindow(0, title);
					if (windowHandle != System.IntPtr.Zero)
					{
						CopyDataStruct copyData = new CopyDataStruct();
						copyData.dwData = new System.IntPtr(1025);
						copyData.lpData = commandData;
						copyData.cbData = System.Text.Encoding.Unicode.GetBytes(commandData).Length + 2;
						if (args.Length > 1 && args[1].ToLower() == Bootstrap.ie(464))
						{
							if (args.Length <= 2 || args[2] == Bootstrap.ie(1406))
							{
								sendMessage(windowHandle, 74, new System.IntPtr(1), ref copyData);
							}
							else if (args[2] == Bootstrap.ie(1414))
							{
								sendMessage(windowHandle, 74, new System.IntPtr(2), ref copyData);
							}
							else if (args[2] == Bootstrap.ie(1422))
							{
								sendMessage(windowHandle, 74, new System.IntPtr(3), ref copyData);
							}
						}
						else if (args.Length == 6 && args[1].ToLower() == Bootstrap.ie(508))
						{
							copyData.lpData = string.Concat(new string[] { args[0], Bootstrap.ie(1430), args[1], Bootstrap.ie(1430), args[2], Bootstrap.ie(1430), args[3], Bootstrap.ie(1430), args[4], Bootstrap.ie(1430), args[5] });
							copyData.cbData = System.Text.Encoding.Unicode.GetBytes(copyData.lpData).Length + 2;
							sendMessage(windowHandle, 74, new System.IntPtr(10), ref copyData);
						}
						else if (args.Length == 2 && args[1].ToLower().StartsWith(Bootstrap.ie(532)) && args[1].ToLower().Contains(Bootstrap.ie(548)))
						{
							copyData.lpData = args[1];
							copyData.cbData = System.Text.Encoding.Unicode.GetBytes(copyData.lpData).Length + 2;
							sendMessage(windowHandle, 74, new System.IntPtr(11), ref copyData);
						}
						else if (!string.IsNullOrEmpty(commandData))
						{
							sendMessage(windowHandle, 74, new System.IntPtr(-1), ref copyData);
						}
						else
						{
							sendMessage(windowHandle, 74, new System.IntPtr(0), ref copyData);
						}
					}
					dllImp.UnLoadDll();
					Alvorio.WPF.ZaoJia.Common.WinProgressBar.ExitThread();
					SingleInstance<App>.Cleanup();
				}
				else
				{
					Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(Bootstrap.ie(1440));
				}
			}
			catch (System.Exception ex)
			{
				Alvorio.WPF.ZaoJia.Model.GlobalZaoJia.WriteLog(string.Concat(Bootstrap.ie(1472), ex.Message));
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void BimReady(object BIMXOYPathnode, object setComNode)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void BimOpen(bool bSingleInstance, string[] args)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void prepareEnvironment()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool SignalExternalCommandLineArgs(System.Collections.Generic.IList<string> args)
		{
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void Image_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static bool IsStartupArgument(string arg)
		{
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static bool IsKnownCommand(string arg)
		{
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static bool IsUpdateArgument(string arg)
		{
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static bool IsConfigArgument(string arg)
		{
			return true;
		}
		private sealed class UpdateWorker
		{
			public Alvorio.WPF.ZaoJia.ViewModel.FileConfigUpdate updateconfig;
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal void RunUpdateCheck()
			{
			}
		}
	}
}
