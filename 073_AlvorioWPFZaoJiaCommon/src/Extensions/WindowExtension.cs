/*
 * Helpers for showing WPF windows with an owner, defaulting to the application's main window, and
 * for closing a window on Escape. Show calls ThreadExtension.Init, then shows and activates the
 * window, sets it topmost and returns it, or returns null if that last step throws. IsShow shows a
 * window that has not loaded yet, or restores and activates one that has. Both read
 * Application.Current.MainWindow, so they need a running Application and its UI thread.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.Common.Extensions
{
    /// <summary>
    /// Name:WindowExtension.cs
    /// Date:2009/9/9
    /// Description:众数据Window扩展方法
    /// </summary>
    public class WindowExtension
    {
        /// <summary>
        /// 激活显示指定后台线程创建的UI窗体
        /// </summary>
        /// <param name="win">已经创建的窗体对象,继承自System.Window对象</param>
        /// <param name="Owner">UI的拥有者</param>
        /// <returns></returns>
        public static System.Windows.Window Show(System.Windows.Window win, System.Windows.Window Owner = null)
        {
            //激活UI线程
            ThreadExtension.Init();

            if (win == null) return null;
            var assWin = System.Windows.Application.Current.MainWindow;
            // An explicit Owner takes precedence. Without one, the main window becomes the owner
            // if it exists; otherwise the window stays unowned.
            if (Owner == null)
            {
                if (assWin != null)
                {
                    //就将子窗体的Owner属性设置为Assistant.MainWindows;
                    win.Owner = assWin;
                }
            }
            else
            {
                win.Owner = Owner;
            }
            win.Show();
            win.Activate();
            // If Activate or Topmost throws here, null is returned although the window is already
            // shown.
            try
            {
                win.Activate();
                win.Topmost = true;
                return win;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 只有在窗体不存在时才显示UI窗体
        /// </summary>
        /// <param name="win">要显示的对象</param>
        /// <param name="Owner">父级对象，如果为空，则是当前主窗体</param>
        /// <param name="needActive">在窗体为激活状态是不需要重新显示</param>
        public static bool IsShow(System.Windows.Window win, System.Windows.Window Owner = null, bool needActive = true)
        {
            if (win != null)
            {
                // A window that has not loaded yet gets an owner, is shown and is activated.
                if (win.IsLoaded == false)
                {
                    win.Focus();
                    Window tempWin = null;
                    if (Owner != null)
                    {
                        tempWin = Owner;
                    }
                    else
                    {
                        tempWin = System.Windows.Application.Current.MainWindow;
                    }
                    if (tempWin != null)
                    {
                        win.Owner = tempWin;
                    }
                    win.Show();
                    win.Activate();
                    return true;
                }

                if (win.IsActive == true)
                {
                    return true;
                }
                else
                {
                    // A loaded but inactive window, such as a minimized one, is set to Normal
                    // before Activate, so a maximized window is restored too. Every path with a
                    // non-null window returns true.
                    win.WindowState = WindowState.Normal;
                    win.Activate();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void CloseWindow(Object sender, KeyEventArgs e)
        {
            // Meant as a KeyDown handler: sender must be the Window itself, and Handled stops the
            // Escape key from routing further.
            if (e.Key == Key.Escape)
            {
                (sender as Window).Close();
                e.Handled = true;
            }
        }
    }
}
