/*
 * Content page base whose CurrentLeftPosition setter cleans the value and writes it into the
 * master page's litLeftPosition literal. CurrentPosition is a plain auto-property.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Alvorio.ZtbMis.Bizlogic
{
    /// <summary>
    /// 内容页
    /// </summary>
    public class ContentPage_WithTree : BasePage
    {
        /// <summary>
        /// 当前下一步
        /// </summary>
        public string CurrentPosition { get; set; }

        /// <summary>
        /// 当前位置
        /// </summary>
        private string _CurrentLeftPosition = null;
        public string CurrentLeftPosition
        {
            get { return _CurrentLeftPosition; }
            set
            {
                _CurrentLeftPosition = value;
                // Any exception is swallowed, including the one raised when null is assigned. In
                // that case the stored value stays as assigned and the literal is not changed.
                try
                {
                    // Only \r\n pairs are removed; a lone \n stays. Surrounding whitespace is
                    // trimmed first.
                    _CurrentLeftPosition = _CurrentLeftPosition.Trim().Replace("\r\n", "");

                    if (_CurrentLeftPosition != "")
                    {

                        // The literal is updated only when the value is non-empty and the master
                        // page has a litLeftPosition control.
                        if (Master != null && Master.FindControl("litLeftPosition") != null)
                        {
                            System.Web.UI.WebControls.Literal litLeftPosition = (System.Web.UI.WebControls.Literal)Master.FindControl("litLeftPosition");
                            if (litLeftPosition != null) litLeftPosition.Text = _CurrentLeftPosition;

                        }

                    }
                }
                catch { }
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            // Adds nothing beyond the base load.
            base.OnLoad(e);
        }
    }
}
