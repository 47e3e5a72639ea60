/*
 * Groups settings for a tree and grid view: a HiddenItem menu list, tree node settings, and two
 * lists of grid column settings. Each list is a public field left null on a new instance. The
 * setting classes only store values through plain get and set properties.
 */
using System.Collections.Generic;


namespace Alvorio.WPF.ZaoJia.Model
{
    public class TreeGridSettings
    {

        public List<HiddenItem> MenuHiddenItem;
        public List<TreeNodeSetting> ListRcjTree;
        /// <summary>
        /// This list and the next share GridColumnSetting, so one entry type serves both.
        /// </summary>
        public List<GridColumnSetting> FgColHiddenItem;
        public List<GridColumnSetting> TabHiddenItem;
    }

    public class GridColumnSetting
    {
        private string m_name;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        private string m_colName;

        public string ColName
        {
            get { return m_colName; }
            set { m_colName = value; }
        }

        private bool m_visible;

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
    }


    public class TreeNodeSetting
    {
        /// <summary>
        /// 类别
        /// </summary>
        private string m_Leibie;

        public string Leibie
        {
            get { return m_Leibie; }
            set { m_Leibie = value; }
        }

        /// <summary>
        /// 当前第几层
        /// </summary>
        private int m_Lever;

        /// <summary>
        /// Level number; no bounds are checked, so zero or negative values are kept as given.
        /// </summary>
        public int Lever
        {
            get { return m_Lever; }
            set { m_Lever = value; }
        }

        private int m_NodeCode;

        /// <summary>
        /// Starts at zero until set.
        /// </summary>
        public int NodeCode
        {
            get { return m_NodeCode; }
            set { m_NodeCode = value; }
        }

        private bool m_visible;

        public bool Visible
        {
            get { return m_visible; }
            set { m_visible = value; }
        }
    }

}
