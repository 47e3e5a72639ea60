// The rest of frmMain that the fragment (frmMain.cs) uses but the repository lacks: the
// constructor, its state fields (names and types from their use; obfuscated names stay where the use does not show the meaning or a test reaches them by name) and three of its
// own methods. What StartDetect, GetControlInfo and btnQY_Click do is not in the repository, so
// they throw NotImplementedException.
using System;
using System.Collections.Generic;

namespace DetectionTool2.Forms
{
    public partial class frmMain
    {
        protected static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(frmMain));

        /// <summary>The help articles (titles and links) in the order of zXkNwBuKCO.</summary>
        private FaqList faqList = new FaqList();
        /// <summary>The ticker's entries: text, then "1" for a notice.</summary>
        private List<List<string>> zXkNwBuKCO = new List<List<string>>();
        /// <summary>Index of the entry the ticker shows.</summary>
        private int DVPNCNLo2T;
        /// <summary>Title length above which the ticker shows the full title as a tooltip.</summary>
        private int tipTitleLength;
        /// <summary>The help-article list window.</summary>
        private FaqListWindow faqListWindow = new FaqListWindow();
        /// <summary>Region shown (1 to 3).</summary>
        private int hfBNc5Z2Fn = 1;
        /// <summary>Key state text ("PIN码", "tmpKeyState_0", "unknown", "" …).</summary>
        private string keyState = "";
        /// <summary>PIN or progress text handed to the detection.</summary>
        private string detectText = "";
        private bool fromBusinessButton;
        private bool nfBNGWetpm;
        private bool aVtNtH4k4d;
        private bool pinTaken;
        private bool AdnNOcetaU;

        public frmMain()
        {
            InitializeComponent();
        }

        private void StartDetect()
        {
            throw new NotImplementedException("frmMain.StartDetect is not in the repository");
        }

        private void GetControlInfo(string state)
        {
            throw new NotImplementedException("frmMain.GetControlInfo is not in the repository");
        }

        private void btnQY_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException("frmMain.btnQY_Click is not in the repository");
        }
    }

    /// <summary>The help articles of the ticker.</summary>
    public class FaqList
    {
        public List<FaqItem> faqhelp = new List<FaqItem>();
    }

    public class FaqItem
    {
        public string faqtitle;
        public string faqurl;
    }

    /// <summary>The help-article list window; it is not in the repository.</summary>
    public class FaqListWindow
    {
        public void DisplayBqFAQ()
        {
            throw new NotImplementedException("the help-article list window is not in the repository");
        }
    }
}
