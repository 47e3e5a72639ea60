// Own code written for the build: the file-attachment picker that YunzjView's upload link opens (BusinessView with
// its module bars, BusinessViewModel, ImageView), and IView.VM, through which a view's model is called by method
// name (LM); no part holds them. Written from that caller: the picker lists the files of the folder the link
// names, the one ticked is the one taken.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>The picker's bar of module buttons.</summary>
    public class ModuleBar : WrapPanel
    {
        public Button footplbtn = new Button(), btn1 = new Button(), btn2 = new Button(), btn3 = new Button(),
            btn4 = new Button(), btn5 = new Button(), btn6 = new Button(), btab0 = new Button();
        public CheckBox leftChkall = new CheckBox();

        public ModuleBar()
        {
            foreach (UIElement e in new UIElement[] { leftChkall, btab0, btn1, btn2, btn3, btn4, btn5, btn6, footplbtn })
                Children.Add(e);
        }
    }

    /// <summary>The file-attachment picker: the files (DataContext's Files) in a list, with its module bars.</summary>
    public class BusinessView : UserControl
    {
        public ModuleBar ModuleView { get; } = new ModuleBar();
        public ModuleBar ModuleView_Blanket { get; } = new ModuleBar();
        public Button ButtonSelectClick { get; } = new Button { Content = "选择", Visibility = Visibility.Collapsed };
        private readonly ListBox files = new ListBox();

        public BusinessView()
        {
            var panel = new DockPanel();
            DockPanel.SetDock(ModuleView, Dock.Top);
            DockPanel.SetDock(ModuleView_Blanket, Dock.Bottom);
            DockPanel.SetDock(ButtonSelectClick, Dock.Bottom);
            panel.Children.Add(ModuleView);
            panel.Children.Add(ModuleView_Blanket);
            panel.Children.Add(ButtonSelectClick);
            panel.Children.Add(files);
            Content = panel;
            DataContextChanged += (s, e) => files.ItemsSource = (DataContext as global::ViewModel.BusinessViewModel)?.Files;
            ButtonSelectClick.Click += (s, e) => (DataContext as global::ViewModel.BusinessViewModel)?.SelectViewOnclickEvent?.Invoke(s, e);
        }

        /// <summary>Hides the new and delete buttons: the picker only picks.</summary>
        public void HideNewAndDelBtn()
        {
            ModuleView.btn2.Visibility = Visibility.Collapsed;
            ModuleView.btn3.Visibility = Visibility.Collapsed;
        }

        /// <summary>The file ticked, or "" when none is.</summary>
        public string GotCheckFiles()
        {
            return files.SelectedItem as string ?? "";
        }
    }

    /// <summary>A picture from a file, or from its second source when the first is missing; blank when neither is.</summary>
    public class ImageView : Image
    {
        public ImageView(string path, string secondPath)
        {
            if (!ChangeImage(path))
                ChangeImage(secondPath);
        }

        public bool ChangeImage(string path)
        {
            string file;
            try { file = new Uri(path).LocalPath; } catch (UriFormatException) { file = path; }
            if (!File.Exists(file))
                return false;
            Source = new BitmapImage(new Uri(file));
            return true;
        }
    }

    /// <summary>Calls a view model's methods by name.</summary>
    public class VmCaller
    {
        private readonly object target;

        public VmCaller(object target)
        {
            this.target = target;
        }

        /// <summary>Runs the target's method of that name (with the argument when one is given) and returns its result.</summary>
        public object LM(string method, object arg = null)
        {
            if (target == null) return null;
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            MethodInfo m = arg == null ? target.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null)
                                       : target.GetType().GetMethod(method, flags, null, new[] { arg.GetType() }, null);
            if (m == null) return null;
            return m.Invoke(target, arg == null ? null : new[] { arg });
        }
    }

    public static class ViewVmExtensions
    {
        extension(global::Interface.IView view)
        {
            /// <summary>The view's model: its DataContext where it is an element, else the view itself.</summary>
            public VmCaller VM => new VmCaller((view as FrameworkElement)?.DataContext ?? view);
        }
    }
}

namespace ViewModel
{
    /// <summary>The file-attachment picker's model: the files of the folder the link names.</summary>
    public class BusinessViewModel
    {
        public ObservableCollection<string> Files { get; } = new ObservableCollection<string>();
        public string FilesTable { get; private set; }
        public string SavePath { get; private set; }
        /// <summary>The number of files attached, as last counted.</summary>
        public object yqfjs { get; set; }
        /// <summary>Runs when the user confirms a pick.</summary>
        public RoutedEventHandler SelectViewOnclickEvent { get; set; }

        public void FormInit()
        {
            Files.Clear();
        }

        /// <summary>Runs a method of this model by name (see VmCaller.LM).</summary>
        public object LM(string method, object arg = null)
        {
            return new Alvorio.WPF.ZaoJia.View.VmCaller(this).LM(method, arg);
        }

        /// <summary>Lists the files of the folder the table path lies in.</summary>
        public void SelectFilesTable(string table)
        {
            FilesTable = table;
            Files.Clear();
            string dir = Folder(table);
            if (dir != null && Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir))
                    Files.Add(f);
        }

        public void SetSavePath(string path)
        {
            SavePath = path;
        }

        public int GetFilesNum1()
        {
            return Files.Count;
        }

        private static string Folder(string path)
        {
            try { return Path.GetDirectoryName(new Uri(path).LocalPath); }
            catch (Exception) { return null; }
        }
    }
}
