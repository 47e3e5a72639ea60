/*
 * Shows the attachment list for this form's file catalog in a tree, first inserting five named
 * TBFiles records when the catalog looks unseeded. ShowLoad checks with IsAddedNodes, seeds with
 * AddNodes, then lists every record except the open one under one root node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using TorveRex.Bizlogic;

using Alvorio.Data;

using AlvorioWinLib.Common;


using log4net;
using Microsoft.Win32;

using TorveRex.UI.Other;

namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// Form registered under key "17", built on OtherMeterial.
    /// </summary>
    [TBUIAttribute("17", true)]
    public class TechManualMakeCanAdd:TorveRex.UI.Other.OtherMeterial
    {
        /// <summary>
        /// Inserts one TBFiles row per key, each with a new GUID as FileName and the key as
        /// RealName; the dictionary values are not used.
        /// </summary>
        private void AddNodes()
        {
            Dictionary<string, string> nodes = new Dictionary<string, string>();
            nodes.Add("信誉", "1");
            nodes.Add("项目经理", "2");
            nodes.Add("项目经理备选人", "3");
            nodes.Add("项目总工", "4");
            nodes.Add("项目总工备选人", "5");

            foreach (KeyValuePair<string, string> kv in nodes)
            {
                Guid gid = Guid.NewGuid();
                string filename = gid.ToString();
                string inserCmd = "INSERT INTO TBFiles(FileName,RealName,FileType,FileLx,FileCatalog,ZBDYTimes) Values ('" + filename + "','" + kv.Key + "','0','0','" + this.FileCatalog + "','0')";
                this.TBContext.ProjectFileInfo.ExecuteNonQuery(inserCmd);
            }
        }
        /// <summary>
        /// More than three rows counts as seeded, so a catalog with zero to three rows gets all
        /// five added again.
        /// </summary>
        private bool IsAddedNodes()
        {
            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where FileCatalog='" + this.FileCatalog + "'");
            if (dv.Count > 3)
            {
                return true;
            }
            return false;
        }
        public override void ShowLoad()
        {
            if (!IsAddedNodes())
            {
                this.AddNodes();
            }

            this.fileShowCtl1.InitSubCtl("1");
            this.treeView1.Nodes.Clear();
            TreeNode main = this.treeView1.Nodes.Add("信誉，项目经理和总工等附件");
            main.ImageIndex = 0;
            DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfiles where FileCatalog='" + this.FileCatalog + "'");
            foreach (DataRowView r in dv)
            {
                TreeNode child = new TreeNode();
                string realname=r["realname"].ToString();
                // The text drops only the last extension, e.g. "a.b.pdf" shows as "a.b"; Tag keeps
                // the full name.
                if(realname.Contains("."))
                {
                    child.Text = realname.Substring(0,realname.LastIndexOf("."));
                }
                else
                {
                    child.Text = realname;
                }
                // The record for the open node is left out of the tree.
                if(realname==this.OpenNodeName) continue;
                child.Tag=r["realname"].ToString();
                child.ImageIndex = 1;
                child.SelectedImageIndex=1;
                main.Nodes.Add(child);
            }
            main.ExpandAll();
            // Selects the first attachment when there is one, which triggers any selection
            // handling for it.
            if (dv.Count > 0&&this.treeView1.Nodes[0].Nodes.Count>0)
            {
                this.treeView1.SelectedNode = this.treeView1.Nodes[0].Nodes[0];
            }
        }
    }
}
