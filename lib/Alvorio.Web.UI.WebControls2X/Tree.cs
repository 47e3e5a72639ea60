// Own code no part holds (the in-house WebForms control set), written from 011's calls: the text
// tree (TextTreeView, TreeView) and its nodes. Nodes render as nested lists; a node whose children
// are loaded on demand raises TreeNodePopulate when it is rendered without children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Alvorio.Web.UI.WebControls2X
{
    public class AlvorioTreeNode
    {
        private readonly AlvorioTreeNodeCollection childNodes;

        public AlvorioTreeNode()
        {
            childNodes = new AlvorioTreeNodeCollection(this);
            ShowImage = true;
        }

        public AlvorioTreeNode(string text, string value)
            : this()
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }
        public string Value { get; set; }
        public bool Checked { get; set; }
        public bool Expanded { get; set; }
        /// <summary>The children are loaded by the tree's TreeNodePopulate event when first shown.</summary>
        public bool PopulateOnDemand { get; set; }
        /// <summary>Whether the node shows a check/select box.</summary>
        public bool ShowInputCtrl { get; set; }
        public bool ShowImage { get; set; }
        public bool ExpandOnCheckedChanged { get; set; }
        /// <summary>Client script run when the node is clicked.</summary>
        public string CtrlClickFunction { get; set; }
        public bool RunClickEvtOnInit { get; set; }
        /// <summary>Whether selecting the node returns the text path from the root.</summary>
        public bool ReturnFullPath { get; set; }
        public AlvorioTreeNode Parent { get; internal set; }
        /// <summary>The tree the node was shown in (set when the tree renders or populates it).</summary>
        public TreeView Owner { get; internal set; }
        public bool Selected { get; set; }

        public AlvorioTreeNodeCollection ChildNodes { get { return childNodes; } }

        /// <summary>The same collection as ChildNodes.</summary>
        public AlvorioTreeNodeCollection Nodes { get { return childNodes; } }
    }

    public class AlvorioTreeNodeCollection : IEnumerable<AlvorioTreeNode>
    {
        private readonly List<AlvorioTreeNode> nodes = new List<AlvorioTreeNode>();
        private readonly AlvorioTreeNode owner;

        public AlvorioTreeNodeCollection()
        {
        }

        public AlvorioTreeNodeCollection(AlvorioTreeNode owner)
        {
            this.owner = owner;
        }

        public int Count { get { return nodes.Count; } }

        public void Add(AlvorioTreeNode node)
        {
            node.Parent = owner;
            nodes.Add(node);
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator<AlvorioTreeNode> GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    public class AlvorioTreeNodeEventArgs : EventArgs
    {
        public AlvorioTreeNodeEventArgs(AlvorioTreeNode node)
        {
            Node = node;
        }

        public AlvorioTreeNode Node { get; private set; }
    }

    public delegate void AlvorioTreeNodeEventHandler(object sender, AlvorioTreeNodeEventArgs e);

    /// <summary>Client-side event hooks (script function text).</summary>
    public class ClientSideEvents
    {
        public string OnClick { get; set; }
        public string OnSelected { get; set; }
    }

    public class TreeView : WebControl
    {
        private readonly AlvorioTreeNodeCollection nodes = new AlvorioTreeNodeCollection();

        public AlvorioTreeNodeCollection Nodes { get { return nodes; } }
        public string RootNodeText { get; set; }
        public bool AutoPostBack { get; set; }

        /// <summary>The value the tree's selection is matched against (kept in view state).</summary>
        public string ValueField
        {
            get { return Convert.ToString(ViewState["ValueField"]); }
            set { ViewState["ValueField"] = value; }
        }

        /// <summary>The selected node's value (kept in view state).</summary>
        public string Value
        {
            get { return Convert.ToString(ViewState["Value"]); }
            set { ViewState["Value"] = value; }
        }

        public event AlvorioTreeNodeEventHandler TreeNodePopulate;

        protected virtual void OnTreeNodePopulate(AlvorioTreeNodeEventArgs e)
        {
            if (TreeNodePopulate != null) TreeNodePopulate(this, e);
        }

        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(RootNodeText))
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.WriteEncodedText(RootNodeText);
                writer.RenderEndTag();
            }
            RenderNodes(writer, nodes);
        }

        private void RenderNodes(HtmlTextWriter writer, AlvorioTreeNodeCollection list)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (AlvorioTreeNode node in list)
            {
                node.Owner = this;
                if (node.PopulateOnDemand && node.ChildNodes.Count == 0 && node.Expanded)
                    OnTreeNodePopulate(new AlvorioTreeNodeEventArgs(node));
                writer.AddAttribute("data-value", node.Value ?? "");
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                if (node.ShowInputCtrl)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
                    if (node.Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
                    writer.RenderBeginTag(HtmlTextWriterTag.Input);
                    writer.RenderEndTag();
                }
                writer.WriteEncodedText(node.Text ?? "");
                if (node.ChildNodes.Count > 0) RenderNodes(writer, node.ChildNodes);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    /// <summary>A tree shown in a drop-down text box; the chosen node's value is the box's value.</summary>
    public class TextTreeView : TreeView
    {
        private readonly ClientSideEvents clientSideEvents4TextTreeView = new ClientSideEvents();

        public ClientSideEvents ClientSideEvents4TextTreeView { get { return clientSideEvents4TextTreeView; } }

        public string Text
        {
            get { return Convert.ToString(ViewState["Text"]); }
            set { ViewState["Text"] = value; }
        }
    }
}
