/*
 * Implements long polling for CA device status messages. A caller passes the last id it saw to
 * WaitAsync. It gets the latest message at once if that message is newer; otherwise it gets a task
 * that Publish completes with the next message, or that completes with null when the timeout
 * passes. The id counter, the latest message and the waiter list are all read and changed only
 * under Locker. Publish takes and clears the whole waiter list, while a timeout removes only its
 * own waiter, so only one of the two paths completes any given waiter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.Serialization.Json;

using log4net;
using Newtonsoft.Json.Linq;
using NorvoBex;
using Microsoft.CSharp;

using System.Security.Cryptography.X509Certificates;
using Microsoft.Win32;
using System.Security.AccessControl;


using System.Security;
using System.Windows.Forms;

namespace iWebNet
{
    /// <summary>
    /// One status notification, where Id rises by one for each Publish and Time is local time
    /// formatted as yyMMdd HH:mm:ss FFF.
    /// </summary>
    public class CAStatusMessage
    {
        public int Id { get; set; }
        public UsbDeviceInfo Device { get; set; }
        public int UsbCount { get; set; }
        public string Text { get; set; }

        public string Time { get; set; }
    }

    public static class LongPollingHub
    {
        private static readonly ILog Logger = LogManager.GetLogger("LongPollingHub.cs");
        private static readonly object Locker = new object();
        /// <summary>
        /// Pending long-poll tasks. WaitAsync adds an entry, and it is removed either by Publish
        /// together with all the others or by its own timeout.
        /// </summary>
        private static readonly List<TaskCompletionSource<CAStatusMessage>> Waiters
            = new List<TaskCompletionSource<CAStatusMessage>>();

        //消息标志
        private static int _nextId = 0;
        //CA状态
        private static CAStatusMessage _latestMessage = null;


        /// <summary>
        /// Id of the most recently published message, or 0 before the first Publish.
        /// </summary>
        public static int LastId
        {
            get
            {
                lock (Locker)
                {
                    return _nextId;
                }
            }
        }

        public static int WaiterCount
        {
            get
            {
                lock (Locker)
                {
                    return Waiters.Count;
                }
            }
        }

        public static Task<CAStatusMessage> WaitAsync(int lastId, TimeSpan timeout)
        {
            lock (Locker)
            {
                // A lastId above the counter was never issued by it, so it is treated as 0 and any
                // stored message counts as new; for example lastId 50 with _nextId 3 returns
                // message 3 at once.
                if (lastId > _nextId)
                {
                    Logger.InfoFormat("No need wait, since given lastId {0} > nextId {1}.", lastId, _nextId);
                    lastId = 0;
                }
                // Only the newest message is kept, so a caller several ids behind gets just that
                // one and not the ones in between.
                if (_latestMessage != null && _latestMessage.Id > lastId)
                {
                    //有比请求lastId更大的新消息
                    return Task.FromResult(_latestMessage);
                }

                //开始等待
                var waiter = new TaskCompletionSource<CAStatusMessage>();
                // Checking, adding and starting the timeout in one lock means a Publish cannot
                // land between the check and the add and leave this waiter without the message.
                Waiters.Add(waiter);

                //开始超时监控
                StartTimeout(waiter, timeout);

                return waiter.Task;
            }
        }

        /// <summary>
        /// The USB count is read before taking the lock and is stored in the message; it is 0 when
        /// no watcher is set.
        /// </summary>
        public static CAStatusMessage Publish(UsbDeviceInfo device, string text)
        {
            CAStatusMessage message;
            //当前有效Usb数量
            int CAUsbDevCount = (iWebContext.Instance.UsbWatcher != null) ? iWebContext.Instance.UsbWatcher.DeviceCount : 0;
            List<TaskCompletionSource<CAStatusMessage>> current;

            lock (Locker)
            {
                message = new CAStatusMessage()
                {
                    Id = ++_nextId,
                    Device = device,
                    UsbCount = CAUsbDevCount,
                    Text = text,
                    Time = DateTime.Now.ToString("yyMMdd HH:mm:ss FFF")
                };
                _latestMessage = message;
                // The list is copied and then cleared, so waiters that arrive after this point
                // wait for the next message instead of getting this one.
                current = new List<TaskCompletionSource<CAStatusMessage>>(Waiters);
                Waiters.Clear();
            }
            Logger.InfoFormat("Publish new message id {0}, notify {1} waiters: [{2}]", message.Id, current.Count, text);

            foreach (var waiter in current)
            {
                //将通知操作放到后台线程池执行
                //避免当监听这个TaskResult的线程池时，会连续执行下面的代码
                ThreadPool.QueueUserWorkItem((e) =>
                {
                    waiter.TrySetResult(message);
                });
            }

            return message;
        }

        /// <summary>
        /// After the delay the waiter is completed with null only if Remove finds it; if Publish
        /// already took it, Remove returns false and the message result stands.
        /// </summary>
        private async static void StartTimeout(TaskCompletionSource<CAStatusMessage> waiter, TimeSpan timeout)
        {
            try
            {
                await Task.Delay(timeout).ConfigureAwait(false);

                lock (Locker)
                {
                    if (Waiters.Remove(waiter))
                    {
                        waiter.TrySetResult(null);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error when waiting timeout message.", ex);
                waiter.TrySetResult(null);
            }
        }
    }
}
