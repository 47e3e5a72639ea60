/*
 * Content page base that, when not running on mobile, queues a script assigning
 * bzb.Common.EnterAndTab as the document keydown handler, then runs the base load.
 * CurrentPosition, CurrentTitle and CurrentHead are plain stored strings.
 */
using System;
using System.Web;

namespace Alvorio.ZtbMis.Bizlogic
{
    /// <summary>
    /// 内容页
    /// </summary>
    public class ContentPage : BasePage
    {
        /// <summary>
        /// 当前下一步
        /// </summary>
        private string _CurrentPosition;
        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public string CurrentPosition
        {
            get { return _CurrentPosition; }
            set { _CurrentPosition = value; }
        }

        /// <summary>
        /// 当前标题
        /// </summary>
        private string _CurrentTitle;
        public string CurrentTitle
        {
            get { return _CurrentTitle; }
            set { _CurrentTitle = value; }
        }

        /// <summary>
        /// 当前抬头
        /// </summary>
        private string _CurrentHead;
        public string CurrentHead
        {
            get { return _CurrentHead; }
            set { _CurrentHead = value; }
        }

        /// <summary>
        /// 加载时执行的方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The keydown script is skipped on mobile, where the device reports its own key
            // handling.
            if (!IsRunInMobile()) 
            { 
                WriteAjaxMessage("document.onkeydown = bzb.Common.EnterAndTab;");
            }
            base.OnLoad(e);
        }
    }
}
