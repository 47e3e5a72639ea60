/*
 * Add and remove methods for a USB event watcher. Add returns true on its only path, remove does
 * nothing, and the management field is never assigned.
 */
using System;
using System.Management;
using System.Windows;


namespace Alvorio.WPF.ZaoJia.Common.USB
{
    /// <summary>
    /// 检测USB插拔
    /// </summary>
    public class UsbWatcher
    {
        private ManagementEventWatcher management;
 
        public bool AddUSBEventWatcher(EventArrivedEventHandler usbInsertHandler, TimeSpan withinInterval)
        {
            return true;
        }

        public void RemoveUSBEventWatcher(EventArrivedEventHandler usbInsertHandler)
        {
        }
    }
}
