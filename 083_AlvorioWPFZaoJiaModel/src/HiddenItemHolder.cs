/*
 * Defines a holder whose public field carries a list of HiddenItem, plus HiddenItem itself, which
 * keeps a name and a menu header in plain backing fields.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class HiddenItemHolder
    {
        /// <summary>
        /// A new holder leaves this null, so callers must assign it or check it first.
        /// </summary>
        public List<HiddenItem> lstHiddenItem;
    }
    public class HiddenItem
    {
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// 菜单标题
        /// </summary>
        private string m_Header;

        public string Header
        {
            get { return m_Header; }
            set { m_Header = value; }
        }
    }

}
