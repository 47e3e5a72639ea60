/*
 * Shows one detection item as a row with a title label, a result label, a status icon and a repair
 * button, and runs that item's repair. Each UI setter called off the UI thread spins until the
 * control's handle exists, returns if the control is being disposed, then re-enters itself through
 * Invoke. BindRepairClick wires the button to EnvironmentRepair_Sigle, which starts a repair
 * process over IPC and polls the shared ChannelQueue.qMsg once per pass, up to MAXLISTEN passes.
 * Each status message it dequeues goes to SetCheckOrFixUserControlsImage, which updates the icon
 * through CheckJobStatus, the button and the result label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using MessageObject;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using AlvorioWinLib.Common;
using TorveRex.Detection.Properties;
using MessageObject.Helpers;
using TorveRex.Detection.Bizlogic;
using TorveRex.Bizlogic.Helpers;
using MessageObject.Bizlogic;

namespace TorveRex.Detection.Component {
	public partial class CheckOrFixUserControlsNew : System.Windows.Forms.UserControl {
		protected ILog logger = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		public delegate void MsgDelegate( string str );

		public SetImageDelegate SetImage;//更改指定UserControl的picturebox状态
		public delegate void SetImageDelegate( int index );

		public SetTxtDelegate SetTxt;
		public delegate void SetTxtDelegate( string txt );

		/**
		 * 0：检测中
		 * 1：检测且已修复
		 * 2：初始化状态
		 * **/
		private int _CheckJobStatus;
		/// <summary>
		/// Setting the status also redraws the icon through SetImageIndex: 0 shows the warning
		/// image, 1 the success image, and any other value, such as 2, clears it.
		/// </summary>
		public int CheckJobStatus {
			get { return _CheckJobStatus; }
			set { _CheckJobStatus = value; SetImageIndex( value ); }
		}
		private bool _ismanualcheck;
		public bool ismanualcheck {
			get { return _ismanualcheck; }
			set { _ismanualcheck = value; }
		}

		private string _GroupName;
		public string GroupName {
			get { return _GroupName; }
			set { _GroupName = value; }
		}

		/// <summary>
		/// EnvironmentRepair_Sigle sleeps about one second per pass, so 600 bounds the wait at
		/// roughly ten minutes.
		/// </summary>
		protected int MAXLISTEN = 600;//n秒后必定退出

		public CheckOrFixUserControlsNew() {
			InitializeComponent();
			// The default target sets the image directly without checking InvokeRequired.
			SetImage = new SetImageDelegate( setControlChildPictureBox );
		}

		private void CheckOrFixUserControls_Load( object sender, EventArgs e ) {
		}

		/// <summary>
		/// 设置标题文字
		/// </summary>
		/// <param name="txt"></param>
		public void SetLabel1( string txt ) {
			// Invoke needs a created handle, hence the wait; the invoked call comes back here on
			// the UI thread and takes the else branch.
			if( skinLabel1.InvokeRequired ) {
				while( !skinLabel1.IsHandleCreated ) {
					if( skinLabel1.Disposing || skinLabel1.IsDisposed ) {
						return;
					}
				}

				SetLabelCallBack d = new SetLabelCallBack( SetLabel1 );
				this.Invoke( d, new object[] { txt } );
			} else {
				skinLabel1.Text = txt;
			}
		}

		public Color Label1Color {
			get { return skinLabel1.ForeColor; }
			set { skinLabel1.ForeColor = value; }
		}

		/// <summary>
		/// The color is applied before the text; the one-argument overload below keeps the current
		/// color.
		/// </summary>
		public void SetLabel2( string txt, Color color ) {
			if( label2.InvokeRequired ) {
				while( !label2.IsHandleCreated ) {
					if( label2.Disposing || skinLabel2.IsDisposed ) {
						return;
					}
				}
				SetLabel2CallBack d = new SetLabel2CallBack( SetLabel2 );
				this.Invoke( d, new object[] { txt, color } );
			} else {
				label2.ForeColor = color;
				label2.Text = txt;
			}
		}
		public void SetLabel2( string txt ) {
			if( label2.InvokeRequired ) {
				while( !label2.IsHandleCreated ) {
					if( label2.Disposing || skinLabel2.IsDisposed ) {
						return;
					}
				}
				SetLabelCallBack d = new SetLabelCallBack( SetLabel2 );
				this.Invoke( d, new object[] { txt } );
			} else {
				label2.Text = txt;
			}
		}

		private delegate void SetrepairCallBack( bool index );


		[Obsolete( "无用" )]
		public void AsyncSetImage( int index ) {
			// Replaces the SetImage field, so later calls through it go to SetImageIndex; the
			// delegate runs asynchronously and AsyncCallbackImage completes it with EndInvoke.
			SetImage = new SetImageDelegate( SetImageIndex );
			SetImage.BeginInvoke( index, new AsyncCallback( AsyncCallbackImage ), null );
		}

		private void AsyncCallbackImage( IAsyncResult async ) {
			AsyncResult result = (AsyncResult)async;
			SetImageDelegate d = (SetImageDelegate)result.AsyncDelegate;
			d.EndInvoke( async );

		}


		private delegate void SetImageIndexCallBack( int index );
		private delegate void SetLabelCallBack( string txt );

		private delegate void SetLabel2CallBack( string txt, Color col );

		/// <summary>
		/// 设置小图标
		/// </summary>
		/// <param name="index"></param>
		private void SetImageIndex( int index ) {
			if( pictureBox.InvokeRequired ) {
				while( !pictureBox.IsHandleCreated ) {
					if( pictureBox.Disposing || pictureBox.IsDisposed ) {
						return;
					}
				}

				SetImageIndexCallBack d = new SetImageIndexCallBack( SetImageIndex );
				this.Invoke( d, new object[] { index } );
			} else {
				SetPictureBoxImage( index );
			}
		}

		public void setControlChildPictureBox( int imageIndex ) {
			SetPictureBoxImage( imageIndex );
		}

		/// <summary>
		/// Shares its index meaning with CheckJobStatus; unknown indexes leave the icon empty.
		/// </summary>
		private void SetPictureBoxImage( int index ) {
			switch( index ) {
				case 0:
					this.pictureBox.Image = Resources.check_warning;
					break;
				case 1:

					this.pictureBox.Image = Resources.check_success;
					break;
				default:
					this.pictureBox.Image = null;
					break;
			}
		}

		public void SetRepairVisible( bool mVisible ) {
			if( skBtnRepair.InvokeRequired ) {
				while( !skBtnRepair.IsHandleCreated ) {
					if( skBtnRepair.Disposing || skBtnRepair.IsDisposed ) {
						return;
					}
				}

				SetrepairCallBack d = new SetrepairCallBack( SetRepairVisible );
				this.Invoke( d, new object[] { mVisible } );
			} else {
				skBtnRepair.Visible = mVisible;
			}

			// Runs after either branch, so the icon is hidden whenever the repair button is shown
			// and shown whenever it is hidden.
			pictureBox.Visible = !skBtnRepair.Visible;

		}

		public bool GetRepairVisible() {
			return skBtnRepair.Visible;
		}

		public void SetRepairEnable( bool IsRepairEnable ) {
			if( skBtnRepair.InvokeRequired ) {
				while( !skBtnRepair.IsHandleCreated ) {
					if( skBtnRepair.Disposing || skBtnRepair.IsDisposed ) {
						return;
					}
				}

				SetrepairCallBack d = new SetrepairCallBack( SetRepairEnable );
				this.Invoke( d, new object[] { IsRepairEnable } );
				return;
			} else {
				skBtnRepair.Enabled = IsRepairEnable;
			}
		}


		/// <summary>
		/// True gives a light gray background of 250,250,250 and false gives white.
		/// </summary>
		public void ChangeBackColor( bool isChange ) {
			if( backPanel.InvokeRequired ) {
				while( !this.IsHandleCreated ) {
					if( this.Disposing || this.IsDisposed ) {
						return;
					}
				}

				SetrepairCallBack d = new SetrepairCallBack( ChangeBackColor );
				this.Invoke( d, new object[] { isChange } );
				return;
			}

			if( isChange ) {
				backPanel.BackColor = Color.FromArgb( 250, 250, 250 );
			} else {
				backPanel.BackColor = Color.White;
			}

		}

		/// <summary>
		/// Each call adds another handler, so binding twice makes one click run the repair twice.
		/// </summary>
		public void BindRepairClick( string CheckMethod ) {
			skBtnRepair.Click += ( o, e ) => {
				// Only the .NET item asks for confirmation and reports success; other items show a
				// dialog only on failure, and only that branch logs the exception.
				if( CheckMethod == DetectionConst.CHECKMETHOD_DOTNET )   //.net单项修复的时候需要全部卸载
				{
					if( !MsgBox.ShowQuestionYesNo( "检测发现错误，立即修复错误项？" ) ) {
						return;
					}
					try {
						EnvironmentRepair_Sigle( CheckMethod );
						MsgBox.ShowInformation( "修复成功，请继续其他检测项。" );
					} catch( Exception ) {
						MsgBox.ShowError( "修复异常，请查看日志。" );
					}
				} else {
					try {
						EnvironmentRepair_Sigle( CheckMethod );
					} catch( Exception ex ) {
						logger.Error( ex );
						MsgBox.ShowError( "修复异常，请查看日志。" );
					}
				}
			};
		}

		/// <summary>
		/// 初始化检测.
		/// </summary>
		private void EnvironmentRepair_Sigle( string CheckMethod ) {
			try {
				Process p;
				// The started process comes back in p; the address is the configured IPC address
				// with the check method appended.
				IPCHelper.CallIPCServer( out p, Settings.Default.DetectionIPCAddress + CheckMethod );
				bool isLoop = true;
				int i = 0;
				while( isLoop ) {
					Queue<KeyValuePair<string, IpcMsg>> queue = ChannelQueue.qMsg;
					if( queue != null && queue.Count > 0 ) {
						CkResult = queue.Dequeue();
						// Only a repair message with a true value ends polling; every other
						// message, including a false repair message, updates the row.
						if( CkResult.Key.Equals( DetectionConst.QUEUE_KEY_ENVIRONMENTREPAIR ) &&
							CkResult.Value.IsTrue() ) {
							break;
						} else {
							SetCheckOrFixUserControlsImage( CkResult );
						}
					}

					// After the process exits, messages still queued are drained and applied,
					// stopping after a true repair message; i is then set to 601 with MAXLISTEN at
					// 600, so the else branch below runs and finds nothing to kill.
					if( p.HasExited ) {
						while( queue != null ) {
							if( isLoop == false ) {
								break;
							}

							if( queue.Count > 0 ) {
								CkResult = queue.Dequeue();
								if( CkResult.Key.Equals( DetectionConst.QUEUE_KEY_ENVIRONMENTREPAIR ) &&
									CkResult.Value.IsTrue() ) {
									isLoop = false;
								}
								SetCheckOrFixUserControlsImage( CkResult );
								continue;
							}
							break;
						}
						i = MAXLISTEN + 1;
						break;
					}

					// The counter rises once per pass, so the 601st pass without a result ends the
					// loop and leads to the kill branch.
					if( ++i > MAXLISTEN ) {
						break;
					}
					System.Threading.Thread.Sleep( 1000 );
				}

				// A success message ends polling with i below MAXLISTEN, so the method waits here
				// up to the remaining seconds for the repair process to exit, killing it otherwise,
				// before re-enabling the button.
				if( i < MAXLISTEN ) {
					// For example, a success seen with i at 5 allows 595 seconds for the exit.
					if( !p.WaitForExit( ( MAXLISTEN - i ) * 1000 ) ) {
						p.Kill();
					}
				} else {
					if( p != null && !p.HasExited ) {
						p.Kill();
						// The overtime dialog appears only when a still-running process had to be
						// killed.
						SetCheckOrFixUserControlsImage( new KeyValuePair<string, IpcMsg>( DetectionConst.QUEUE_KEY_OVERTIME, new IpcMsg() ) );
					}
				}

				// Status messages disable the button, so it is enabled again here once the repair
				// has finished or been stopped.
				SetRepairEnable( true );

			} catch( Exception e ) {
				// Every failure is wrapped in DeException. The click handler catches it for every
				// item.
				throw new DeException( "", "安装.net运行库失败!", e );
			}
		}
		KeyValuePair<string, IpcMsg> CkResult;
		/// <summary>
		/// The default branch turns rtnResut into the icon status, disables the button and shows it
		/// only when the result equals NOFIX. A REPAIRMSG entry has its '@' separators removed, so
		/// "a@b" becomes "ab", and is shown in #333333 for NOFIX or in #75B667 otherwise. Without
		/// that entry the label is cleared.
		/// </summary>
		private void SetCheckOrFixUserControlsImage( object obj ) {
			KeyValuePair<string, IpcMsg> v = (KeyValuePair<string, IpcMsg>)obj;
			logger.Debug( "队列出参消息:" + v.Key + "/" + v.Value.msgHead + "/" + v.Value.msgType + "/" + v.Value.rtnExtends?.ToString() + "/" + v.Value.rtnMsg + "/" + v.Value.rtnResut );
			switch( v.Key ) {
				case DetectionConst.QUEUE_KEY_ENVIRONMENTREPAIR:
					break;
				case DetectionConst.QUEUE_KEY_OVERTIME:
					// The overtime notice is modal, so the repair call does not return until it is
					// closed.
					new MessageForm( DetectionConst.MSG_OVERTIME, 2, null, "提示", "", "", 0, 0, true ).ShowDialog();
					break;
				default:
					CheckJobStatus = Convert.ToInt32( v.Value.rtnResut );
					this.SetRepairEnable( false );
					this.SetRepairVisible( v.Value.rtnResut == DetectionConst.NOFIX ? true : false );
					if( v.Value.rtnExtends != null && v.Value.rtnExtends.ContainsKey( DetectionConst.REPAIRMSG ) ) {
						string sMsg = v.Value.rtnExtends[DetectionConst.REPAIRMSG];
						string[] arrMsg = sMsg.Split( '@' );
						sMsg = "";
						foreach( string item in arrMsg ) {
							sMsg += item;
						}
						SetLabel2( sMsg, v.Value.rtnResut == DetectionConst.NOFIX ? ColorTranslator.FromHtml( "#333333" ) : ColorTranslator.FromHtml( "#75B667" ) );
					} else {
						SetLabel2( "" );
					}

					break;
			}
		}

	}
}
