/*
 * Opens a configured web page for this menu entry. The URL comes from the context's BasicDB, or
 * from the MsgUrl of message code "0400" when that is empty. BasicDB.Instance.BQUrlOpenType then
 * decides whether it goes to an external browser call or to a modal in-app form.
 */
using AlvorioWinLib.Common;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;


namespace TorveRex.Pro.QuickMenu
{
	public class BiaoXun : IRunner
	{
		private TBContext m_TBContext;

		public TBContext TBContext
		{
			get
			{
				return this.m_TBContext;
			}
			set
			{
				this.m_TBContext = value;
			}
		}

		public void RunModule(params object[] parameters)
		{
			string text = this.TBContext.BasicDB.BiaoXunUrl;
            if (string.IsNullOrEmpty(text))
			{
				text = TBContext.MsgCodeList["0400"].MsgUrl;
			}
            string bQUrlOpenType = BasicDB.Instance.BQUrlOpenType;
            // The two named open types differ only in the flag passed to CallWebBrowserRun; any
            // other value falls through to the modal form below.
            if (bQUrlOpenType == "WebBrowser")
            {
                Bizlogic.ComFunction.CallWebBrowserRun(text, false);
                return;
            }
            if (bQUrlOpenType == "SmartBrowser")
            {
                Bizlogic.ComFunction.CallWebBrowserRun(text, true);
                return;
            }
			// The form receives the caller's context, and ShowDialog blocks until the user closes
			// it.
			Bizlogic.WebBrowserForm obj = new Bizlogic.WebBrowserForm("电子开评标", text, "")
			{
				TBContext = this.m_TBContext
			};
			obj.Text = "电子开评标";
			obj.Size = new System.Drawing.Size(1300, 850);
			obj.ShowDialog();
		}
	}
}
