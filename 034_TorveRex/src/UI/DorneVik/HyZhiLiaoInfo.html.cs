/*
 * Replaces, for five bid-template codes (JXGL-ZGHS, JXGL-ZGHSFJ, JXGL-ZHPG, JXGL-ZGHSLH,
 * JXGL-ZGHSJTAQ), how the qualification-materials screen fills its tree, finds each page's HTML,
 * exports PDF, opens the material picker and refreshes page data; any other template code falls
 * through to the base HyZhiLiaoInfo. ShowLoad builds the tree that the other methods read: under
 * root treeView.Nodes[0], each child's Text is used as a file name and its Tag as a material code.
 * GetHTMLPath writes each page into the template's tmp folder, and ConvertToPDF and the click
 * handler both call it to get a page to load. Adding a template code means editing the same
 * five-way check in all five overridden methods.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using System.IO;
using Alvorio.Common;
using AlvorioWinLib.Common;

namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// Registered through four TBUI attributes on top of the base HyZhiLiaoInfo. The overrides
    /// below change behaviour only when the project's UseZBTempCode is one of the five codes;
    /// otherwise every method calls its base version.
    /// </summary>
    [TBUI("5", true)]
    [TBUI("6", true)]
    [TBUI("7", true)]
    [TBUI("14", true)]
    public class HyZhiLiaoInfo : TorveRex.UI.HyZhiLiao.HyZhiLiaoInfo
    {
        /// <summary>
        /// Each of the five matched codes rebuilds the tree and returns without calling
        /// base.ShowLoad. Any other code, or none, reaches base.ShowLoad at the end.
        /// </summary>
        public override void ShowLoad()
        {
            // Whole-word match on the template code. The five blocks differ only in the "similar
            // projects" rows: this one has four A5 rows (pavement, subgrade, tunnel, bridge),
            // giving 15 children; the other four blocks have one A5 row each, giving 12 children.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS")
            {
                // Returning before Clear leaves the tree untouched in the designer, where
                // TBContext may not be ready.
                if (this.DesignMode)
                {
                    return;
                }
                // Clearing first keeps repeated loads from stacking a second root, since the other
                // methods always read treeView.Nodes[0].
                treeView.Nodes.Clear();
                // The root is named after the opened node and uses image 0, while every child uses
                // image 1. ConvertToPDF and the click handler go through this root.
                TreeNode tn1 = treeView.Nodes.Add(OpenNodeName);
                tn1.ImageIndex = 0;
                TreeNode node;          
                #region 树形结构
                // Each child's Tag is a material code. Selpanel_MouseClick passes it to the picker
                // as CLBM, and ConvertToPDF passes it to GetHTMLPath as the node type.
                node = new TreeNode();
                node.Text = "投标人基本情况信息";
                node.Tag = "A0";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "关联企业一览表";
                // An empty Tag means the click handler opens the picker only when TableName is
                // set; otherwise it tells the user to fill the form in directly.
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                // Clicks on this summary row are refused in Selpanel_MouseClick, although the row
                // still becomes a page in the PDF export.
                node.Text = "投标人项目管理机构主要管理人员汇总表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目经理资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "拟委任的项目经理(备选人)资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工（备选人）资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年财务状况表";
                node.Tag = "A6";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                // ConvertToPDF writes each child's PDF as tmp\<Text>.pdf, so child texts must stay
                // unique. These four rows are told apart only by their bracketed suffix.
                node.Text = "近年完成的类似项目情况汇总表（路面工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年完成的类似项目情况汇总表（路基工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年完成的类似项目情况汇总表（隧道工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年完成的类似项目情况汇总表（桥梁工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "正在施工和新承接的项目情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "近年履约信誉情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年申请人获奖情况汇总表";
                node.Tag = "A7";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
               
                #endregion

                // ExpandAll shows all children at once. The count check that follows guards the
                // selection, which indexes Nodes[0].Nodes[0].
                tn1.ExpandAll();
                if (treeView.Nodes[0].Nodes.Count == 0)
                {
                    MsgBox.ShowError("招标文件中未定义该结点的材料，请联系招标代理，或等待答疑文件!");
                    return;
                }
                // Selecting the first child, the basic-information row, makes that page the one
                // shown first after loading.
                treeView.SelectedNode = treeView.Nodes[0].Nodes[0];
                return;
            }
            // Same tree as the JXGL-ZGHS block, but with a single A5 row for building works,
            // giving 12 children.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ")
            {
                if (this.DesignMode)
                {
                    return;
                }
                treeView.Nodes.Clear();
                TreeNode tn1 = treeView.Nodes.Add(OpenNodeName);
                tn1.ImageIndex = 0;
                TreeNode node;
                #region 树形结构
                node = new TreeNode();
                node.Text = "投标人基本情况信息";
                node.Tag = "A0";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "关联企业一览表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "投标人项目管理机构主要管理人员汇总表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目经理资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "拟委任的项目经理(备选人)资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工（备选人）资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年财务状况表";
                node.Tag = "A6";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                // The only row that differs from the other blocks; its text becomes both the HTML
                // and the PDF file name.
                node.Text = "近年完成的类似项目情况汇总表（房建工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "正在施工和新承接的项目情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "近年履约信誉情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年申请人获奖情况汇总表";
                node.Tag = "A7";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
               
                #endregion
                tn1.ExpandAll();
                if (treeView.Nodes[0].Nodes.Count == 0)
                {
                    MsgBox.ShowError("招标文件中未定义该结点的材料，请联系招标代理，或等待答疑文件!");
                    return;
                }
                treeView.SelectedNode = treeView.Nodes[0].Nodes[0];
                return;
            }
            // The region markers only group lines; the code runs like the blocks above, with a
            // single electromechanical A5 row.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG")
            {
                #region 材料编码处理
                if (this.DesignMode)
                {
                    return;
                }
                treeView.Nodes.Clear();
                TreeNode tn1 = treeView.Nodes.Add(OpenNodeName);
                tn1.ImageIndex = 0;
                TreeNode node;
                #region 树形结构
                node = new TreeNode();
                node.Text = "投标人基本情况信息";
                node.Tag = "A0";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "关联企业一览表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "投标人项目管理机构主要管理人员汇总表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目经理资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "拟委任的项目经理(备选人)资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工（备选人）资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年财务状况表";
                node.Tag = "A6";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                // Electromechanical-works variant of the similar-projects row; its tag stays A5,
                // as in the other blocks.
                node.Text = "近年完成的类似项目情况汇总表（机电工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "正在施工和新承接的项目情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "近年履约信誉情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年申请人获奖情况汇总表";
                node.Tag = "A7";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
               
                #endregion

                tn1.ExpandAll();
                if (treeView.Nodes[0].Nodes.Count == 0)
                {
                    MsgBox.ShowError("招标文件中未定义该结点的材料，请联系招标代理，或等待答疑文件!");
                    return;
                }
                treeView.SelectedNode = treeView.Nodes[0].Nodes[0];
                return;
                #endregion

            }
            // Greening variant, built the same way; note that this code is listed in a different
            // order in the checks of the other methods.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH")
            {
                #region 材料编码处理
                if (this.DesignMode)
                {
                    return;
                }
                treeView.Nodes.Clear();
                TreeNode tn1 = treeView.Nodes.Add(OpenNodeName);
                tn1.ImageIndex = 0;
                TreeNode node;
                #region 树形结构
                node = new TreeNode();
                node.Text = "投标人基本情况信息";
                node.Tag = "A0";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "关联企业一览表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "投标人项目管理机构主要管理人员汇总表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目经理资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "拟委任的项目经理(备选人)资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工（备选人）资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年财务状况表";
                node.Tag = "A6";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                // Greening-works row; everything else in this block matches the other 12-child
                // blocks.
                node.Text = "近年完成的类似项目情况汇总表（绿化工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "正在施工和新承接的项目情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);

                node = new TreeNode();
                node.Text = "近年履约信誉情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年申请人获奖情况汇总表";
                node.Tag = "A7";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);

                #endregion

                tn1.ExpandAll();
                if (treeView.Nodes[0].Nodes.Count == 0)
                {
                    MsgBox.ShowError("招标文件中未定义该结点的材料，请联系招标代理，或等待答疑文件!");
                    return;
                }
                treeView.SelectedNode = treeView.Nodes[0].Nodes[0];
                return;
                #endregion
            }
            // Traffic-engineering variant, the last of the five codes handled here.
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ")
            {
                #region 材料编码处理
                if (this.DesignMode)
                {
                    return;
                }
                treeView.Nodes.Clear();
                TreeNode tn1 = treeView.Nodes.Add(OpenNodeName);
                tn1.ImageIndex = 0;
                TreeNode node;
                #region 树形结构
                node = new TreeNode();
                node.Text = "投标人基本情况信息";
                node.Tag = "A0";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "关联企业一览表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "投标人项目管理机构主要管理人员汇总表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目经理资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "拟委任的项目经理(备选人)资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "拟委任的项目总工（备选人）资历表";
                node.Tag = "A1";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年财务状况表";
                node.Tag = "A6";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                // Traffic-engineering row, the only row that differs from the other 12-child
                // blocks.
                node.Text = "近年完成的类似项目情况汇总表（交通工程）";
                node.Tag = "A5";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "正在施工和新承接的项目情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
             
                node = new TreeNode();
                node.Text = "近年履约信誉情况表";
                node.Tag = "";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
                node = new TreeNode();
                node.Text = "近年申请人获奖情况汇总表";
                node.Tag = "A7";
                node.ImageIndex = 1;
                node.SelectedImageIndex = 1;
                tn1.Nodes.Add(node);
               
                #endregion

                tn1.ExpandAll();
                if (treeView.Nodes[0].Nodes.Count == 0)
                {
                    MsgBox.ShowError("招标文件中未定义该结点的材料，请联系招标代理，或等待答疑文件!");
                    return;
                }
                treeView.SelectedNode = treeView.Nodes[0].Nodes[0];
                return;
                #endregion
            }
            // Reached only when the template code matches none of the five values above.
            base.ShowLoad();
        }
        /// <summary>
        /// Returns the full path of a ready HTML file for one page, tmpFile\RealName.html. The
        /// page's stored binary is used when it exists and is not an old OLE Word file; otherwise a
        /// packaged template is copied. For other template codes the base class decides.
        /// </summary>
        protected override string GetHTMLPath(string tmpFile, string RealName, string NodeType, string NodeCatalogy)
        {
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ"
               || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH")
            {
                // For tmpFile "C:\p\tmp" and RealName "X", file is "C:\p\tmp\X.html". RealName is
                // the tree node text, so it must be a valid file name.
                string file = tmpFile + "\\" + RealName + ".html";
                // Any stale copy is removed first, so the result comes from the stored binary or
                // from the packaged template, never from an older run.
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
                // Looks the page up in the project file by name and node type, with fixed 0 and
                // "0" arguments. A null or empty result goes to the packaged template.
                byte[] bt = this.TBContext.ProjectFileInfo.GetFileBinary(RealName, NodeType, 0, "0");
                if (bt != null && bt.Length > 0)
                {
                    //老word文件不提取,ole对象为d0cf开头
                    if (!(bt[0] == 208 && bt[1] == 207))
                    {
                        // The file was already deleted above, so this check only matters if
                        // something recreated it in between.
                        if (File.Exists(file))
                            File.Delete(file);
                        // Non-OLE stored content is written byte for byte and returned at once, so
                        // a saved page overrides the packaged template.
                        File.WriteAllBytes(file, bt);
                        return file;
                    }
                }
                // Reached when there was no stored content or when it began with the OLE
                // signature.
                if (!File.Exists(file))
                {
                    string FileType = this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
                    // The packaged template lives under the application folder:
                    // <StartupPath>\<Area>\TbWordFile\<template code>\<RealName>.html. File.Copy
                    // throws if that source does not exist.
                    string htmlFile1 = Application.StartupPath + "\\" + this.TBContext.Area + "\\TbWordFile\\" + FileType + @"\" + RealName + ".html";
                    File.Copy(htmlFile1, file);
                    return file;
                }
                // Shows an error and returns an empty path when no file exists at this point.
                if (!File.Exists(file))
                {
                    MsgBox.ShowError("该模板类型不存在，请与公司客服联系!");
                    return "";
                }
            }
            // Also reached for the five codes when file exists at the check above.
            return base.GetHTMLPath(tmpFile, RealName, NodeType, NodeCatalogy);
        }
        /// <summary>
        /// For the five codes, turns every child page of the tree into its own PDF, merges them
        /// into tmp\&lt;OpenNodeName&gt;.pdf and saves that into the project. Progress runs from 0
        /// to 80 across the pages, then 85, 90 and 100.
        /// </summary>
        public override void ConvertToPDF()
        {
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH")
            {
                // All working files go in the template's tmp folder, created on demand.
                // GetHTMLPath writes into the same folder.
                string tmpFile = this.TBContext.GetTemplatePath() + "\\tmp";
                if (!Directory.Exists(tmpFile))
                {
                    Directory.CreateDirectory(tmpFile);
                }
                string fileXML = "<files>";
                int nProccess = 0;
                // Progress steps use integer division: 15 children give 80/15 = 5, so reports of
                // 5, 10 … 75; 12 children give 6, so 6 … 72. With no children the loop does not
                // run and only the merge stages report.
                int allStep = 80;
                TreeNode root = treeView.Nodes[0];
                if (root.Nodes.Count > 0)
                    allStep = 80 / root.Nodes.Count;
                int index = 0;
                // Pages are taken in tree order, which sets both the id order in fileXML and the
                // page order of the merged PDF.
                foreach (TreeNode node in treeView.Nodes[0].Nodes)
                {
                    //清除附件文件
                    string file = tmpFile + "\\" + node.Text + ".html";
                    if (File.Exists(file))
                    {
                        File.Delete(file);
                    }
                    // The Tag is passed as both node type and catalog, so a node must have a
                    // non-null Tag here or ToString throws.
                    file = this.GetHTMLPath(tmpFile, node.Text, node.Tag.ToString(), node.Tag.ToString());
                    this.TBContext.FireDoProcess("合并" + node.Text, (nProccess + 1) * allStep);
                    nProccess = nProccess + 1;

                    // Called before each navigation, matching the click handler, which does the
                    // same before loading a page.
                    this.TBContext.CopyTempCtyle();
                    // The flag is reset and the control values cleared before navigating. The loop
                    // below only ends once isLoadComplete becomes true again, which nothing in
                    // this method sets.
                    this.isLoadComplete = false;
                    this.FillCtrlValues = new System.Collections.Hashtable();
                    this.webBrowser.Url = new Uri(file);
                    // Pumping messages while sleeping 100 ms lets the browser finish loading on
                    // the UI thread. Without DoEvents the page would never load and the loop would
                    // spin forever.
                    while (!this.isLoadComplete)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(100);
                    }
                    // Each page is rebuilt as a standalone document with a UTF-8 meta tag and the
                    // print stylesheet form_print.css, wrapped around the loaded page's body.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3c.org/TR/1999/REC-html401-19991224/loose.dtd\">\r\n");
                    sb.Append("<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n");
                    sb.Append("<head id=\"ctl00_Head1\">\r\n");
                    sb.Append("    <meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\">\r\n");
                    sb.Append("    <link type=\"text/css\" href=\"form_print.css\" rel=\"stylesheet\" />\r\n");
                    sb.Append("    <script type=\"text/javascript\" src=\"dtPicker/WdatePicker.js\"></script>\r\n");
                    sb.Append("    <script type=\"text/javascript\" src=\"form.js\"></script>\r\n");
                    sb.Append("</head>\r\n");
                    sb.Append("<body>\r\n");

                    // Setting utf-8 before reading InnerHtml keeps the text consistent with the
                    // UTF-8 bytes written below.
                    this.webBrowser.Document.Encoding = "utf-8";
                    string bodys = this.webBrowser.Document.Body.InnerHtml;
                    // Removes the date-picker DIV from the body. It takes the last "<DIV" before
                    // the match and the first "</DIV>" after it; the +6 keeps the six characters
                    // of "</DIV>". A match at index 0 is left alone, and Replace drops every copy
                    // of that exact text.
                    int iDatePickerIndex = bodys.IndexOf("DatePicker.htm");
                    if (iDatePickerIndex > 0)
                    {
                        int iWdPickerStart = bodys.LastIndexOf("<DIV", iDatePickerIndex);
                        int iWdPickerEnd = bodys.IndexOf("</DIV>", iDatePickerIndex);
                        string sTemp = bodys.Substring(iWdPickerStart, (iWdPickerEnd - iWdPickerStart) + 6);
                        bodys = bodys.Replace(sTemp, "");
                    }
                    sb.Append(bodys);
                    // A body attribute Landscape="true" switches this page's PDF to landscape; any
                    // other value, or none, gives portrait.
                    bool bLandscape = false;
                    if (webBrowser.Document.Body.GetAttribute("Landscape") == "true")
                    {
                        bLandscape = true;
                    }
                    // A page-break paragraph follows every page except the last, since nProccess
                    // was already incremented for this node.
                    if (nProccess != root.Nodes.Count)
                        sb.Append("<p class='newPage'/>");
                    // A GUID file name with FileMode.CreateNew means each page gets a fresh file
                    // and never overwrites another.
                    string newFile = tmpFile + "\\" + System.Guid.NewGuid().ToString() + ".html";
                    FileStream fs = new FileStream(newFile, System.IO.FileMode.CreateNew, FileAccess.Write);
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                    fs.Write(data, 0, data.Length);
                    fs.Close();
                    //转成PDF文档
                    string th = tmpFile + "\\" + node.Text + ".pdf";
                    HtmlPrintSetting hps = new HtmlPrintSetting();
                    hps.Landscape = bLandscape;
                    // Each page becomes tmp\<node text>.pdf; the intermediate HTML is deleted
                    // right after conversion.
                    new ConvertToPDF().ConvertHtml2PDF(newFile, th, hps);
                    //删除临时文件
                    System.IO.File.Delete(newFile);

                    fileXML += "<file id='" + index + "' bname='" + node.Text + "'>" + th + "</file>";
                    index++;

                }
                fileXML += "</files>";
                {
                    //合并PDF文档
                    string pdfPath = this.TBContext.GetTemplatePath() + "\\tmp" + "\\" + this.OpenNodeName + ".pdf";
                    // Any earlier merged file is deleted before merging, so the result holds only
                    // this run's pages.
                    if (File.Exists(pdfPath))
                    {
                        File.Delete(pdfPath);
                    }
                    this.TBContext.FireDoProcess("转PDF", 85);
                    // Merges the listed PDFs into pdfPath, with fixed flag arguments.
                    ComFunction.MergePDF(pdfPath, fileXML, true, false, "");

                    this.TBContext.FireDoProcess("保存", 90);
                    // Stores the merged PDF in the project under the opened node name and this
                    // view's FileCatalog.
                    this.TBContext.ProjectFileInfo.SavePDF(this.OpenNodeName, this.FileCatalog, pdfPath);
                    this.TBContext.FireDoProcess("", 100);
                }
                return;
            }
            base.ConvertToPDF();

        }
        /// <summary>
        /// Opens the material picker for the selected tree row and, after OK, saves the node and
        /// reloads the page so the picked material shows. Rows without a Tag are ignored.
        /// </summary>
        protected override void Selpanel_MouseClick(object sender, EventArgs e)
        {
            if (treeView.SelectedNode == null || treeView.SelectedNode.Tag == null)
                return;
            string CLBM = treeView.SelectedNode.Tag.ToString();

            // The picker reads the enterprise credit list, so an empty QyXinYongList table stops
            // here with a warning to update it first.
            int count = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList");
            if (count == 0)
            {
                MsgBox.ShowWarning("没有相应信息，请先更新诚信库信息！");
                return;

            }
            // Matched by display text, not by Tag, because the summary row shares tag A1 with the
            // four appointment rows. Per the message, it is filled from those four tables.
            if (treeView.SelectedNode.Text == "投标人项目管理机构主要管理人员汇总表")
            {
                MsgBox.ShowWarning("该表不需要挑选与填写，选择拟委任的项目经理资历表、拟委任的项目经理(备选人)资历表、拟委任的项目总工资历表、拟委任的项目总工（备选人）资历表后自动填写。");
                return;
            }
            // This reduces to "CLBM is empty or does not start with A". For example, the empty-tag
            // rows such as the related-enterprises table are refused unless TableName is set;
            // A-coded rows always go on to the picker.
            if (string.IsNullOrEmpty(CLBM) || (!string.IsNullOrEmpty(CLBM) && !CLBM.StartsWith("A")))
            {
                if (string.IsNullOrEmpty(TableName))
                {
                    MsgBox.ShowWarning("表单不需要挑选，直接填写");
                    return;
                }
            }
            BaseForm selector = null;
            // The check is case-insensitive. A ShowZhiLiaoIP containing "mirror" picks
            // ZhiLiaoSelector2 from the HyZhiLiao namespace, which gets no TagName; otherwise
            // ZhiLiaoSelector also gets the row text as TagName.
            if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
            {
                selector = new TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2();
                selector.TBContext = TBContext;
                ((TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2)selector).CLBM = CLBM;
                ((TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2)selector).TableName = TableName;
                ((TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2)selector).tbwhere = tblwhere;
            }
            else
            {
                selector = new ZhiLiaoSelector();
                selector.TBContext = TBContext;
                ((ZhiLiaoSelector)selector).CLBM = CLBM;
                ((ZhiLiaoSelector)selector).TagName = treeView.SelectedNode.Text;
                ((ZhiLiaoSelector)selector).TableName = TableName;
                ((ZhiLiaoSelector)selector).tbwhere = tblwhere;
            }

            // Cancelling the dialog leaves the current page and project file unchanged.
            if (selector.ShowDialog() == DialogResult.OK)
            {
                // The current node is saved before the page is rebuilt, using this view's own
                // FileCatalog. The local FileCatalog declared next shadows that field from here
                // on.
                TBContext.ProjectFileInfo.SaveFile(OpenNodeName, this.FileCatalog, "");
                // Catalog lookup order: NetZiLiao.CLMC for this code, then TBFileForm.fileCatalog
                // where Filename equals the code, then the code itself. Single quotes are doubled
                // so the code can sit inside the SQL string literal.
                string FileCatalog = TBContext.ProjectFileInfo.ExecuteToString("select CLMC from NetZiLiao where CLBM = '" + CLBM.Replace("'", "''") + "'");
                if (FileCatalog == "")
                    FileCatalog = TBContext.ProjectFileInfo.ExecuteToString("select fileCatalog from TBFileForm where Filename = '" + CLBM.Replace("'", "''") + "'");
                if (string.IsNullOrEmpty(FileCatalog))
                    FileCatalog = CLBM;
                string tmpFile = TBContext.GetTemplatePath() + "\\tmp";
                if (!Directory.Exists(tmpFile))
                {
                    Directory.CreateDirectory(tmpFile);
                }
                // For the five codes, GetHTMLPath builds the page from the node text and CLBM; the
                // looked-up catalog only reaches the base implementation.
                string file = GetHTMLPath(tmpFile, treeView.SelectedNode.Text.ToString(), CLBM, FileCatalog);



                TBContext.CopyTempCtyle();

                // Unlike ConvertToPDF, this does not wait for the load to finish; the browser
                // loads the page on its own.
                webBrowser.Url = new Uri(file);
            }
        }

       /// <summary>
       /// Runs the base refresh first, then for the five codes adds two steps on the browser's
       /// current document. For any other template code the base refresh is the only step.
       /// </summary>
       protected override void RefreshHtmlData(HtmlDocument htmldoc)
        {
            base.RefreshHtmlData(htmldoc);
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ"
              || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ"
             )
            {
                // Calls the page's own autoRowSpan script, so every template page loaded under
                // these codes must define it.
                webBrowser.Document.InvokeScript("autoRowSpan");
                // Reads the project's credit-rating entry and writes it into the HuoJiangLeiBie1
                // field(s) through SetHtmlValueMult, with false as its last argument.
                string XINYENG = this.TBContext.ProjectFileInfo.GetProjectInforEx("信用等级");

                ComFunction.SetHtmlValueMult(webBrowser.Document, "HuoJiangLeiBie1", XINYENG,false);


            }

        }
    }
}
