// The knowledge-base (知识库) messages that 089's AlvorioKnowSet sends, which no part holds: the request, its command,
// the reply check and the new-messages window are own code written from that caller. ZD4zj, the client of the
// knowledge-base server, is a plain stand-in: that server can't be had here, so it answers nothing (no reply);
// the window's sign-in (LoginWhenNeed) likewise finds no server and leaves it signed out.
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Alvorio.WPF.ZaoJia.Common.AlvorioKnow
{
    /// <summary>The knowledge-base server's commands (the value was chosen: nothing gives it).</summary>
    public enum COMMAND
    {
        GETNOTIFYINFO = 1
    }

    /// <summary>One request to the knowledge-base server: its command (as name, number and method) and parameter XML.</summary>
    public class RequestHead
    {
        public string command { get; set; }
        public string COMMAND { get; set; }
        public string method { get; set; }
        public string ParamXml { get; set; }
        public string RequestID { get; set; }
    }

    /// <summary>Stand-in for the knowledge-base server's client: no server here, so every request gets no reply.</summary>
    public class ZD4zj
    {
        public string SendMsgToServer(RequestHead rh)
        {
            return null;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Common
{
    public static class CommonHelper
    {
        /// <summary>The program's settings (the one Settings instance).</summary>
        public static Alvorio.WPF.ZaoJia.Model.Settings GetSettings()
        {
            return Alvorio.WPF.ZaoJia.Model.Settings.getInstance();
        }

        /// <summary>Whether a server reply carries results: it is XML holding at least one Row.</summary>
        public static bool getResoult(string reply)
        {
            if (string.IsNullOrEmpty(reply)) return false;
            try
            {
                return XDocument.Parse(reply).Descendants("Row").Any();
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }
        }
    }
}

namespace Alvorio.WPF.ZaoJia.View.Home.AlvorioKnow
{
    /// <summary>The knowledge base's new-messages window, in its plainest form.</summary>
    public class NewMessage : Window
    {
        public NewMessage()
        {
            Title = "知识库";
            Width = 500;
            Height = 400;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }
    }

    /// <summary>The box for suggesting a question about a product, in its plainest form: the question is typed in it.</summary>
    public class InputWindow : Window
    {
        public InputWindow()
        {
            Width = 400;
            Height = 250;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = new System.Windows.Controls.TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap };
        }

        public string ProductName { get; set; }
        public string ProductGuid { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.View.AlvorioKnow
{
    public partial class AlvorioKnowSet
    {
        /// <summary>Signs in to the knowledge base: no server here (see the top), so it stays signed out.</summary>
        private void LoginWhenNeed()
        {
            IsDL = false;
            Prompt("知识库服务器无法连接");
        }

        /// <summary>Shows a knowledge-base notice.</summary>
        private void Prompt(string msg)
        {
            MessageBox.Show(msg, "知识库");
        }
    }
}
