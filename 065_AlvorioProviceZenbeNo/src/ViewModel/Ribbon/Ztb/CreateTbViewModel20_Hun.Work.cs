// Own code written for the build: the steps CreateTbViewModel20_Hun.CreatTbXml calls to write the bid's interface
// files into the work folder (ReplaceTbXml, createtbxml) and to show and end its progress; no part holds them.
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.Provice.ZenbeNo.ViewModel.Ztb;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
    /// <summary>The kinds of bid interface file (values chosen; 9 is the empty project template the messages name).</summary>
    public enum switch_flag
    {
        工程量清单 = 0,
        项目清单_特征 = 1,
        施工图组价表_合作 = 2,
    }

    public partial class CreateTbViewModel20_Hun
    {
        /// <summary>Writes the tender file (an XML document) into folder as name, with the values given as
        /// name/value pairs: "Action" tells where they go ("InsertBefore": as elements ahead of the document's
        /// first element), each other pair becomes an element holding its value. False when the tender file
        /// cannot be read as XML.</summary>
        bool ReplaceTbXml(string file, string folder, string name, string[] pairs)
        {
            var doc = new XmlDocument();
            try
            {
                doc.Load(file);
            }
            catch (Exception e) when (e is XmlException || e is IOException || e is UnauthorizedAccessException)
            {
                return false;
            }
            XmlElement root = doc.DocumentElement;
            string action = null;
            XmlNode first = root.FirstChild;
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                if (pairs[i] == "Action")
                {
                    action = pairs[i + 1];
                    continue;
                }
                XmlElement e = doc.CreateElement(pairs[i]);
                e.InnerText = pairs[i + 1];
                if (action == "InsertBefore" && first != null)
                    root.InsertBefore(e, first);
                else
                    root.AppendChild(e);
            }
            Directory.CreateDirectory(folder);
            doc.Save(Path.Combine(folder, name));
            return true;
        }

        /// <summary>Ends the run over folder: the progress goes, and the user is told where the bid's interface
        /// file stands, or that the project list could not be written.</summary>
        void createtbxml(string folder)
        {
            RevertSignProgress();
            string file = Path.Combine(folder, "1.xml");
            if (File.Exists(file))
                MessageBoxShow(file);
            else
                WeakMessageBox.Instance.ShowMessage(LocalMessage_ZTB.P_Ztb_Warning_ProjectList_Input_Error);
        }

        void MessageBoxShow(string text)
        {
            Application.Current?.Dispatcher.BeginInvoke(new Action(() => MessageBox.Show(text, "提示")));
        }

        void WaitHide()
        {
            SetCursor(null);
        }

        void ProgressBarShow()
        {
            SetCursor(Cursors.Wait);
        }

        void RevertSignProgress()
        {
            ZtbHelperUtility.Instance.ProgressBarShow = false;
            SetCursor(null);
        }

        static void SetCursor(Cursor cursor)
        {
            Application.Current?.Dispatcher.BeginInvoke(new Action(() => Mouse.OverrideCursor = cursor));
        }
    }
}
