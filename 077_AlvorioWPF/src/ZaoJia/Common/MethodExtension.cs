// Own code written for the build: the helpers the file dialog window (AlvorioOpenFileDialog.xaml.cs, through
// "using static ...MethodExtension") and its view model call, written from those callers: the program's folders and
// state (GlobalVariableManager), its message box (EpMessageBox), decompression of cloud file contents, background work
// with a hand-back to the window's thread, and a few extensions. The cloud upload (cmdUpCc) is the cloud disk's
// client, not rebuilt: it sends nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class MethodExtension
    {
        /// <summary>The program's folders and state as the file dialog reads them.</summary>
        public static class GlobalVariableManager
        {
            // The folders sit under LocalApplicationData\Alvorio (chosen: nothing names them).
            private static readonly string Root =
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Alvorio") + @"\";

            /// <summary>Whether the cloud can be reached; the cloud disk's client is not rebuilt, so it can't.</summary>
            public static bool HasNetwork { get; set; }

            /// <summary>The program's data folder (recent files under "Recent").</summary>
            public static string AppDataPath1 { get; set; } = Root;

            /// <summary>The working folder of drawings being edited (open ones under "temp\manage").</summary>
            public static string ZBPath1 { get; set; } = Root;

            /// <summary>The local folder of cloud projects.</summary>
            public static string CloudZtb { get; set; } = Root + @"Cloud\";

            /// <summary>The platform's project folder.</summary>
            public static string PlantFormZtb { get; set; } = Root + @"Ztb\";

            /// <summary>The signed-in user's name (empty: nobody signed in).</summary>
            public static string GCName { get; set; } = "";

            public static string JZSFilePath { get; set; } = "";

            /// <summary>The entries cut or copied in the dialog.</summary>
            public static List<MyFileInfo> CopyFiles { get; } = new List<MyFileInfo>();
        }

        /// <summary>The program's message box.</summary>
        public static class EpMessageBox
        {
            public enum MessageBoxButtons
            {
                OK = 0,
                OKCancel = 1,
            }

            public enum MessageBoxIcon
            {
                Information = 0,
                Question = 1,
            }

            /// <summary>Shows the message, hands the answer to the callback (if any) and returns it.</summary>
            public static System.Windows.Forms.DialogResult ShowDialog(string text, string caption = "提示",
                MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information,
                Action<System.Windows.Forms.DialogResult> callback = null)
            {
                var result = System.Windows.Forms.MessageBox.Show(text, caption,
                    buttons == MessageBoxButtons.OKCancel ? System.Windows.Forms.MessageBoxButtons.OKCancel : System.Windows.Forms.MessageBoxButtons.OK,
                    icon == MessageBoxIcon.Question ? System.Windows.Forms.MessageBoxIcon.Question : System.Windows.Forms.MessageBoxIcon.Information);
                callback?.Invoke(result);
                return result;
            }
        }

        /// <summary>Cloud file contents come zlib-compressed.</summary>
        public static class DecompressBytes
        {
            public static byte[] ConvertDataByteZiB(byte[] data)
            {
                if (data == null || data.Length < 2 || data[0] != 0x78)
                    return data;
                using (var input = new MemoryStream(data, 2, data.Length - 2))
                using (var inflater = new DeflateStream(input, CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    inflater.CopyTo(output);
                    return output.ToArray();
                }
            }
        }

        /// <summary>Runs the work away from the window's thread.</summary>
        public static void AddRemindDoProgress(Action work)
        {
            Task.Run(work);
        }

        /// <summary>Hands the action back to the window's thread.</summary>
        public static void LoadBack2Control(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
                action();
            else
                dispatcher.BeginInvoke(action);
        }

        public static void FileCopy(string source, string destination)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            File.Copy(source, destination, true);
        }

        /// <summary>Uploads the project folder to the cloud; true when it was sent.</summary>
        public static bool cmdUpCc(string folder, string name)
        {
            return CloudUtil.UploadFolder(folder, name);
        }

        /// <summary>Goes back to the workbench (the program's main window); restart also after a sign-in.</summary>
        public static void AddWorkBench(bool restart, bool afterLogin = false)
        {
            var main = Application.Current?.MainWindow;
            if (main == null) return;
            main.Show();
            main.Activate();
        }

        /// <summary>Whether the text holds a value.</summary>
        public static bool ToBoolean(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        /// <summary>Whether the brush is a plain colour, and the brush itself (to be put back later).</summary>
        public static (bool isSolidColorBrush, Brush oldBrush) IsSolidColorBrush(this Brush brush)
        {
            return (brush is SolidColorBrush, brush);
        }
    }
}
