// Own code written for the build: the message boxes and list copy 089's price-lock window (LockRcjView) calls (no
// part holds them): CustomMessageBox asks with WPF's MessageBox and returns the user's answer; SystemMethod shows a
// notice or a warning; SystemMethod_LineCache copies rows (public properties and fields) into new objects.
using System.Collections.Generic;
using System.Reflection;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.View
{
    public static class CustomMessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            return MessageBox.Show(text, caption, button, icon, defaultResult);
        }
    }

    public static class SystemMethod
    {
        public static void OutMessage(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public static void OutMessageWarning(string text)
        {
            MessageBox.Show(text, "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }

    public static class SystemMethod_LineCache
    {
        /// <summary>A new list of new rows, each with the values of the matching row.</summary>
        public static List<T> CopyList<T>(List<T> list) where T : new()
        {
            var copies = new List<T>(list.Count);
            foreach (T item in list)
            {
                T copy = new T();
                foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                        p.SetValue(copy, p.GetValue(item, null), null);
                foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
                    f.SetValue(copy, f.GetValue(item));
                copies.Add(copy);
            }
            return copies;
        }
    }
}
