/*
 * Tracks whether a USB key certificate device is present by watching window messages, and raises
 * DeviceChanged when that state flips. StartWatching creates a hidden DeviceMessageWindow and also
 * registers the watcher as an application message filter, so messages reach HandleCaMessage both
 * through PreFilterMessage and through the window's WndProc. HandleCaMessage treats message 1023
 * whose lParam's low 32 bits are 200 as removal and 100 as insertion, reading the serial from the
 * CertX COM object on insertion; RefreshLockStatus probes that serial directly instead. Each path
 * updates the shared _lockStatus and _deviceNum before OnDeviceChanged builds a UsbDeviceInfo and
 * invokes subscribers, and StopWatching or Dispose undo the registration and reset the state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HSICCERTXLib;
using log4net;

namespace iWebNet
{
    /// <summary>
    /// 表示USB设备信息的类
    /// </summary>
    public class UsbDeviceInfo
    {
        /// <summary>
        /// 设备ID（证书设备号）
        /// </summary>
        public string DeviceID { get; set; }
        
        /// <summary>
        /// 设备描述
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// 设备名
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// 设备状态
        /// </summary>
        public string Status { get; set; }
        
        /// <summary>
        /// 设备事件时间
        /// </summary>
        public DateTime EventTime { get; set; }
    }

    /// <summary>
    /// 监听USB设备插拔事件的类
    /// </summary>
    public class UsbDeviceWatcher : IMessageFilter, IDisposable
    {
        private static readonly ILog Logger = LogManager.GetLogger("UsbDeviceWatcher");
        /// <summary>
        /// Starts as NotInserted and goes back to it on StopWatching; ConnectedDevices, DeviceCount
        /// and the duplicate checks in HandleCaMessage read it.
        /// </summary>
        private LockStatus _lockStatus = LockStatus.NotInserted;
        /// <summary>
        /// Serial read at the last insertion; emptied whenever the device is marked removed.
        /// </summary>
        private string _deviceNum = "";
        private DeviceMessageWindow _msgWindow;
        private bool _isWatching;
        private bool _disposed;
        /// <summary>
        /// Keys of the form msg_subMsg already written by LogUnknownMessage; the set lives as long
        /// as the watcher and StopWatching does not clear it.
        /// </summary>
        private readonly HashSet<string> _loggedUnknownMsgs = new HashSet<string>();

        /// <summary>
        /// NotInserted (-1) means no notice has been handled since construction or the last
        /// StopWatching, which keeps it apart from an explicit Removed; RefreshLockStatus and the
        /// counts treat both as absent.
        /// </summary>
        private enum LockStatus
        {
            NotInserted = -1,
            Removed = 0,
            Inserted = 1
        }

        /// <summary>
        /// 设备改变时的事件
        /// </summary>
        public event Action<UsbDeviceInfo> DeviceChanged;

        /// <summary>
        /// 当前连接的设备信息
        /// </summary>
        public IReadOnlyCollection<UsbDeviceInfo> ConnectedDevices
        {
            get
            {
                // Holds at most one entry and is built fresh on every read, so EventTime is the
                // time of the read rather than of the insertion.
                var devices = new List<UsbDeviceInfo>();
                if (_lockStatus == LockStatus.Inserted)
                {
                    devices.Add(new UsbDeviceInfo
                    {
                        DeviceID = string.IsNullOrEmpty(_deviceNum) ? "" : _deviceNum,
                        Description = "USBKey证书设备",
                        Name = "USBKey",
                        Status = "Inserted",
                        EventTime = DateTime.Now
                    });
                }
                return devices.AsReadOnly();
            }
        }

        /// <summary>
        /// 获取当前连接的设备数量
        /// </summary>
        public int DeviceCount =>
            _lockStatus == LockStatus.Inserted ? 1 : 0;

        /// <summary>
        /// 开始监听USB设备
        /// </summary>
        /// <param name="pollingIntervalSeconds">轮询间隔（秒）</param>
        public void StartWatching(int pollingIntervalSeconds = 2)
        {
            // Once disposed the watcher cannot be restarted.
            if (_disposed)
                throw new ObjectDisposedException(nameof(UsbDeviceWatcher));

            // A second call while running only logs a warning, so the window and the filter are
            // never registered twice.
            if (_isWatching)
            {
                Logger.Warn("USB设备监听已在运行中");
                return;
            }

            try
            {
                _msgWindow = new DeviceMessageWindow(this);
                CreateParams cp = new CreateParams { Caption = "" };
                // Default CreateParams (the empty caption is for Mono, which cannot set a null
                // one) give a window that is never shown and exists only to
                // receive messages.
                _msgWindow.CreateHandle(cp);

                // Registering as a filter adds a second route into HandleCaMessage for messages
                // posted to this thread's queue, alongside the hidden window's WndProc.
                Application.AddMessageFilter(this);
                _isWatching = true;
                Logger.Info("USB设备监听已启动");
            }
            catch (Exception ex)
            {
                Logger.Error("启动USB设备监听失败", ex);
                throw;
            }
        }

        /// <summary>
        /// 停止监听USB设备
        /// </summary>
        public void StopWatching()
        {
            try
            {
                if (_isWatching)
                {
                    Application.RemoveMessageFilter(this);
                    _isWatching = false;
                }

                if (_msgWindow != null)
                {
                    _msgWindow.DestroyHandle();
                    _msgWindow = null;
                }

                // Resetting to NotInserted means the first insertion or removal notice after a
                // restart is reported even if it matches the last one seen before stopping.
                _lockStatus = LockStatus.NotInserted;
                Logger.Info("USB设备监听已停止");
            }
            catch (Exception ex)
            {
                // Failures while stopping are logged and swallowed, so Dispose does not throw from
                // here.
                Logger.Error("停止USB设备监听失败", ex);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // The flag is set before StopWatching, so repeat calls return at once and
            // StartWatching rejects any later use.
            if (_disposed) return;
            _disposed = true;
            StopWatching();
        }

        /// <summary>
        /// 实现IMessageFilter接口，拦截Windows消息
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            // Returning false lets the message go on to dispatch, so one posted to the hidden
            // window can reach HandleCaMessage again through WndProc; the state checks there stop
            // that second delivery from raising another event.
            HandleCaMessage(m.Msg, m.LParam);
            return false; // 不阻止消息继续传递
        }

        /// <summary>
        /// 直接调用证书方法获取设备号（增加异常捕获）
        /// </summary>
        public string GetDeviceNum()
        {
            try
            {
                // A new COM instance is created on every call; any exception, including a failed
                // COM creation, yields an empty string, which callers read as no device present.
                CertX instance = new CertXClass();
                return instance.Alvorio_GetDevSN(0).ToString();
            }
            catch (Exception ex)
            {
                Logger.Warn("获取设备号失败：" + ex.Message);
                return "";
            }
        }

        /// <summary>
        /// 主动刷新设备插拔状态（不依赖消息，直接探测）
        /// 调用此方法可确保获取最新的设备状态，无需等待消息传递
        /// </summary>
        public void RefreshLockStatus()
        {
            // Example: with state Removed and a probe that returns a serial, isInserted is true
            // and wasInserted false, so an Inserted event fires with that serial; if the probe
            // returns empty while the state is NotInserted, both are false and nothing fires.
            string devNum = GetDeviceNum();
            bool isInserted = !string.IsNullOrEmpty(devNum);
            bool wasInserted = _lockStatus == LockStatus.Inserted;

            // 状态没变化，直接返回
            if (isInserted == wasInserted)
            {
                return;
            }

            if (isInserted)
            {
                _lockStatus = LockStatus.Inserted;
                _deviceNum = devNum;
                OnDeviceChanged(devNum, "USBKey证书设备", "Inserted");
            }
            else
            {
                _lockStatus = LockStatus.Removed;
                _deviceNum = "";
                OnDeviceChanged("", "USBKey已拔出", "Removed");
            }
        }

        /// <summary>
        /// 处理CA控件消息：
        /// 1. 消息码1023，子消息200：标记设备为移除状态
        /// 2. 消息码1023，子消息100：探测设备号并标记为插入状态
        /// 3. 其他消息仅记录用于调试
        /// </summary>
        private void HandleCaMessage(int msg, IntPtr lParam)
        {
            // Only message 1023 changes state; other messages are ignored unless they fall in the
            // 1008 to 1136 range that is logged below.
            if (msg == 1023)
            {
                // Only the low 32 bits are read, so a pointer-sized lParam does not throw.
                int subMsg = unchecked((int)lParam.ToInt64());

                // 子消息200：标记为移除状态
                if (subMsg == 200)
                {
                    Logger.Info("收到USB设备插入消息(1023, 200)，推送设备插入消息");

                    // Returns without an event when already Removed, which also absorbs the second
                    // delivery of the same message; from NotInserted a Removed event is still
                    // raised.
                    if (_lockStatus == LockStatus.Removed)
                    {
                        Logger.Info("设备已经是插入状态，无需重复推送");
                        return;
                    }

                    _lockStatus = LockStatus.Removed;
                    _deviceNum = "";
                    OnDeviceChanged("", "USBKey已拔出", "Removed");
                }
                // 子消息100：探测设备号并标记为插入状态
                else if (subMsg == 100)
                {
                    Logger.Info("收到USB设备移除消息(1023, 100)，主动探测设备状态");

                    if (_lockStatus == LockStatus.Inserted)
                    {
                        Logger.Info("设备已经是移除状态，无需重复推送");
                        return;
                    }

                    // The state becomes Inserted before the probe, so if GetDeviceNum fails the
                    // event carries an empty DeviceID, and a later RefreshLockStatus will then
                    // report a removal.
                    _lockStatus = LockStatus.Inserted;
                    _deviceNum = GetDeviceNum();
                    OnDeviceChanged(_deviceNum, "USBKey证书设备", "Inserted");
                }
                else
                {
                    // 未知子消息，仅记录调试
                    LogUnknownMessage(msg, subMsg);
                }
            }
            // 其他消息仅记录（调试用）
            else if (msg >= 1008 && msg <= 1136)
            {
                LogUnknownMessage(msg, unchecked((int)lParam.ToInt64()));
            }
        }

        /// <summary>
        /// 记录未知消息（避免重复记录，便于调试）
        /// </summary>
        private void LogUnknownMessage(int msg, int subMsg)
        {
            // Example: msg 1023 with subMsg 300 gives the key 1023_300, and a later identical pair
            // is not logged again.
            string key = $"{msg}_{subMsg}";
            if (!_loggedUnknownMsgs.Contains(key))
            {
                _loggedUnknownMsgs.Add(key);
                // Argument 0 is printed twice, in decimal and in hex, and argument 2 supplies the
                // sub-message value.
                Logger.InfoFormat("收到未知CA消息：Msg={0}(0x{0:X}), WParam={2}",
                    msg, msg, subMsg);
            }
        }

        /// <summary>
        /// 触发设备改变事件
        /// </summary>
        private void OnDeviceChanged(string name, string description, string status)
        {
            // The name argument fills both DeviceID and Name.
            var deviceInfo = new UsbDeviceInfo
            {
                DeviceID = name,
                Description = description,
                Name = name,
                Status = status,
                EventTime = DateTime.Now
            };

            Logger.Info(string.Format("USB设备状态变更：{0} ({1})", status, description));

            // Subscribers run synchronously on the calling thread, which for message-driven
            // changes is the thread running the message loop; with no subscribers only the log
            // line above is written.
            DeviceChanged?.Invoke(deviceInfo);
        }

        /// <summary>
        /// 隐藏窗口类，用于接收USB设备消息
        /// </summary>
        private class DeviceMessageWindow : NativeWindow
        {
            /// <summary>
            /// Back-reference that lets the window forward messages into the watcher's private
            /// HandleCaMessage.
            /// </summary>
            private readonly UsbDeviceWatcher _watcher;

            public DeviceMessageWindow(UsbDeviceWatcher watcher)
            {
                _watcher = watcher;
            }

            /// <summary>
            /// Each message is forwarded before default processing, and base.WndProc keeps the
            /// window's normal handling.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                _watcher.HandleCaMessage(m.Msg, m.LParam);
                base.WndProc(ref m);
            }
        }
    }
}
