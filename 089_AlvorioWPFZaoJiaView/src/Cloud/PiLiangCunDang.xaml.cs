/*
 * Keeps a flat BindingList of PLCunDang rows, shown in a FlexGrid, and links rows into a tree
 * through their ID and PID values. AddPlcdList turns a loaded project into a top-level row and
 * also writes login and description data into static PLGCunDang fields. TraversalChildrenGc adds
 * rows for the sub-projects stored under a row's cloud folder. The check-state methods push a tick
 * down to descendants, or roll sibling states up to parents, using null for a mixed parent.
 * ShowTreeChildren turns a flat PID-linked list into tree-view nodes.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.CloudFunctions;
using Alvorio.WPF.ZaoJia.Core.EventArg;
using Alvorio.WPF.ZaoJia.Core.Professional;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    /// <summary>
    /// PiLiangCunDang.xaml 的交互逻辑
    /// </summary>
    public partial class PiLiangCunDang : Window
    {
        public List<AreaList> ListArea = null;
        public List<string> lstYears = null;
        public List<string> lstMons = null;
        public RcjCunDangTemp SelColumn = null;
        public bool isjssh = false;
        public PiLiangCunDang()
        {
            InitializeComponent();
            // The list is created before it becomes ItemsSource, so the grid shows this same list.
            // Because it is a BindingList, rows added later through plcdList.Add appear in the
            // grid.
            plcdList = new BindingList<PLCunDang>();
            // MultiRange lets the user select several separate blocks of rows at once.
            fgPlcd.SelectionMode = C1.WPF.FlexGrid.SelectionMode.MultiRange;
            fgPlcd.ItemsSource = plcdList;
        }

        /// <summary>
        /// Always returns null and leaves iscancel as the caller passed it.
        /// </summary>
        public XmProject_Data ConvertOldGc(string path, ref bool iscancel)
        {
            return null;
        }

        //添加PLCD_LIST节点
        public virtual void AddPlcdList(XmProject_Data gcFile)
        {
            // These PLGCunDang members are static, so the values set here stay after the call and
            // are shared by every use of PLGCunDang.
            PLGCunDang.isPL = "云方法G_工程";
            gcFile.TelePhone = PLGCunDang.GCSJ_dlhm;
            gcFile.password = PLGCunDang.GCSJ_mm;
            if (!string.IsNullOrEmpty(gcFile.user_name))
            {
                // Removes the owner label so only the name is left, e.g. "文件所有者：abc" becomes
                // "abc".
                if (gcFile.user_name.Contains("文件所有者："))
                {
                    gcFile.user_name = gcFile.user_name.Replace("文件所有者：", "");
                }
            }

            // Each call adds "#" plus the path and makes sure the text ends in "#". Starting from
            // "" with path "a" gives "#a#"; a second call with "b" gives "#a##b#". This runs
            // before the name check, so a skipped project still changes the description.
            PLGCunDang.GCSJ_Description = PLGCunDang.GCSJ_Description + "#" + gcFile.relative_path;
            if (!PLGCunDang.GCSJ_Description.EndsWith("#"))
            {
                PLGCunDang.GCSJ_Description = PLGCunDang.GCSJ_Description + "#";
            }
            string text = string.Empty;
            if (!string.IsNullOrWhiteSpace(gcFile.zaojiaProject.Name))
            {
                text = gcFile.zaojiaProject.Name;
            }
            // A blank project name ends the method without adding a row, but the credential, owner
            // and description changes above are already done. zaojiaProject must not be null,
            // because its Name is read here.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            PLCunDang item = new PLCunDang
            {
                GCFile = gcFile,
                ID = ((plcdList.Count == 0) ? 1 : (plcdList.Max(x => x.ID) + 1)),
                Name = text,
                Type = "工程",
                Owner = gcFile.user_name,
                gctype = gcFile.TY == 2 ? ("生态") : ("传统"),
                YunPath = string.Empty
            };

            // SubContractor is set to empty first, so it stays empty if GetTypeSizeNum throws. Any
            // exception is swallowed, and the project ID is reset to 0 only when that call
            // succeeds.
            item.SubContractor = string.Empty;
            try { item.SubContractor = this.GetTypeSizeNum(gcFile.zaojiaProject.ID); gcFile.zaojiaProject.ID = 0; } catch { }
             // Runs before the row is added, so the new row is not yet in plcdList at this point.
             this.RemoveChildItem(item);
            plcdList.Add(item);
            return;
        }

        #region 遍历主子工程迭代

        public void TraversalChildrenGc(List<ZaoJia_Property> listChildren, PLCunDang itemXm)
        {
            // Takes the entries whose folder matches the parent row's cloud path. It then removes
            // them from the caller's list, so they cannot be matched again by a later call.
            List<ZaoJia_Property> list = (from x in listChildren
                                          where x.FolderPath == itemXm.YunPath
                                          select x).ToList();
            listChildren.RemoveAll((ZaoJia_Property x) => x.FolderPath == itemXm.YunPath);
            int id = itemXm.ID;
            foreach (ZaoJia_Property item in list)
            {
                ZaoJia_Project zaojiaProject = item.ZaoJiaProject;
                // Entries without a parent project, or whose parent ID is 0, are top-level and get
                // no child row.
                if (zaojiaProject.Parent == null || zaojiaProject.Parent.ID == 0)
                {
                    continue;
                }
                // Child IDs come from q336.xq116.GetNewID instead of the max-plus-one rule used in
                // AddPlcdList. PID ties each child to the given row. The eco or traditional type
                // is taken from the parent's path, not the child's.
                plcdList.Add(new PLCunDang
                {
                    ID = q336.xq116.GetNewID("gongcheng"),
                    PID = id,
                    GCSJ_BZ = item.Annotation,
                    GCSJ_SJDW = PLGCunDang.parentDW,
                    GCSJ_CJRQ = item.ZaoJiaProject.XY_Date,
                    Name = zaojiaProject.Name,
                    Type = "工程",
                    gctype = itemXm.YunPath.Contains("G_生态工程") ? ("生态") : ("传统"),
                    YunPath = item.FolderPath,
                    LocalPath = item.LocalPath
                }); ;
            }
        }
        #endregion


        #region 控制复选按钮

        public void CheckAll() 
        {
        }

        /// <summary>
        /// 父选，递归选子
        /// </summary>
        /// <param name="selItem">根据父级选择子级</param>
        public void ParentCheckedTraversal(PLCunDang selItem, string ischeck)
        {
            // Walks down the PID links depth first. Every descendant is set to true only when
            // ischeck is the text of CheckState.Checked, and to false otherwise.
            foreach (PLCunDang plcd in plcdList)
            {
                if (!(selItem.ID != plcd.PID))
                {
                    plcd.IsChecked = ischeck.Equals(CheckState.Checked.ToString()) ? true : false;
                    ParentCheckedTraversal(plcd, ischeck);
                }
            }
        }

        /// <summary>
        /// 父级未选中 子未选
        /// </summary>
        public void ParentUnCheckedTraversal(PLCunDang selItem, string ischeck)
        {
            foreach (PLCunDang plcd in plcdList)
            {
                if (!(selItem.ID != plcd.PID))
                {
                    // The reverse test: descendants become false only for the text of
                    // CheckState.Unchecked. Any other text, such as Checked, sets them all to
                    // true.
                    plcd.IsChecked = ischeck.Equals(CheckState.Unchecked.ToString()) ? false : true;
                    ParentUnCheckedTraversal(plcd, ischeck);
                }
            }
        }

        public void ChildrenCheckedTraversal(PLCunDang selItem, string check, bool ischecked)
        {
            //本对象父对象是否存在
            var selPlcds = plcdList.Where(m => m.ID == selItem.PID).ToList();
            if (selPlcds.Count > 0)
            {
                //父对象
                var parentItem = selPlcds.FirstOrDefault();
                if (parentItem != null)
                {
                    //判断父FullName下子对象是否都选中或未选中
                    List<PLCunDang> tempsl = plcdList.Where(m => m.PID == parentItem.ID).ToList();
                    if (tempsl.Count > 0)
                    {
                        if (ischecked)//是否选中 --- 选中
                        {
                            // The loop stops at the first sibling that is not ticked, having counted
                            // down once for each ticked sibling before it. So j reaches 0 only
                            // when every sibling is ticked.
                            int j = tempsl.Count();

                            foreach (PLCunDang plsd in tempsl)
                            {
                                if (plsd.IsChecked != true)
                                {
                                    break;
                                }
                                j--;
                            }
                            if (j == 0)
                            {
                                parentItem.IsChecked = ischecked;
                                // Every sibling is ticked, so the parent is ticked and the same
                                // test repeats one level up.
                                ChildrenCheckedTraversal(parentItem, check, ischecked);
                            }
                            else
                            {
                                parentItem.IsChecked = null; //父级不确定未知
                                // With the parent now null, the recursive call takes the false
                                // branch. There the null parent is not false, so the grandparent
                                // is set to null as well. That branch does not recurse.
                                ChildrenCheckedTraversal(parentItem, CheckState.CheckedParent.ToString(), false);
                            }
                        }
                        else //选定不选中
                        {
                            // The count goes down for each sibling that is false, and the loop
                            // stops at the first one that is ticked or mixed. It reaches 0 only
                            // when every sibling is false.
                            int lenTempSl = tempsl.Count;

                            foreach (PLCunDang plsd in tempsl)
                            {
                                if (plsd.IsChecked != false)
                                {
                                    break;
                                }
                                lenTempSl--;
                            }

                            if (lenTempSl == 0)
                            {
                                parentItem.IsChecked = ischecked;
                                // Every sibling is false, so the parent becomes false and the test
                                // repeats one level up.
                                ChildrenCheckedTraversal(parentItem, parentItem.IsChecked.ToString(), ischecked);
                            }
                            else
                            {
                                parentItem.IsChecked = null; //父级不确定未知
                            }
                        }
                    }
                }
            }
        }
        #endregion


        #region 操作云工程
        #region 下拉筛选框

        private void TreeArea_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        private void TreeArea_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
        }

        private void TreeArea_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void CombYear_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void CombMonth_Loaded(object sender, RoutedEventArgs e)
        {
        }


        #endregion

        #region 表格编辑

        private void fgPlcd_BeginningEdit(object sender, CellEditEventArgs e)
        {
        }
 
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
        }

        private void fgPlcd_CellEditEnded(object sender, CellEditEventArgs e)
        {
        }

        private void fgPlcd_SelectionChanged(object sender, CellRangeEventArgs e)
        {
        }

        #endregion
        #region 右键菜单
        private void fgPlcd_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
        }
        private void MenuShowTree_Click(object sender, RoutedEventArgs e)
        {
        }
        public void ShowTreeChildren(List<ZaoJia_Property> children, ref int num, int number, string str, PLCunDang plcd)
        {
            // Depth first: each child whose PID equals number is added as a node, and then its own
            // children are visited. With A (ID 1, PID 0) and B (ID 2, PID 1), a call with number 0
            // adds A and then B. num is passed on unchanged, and str only gains "---" plus a name
            // on each level.
            for (int i = 0; i < children.Count; i++)
            {
                if (number == children[i].PID)
                {
                    plcd.folderTree.treeView1.AddXmNode(children[i].Name);
                    ShowTreeChildren(children, ref num, children[i].ID, str + "---" + children[i].Name, plcd);
                }
            }
        }
        private void MenuDelete_Click(object sender, RoutedEventArgs e)
        {
        }

        private void fgPlcd_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
        }
        #endregion
        #endregion

        #region 页面右下角功能按钮
        private void btnChoseGC_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
