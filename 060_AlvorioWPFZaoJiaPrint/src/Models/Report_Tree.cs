/*
 * Represents one node of a report tree built from an XmlElement. The constructor reads the name,
 * report flag, type and guid from the element's attributes, and callers link Parent, ChildNodes
 * and Report afterwards. Tick state moves down through SetChildNodeIsChecked and up through
 * SetChecked, which gives each parent a three-state IsChecked derived from its children.
 * SetNodeIsVisible filters nodes by a bitwise type match and repeats the test up the parent chain.
 * The Save methods hand off to the attached Report.
 */
using System;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Common;
using System.Xml;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common.Attributes;
using Alvorio.WPF.ZaoJia.ExtensionCore.CJZBGL;
using System.Windows;
using System.Windows.Controls;
using static Alvorio.WPF.ZaoJia.Print.Models.ReportTemplate;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    public partial class Report_Tree:ModelBase
    {
        private string reportGuid = "";
        public string ReportGuid
        {
            get { return reportGuid; }
            set { reportGuid = value; }
        }
        private string info = "";
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        /// <summary>
        /// IsReport separates report leaves from grouping nodes, and SetNodeIsVisible treats the
        /// two differently.
        /// </summary>
        private bool isReport;

        public bool IsReport
        {
            get { return isReport; }
            set { isReport = value; }
        }
        string name = "";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private ObservableCollection<Report_Tree> childNodes = new ObservableCollection<Report_Tree>();
        public ObservableCollection<Report_Tree> ChildNodes
        {
            get { return childNodes; }
            set { childNodes = value; }
        }
        private Report_Tree parent;
        public Report_Tree Parent
        {
            get { return parent; }
            set { parent = value; }
        }
        /// <summary>
        /// Null means indeterminate, the value SetChecked gives a parent whose children disagree.
        /// </summary>
        private Nullable<bool> isChecked;

        public Nullable<bool> IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }

        string imagePath = "";

        public string ImagePath
        {
            get { return imagePath; }
            set { imagePath = value; }
        }
        /// <summary>
        /// Holds bit flags that SetNodeIsVisible ANDs with the project type; on a grouping node, 0
        /// means it shows for every project type.
        /// </summary>
        private int type;

        public int Type
        {
            get
            {
                return type;
            }
            set { type = value; }
        }
        private bool isExpand;
        public bool IsExpand
        {
            get { return isExpand; }
            set { isExpand = value; }
        }
        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {

                if (isSelected != value)
                    isSelected = value;

            }
        }
        private bool isVisible;

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
        private XmlElement treeoNode;

        public XmlElement TreeoNode
        {
            get { return treeoNode; }
            set { treeoNode = value; }

        }

        ReportTemplate.Report report;
        public ReportTemplate.Report Report
        {
            get
            {
                return report;

            }
            set { report = value; }
        }

        /// <summary>
        /// bool.Parse and int.Parse throw FormatException if IsReport or Type is missing or
        /// malformed, because GetAttribute returns an empty string for an absent attribute. Parent,
        /// ChildNodes and Report are not set here.
        /// </summary>
        public Report_Tree(XmlElement oNode, string Czzt)
        {
            Name = oNode.GetAttribute("Name");
            IsReport = bool.Parse(oNode.GetAttribute("IsReport"));

            Type = int.Parse(oNode.GetAttribute("Type"));
            ReportGuid = oNode.GetAttribute("ReportGuid");
            TreeoNode = oNode;
        }

        /// <summary>
        /// 重置选中状态，往上递归找
        /// </summary>
        public void SetChecked()
        {
            if (Parent != null)
            {
                // Example: children true, true, false give true, then true, then null. Once null,
                // no later child changes it, since null differs from true and false. If every
                // entry is null, state stays null.
                Nullable<bool> state = null;
                bool first = true;
                foreach (Report_Tree o in Parent.ChildNodes)
                {
                    if (o != null)
                    {
                        // The parent is checked or unchecked only when all children agree;
                        // otherwise it is indeterminate.
                        if (first)
                        {
                            state = o.IsChecked;
                            first = false;
                        }
                        else if (state != o.IsChecked)
                        {
                            state = null;
                        }
                    }
                }
                Parent.IsChecked = state;
                // The recursion stops at the root, which has no parent.
                Parent.SetChecked();
            }

        }

        /// <summary>
        /// 重置选中状态，往下递归找
        /// </summary>
        public void SetChildNodeIsChecked(Nullable<bool> Checked)
        {
            // After each child's subtree is set, SetChecked recomputes the ancestors from that
            // child upward, so the upward walk runs once per child.
            foreach (var x in ChildNodes)
            {
                x.IsChecked = Checked;
                x.SetChildNodeIsChecked(Checked);
                x.SetChecked();
            }
        }

        /// <summary>
        /// 根据工程类别来决定是否显示节点
        /// </summary>
        public void SetNodeIsVisible(int gcType)
        {
            // Example: with Type 6 and gcType 2, 6 & 2 = 2, so the node is visible; with gcType 1
            // the result is 0, so it is hidden. A grouping node with Type 0 is visible for any
            // gcType.
            if (IsReport == true)
            { IsVisible = ((this.Type & gcType) != 0); }
            else
            { IsVisible = ((this.Type & gcType) != 0) || this.Type == 0; ; }

            if (Parent == null)
                return;

            // Each ancestor tests its own Type, not its children's visibility, so a grouping
            // node's visibility does not depend on which reports under it match.
            Parent.SetNodeIsVisible(gcType);
        }

        /// <summary>
        /// All three Save methods need Report to be assigned and pass the call straight to it;
        /// SaveReportTemplateFile calls SaveReportImportFile.
        /// </summary>
        public void SaveReportSet()
        {
            Report.SaveReportSet();
        }

        public void SaveReportFonts()
        {
            Report.SaveReportFonts();
        }

        public void SaveReportTemplateFile()
        {
            Report.SaveReportImportFile();
        }
    }
   
}
