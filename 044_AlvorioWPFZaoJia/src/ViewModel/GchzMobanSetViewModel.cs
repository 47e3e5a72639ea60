/*
 * Lets the user browse template folders, pick a project template XML, and save the chosen parts as
 * the project's work context. LoadData builds the breadcrumb folder tree. OnSelectedPathChanged
 * then lists the folder's template files and picks the first one as SelFile.
 * fgXmtree_SelectionChanged or BtnSelectMB reads a template's "tree" element into a node hierarchy
 * under one synthetic root kept in SelMyGcAll; BtnSelectMB also fills the flat LstGchz list. BtnOK
 * reduces that hierarchy to its leaves, writes the results and a logo image through fileO, and can
 * push LstGchz rows to the DL_DW table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Navigation;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Views;
using Alvorio.WPF.ZaoJia.Model;
using System.IO;
using Microsoft.Win32;
using System.Xml.Linq;
using System.Windows;
using FileInfo = System.IO.FileInfo;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public partial class GchzMobanSetViewModel : ModelBase
    {
        /// <summary>
        /// Marker string; BtnOK compares it to "LeftDockOutButton_Click" to decide whether to sync
        /// the database, then resets it to null.
        /// </summary>
        private string _tagGuid;
        public string tagGuid
        {
            get { return _tagGuid; }
            set { _tagGuid = value; }
        }

        BreadcrumbItem _rootItem;
        /// <summary>
        /// 目录树顶级对象
        /// </summary>
        public BreadcrumbItem rootItem
        {
            get { return _rootItem; }
            set { _rootItem = value; NoticePropertyChanged("rootItem"); }
        }

        /// <summary>
        /// Flat list of units linked by uuid and pid. BtnSelectMB builds it; BtnOK filters it and
        /// saves it.
        /// </summary>
        ObservableCollection<ZaoJia_GC_Dwhz> _lstGchz;
        public ObservableCollection<ZaoJia_GC_Dwhz> LstGchz
        {
            get { return _lstGchz; }
            set
            {
                _lstGchz = value;
                NoticePropertyChanged("LstGchz");
            }
        }

        /// <summary>
        /// Semicolon-separated extensions without the dot, such as "xml;txt". When it is null,
        /// handleFiles does not filter by extension.
        /// </summary>
        string _pathFilter;
        /// <summary>
        /// 过滤文件列表的文件类型
        /// </summary>
        public string PathFilter
        {
            get { return _pathFilter; }
            set { _pathFilter = value; }
        }

        ObservableCollection<McTree> _lstFile;
        public ObservableCollection<McTree> LstFile
        {
            get { return _lstFile; }
            set
            {
                _lstFile = value;
                NoticePropertyChanged("LstFile");
            }
        }

        McTree _selFile;
        public McTree SelFile
        {
            get { return _selFile; }
            set
            {
                _selFile = value;
                NoticePropertyChanged("SelFile");
            }
        }
        /// <summary>
        /// Holds the leaf items that are saved. The selection and import methods rebuild it, and
        /// BtnOK replaces it with the leaves it collects.
        /// </summary>
        ObservableCollection<HzMobanGcItem> _listMyGc;
        public ObservableCollection<HzMobanGcItem> ListMyGc
        {
            get { return _listMyGc; }
            set
            {
                _listMyGc = value;
                NoticePropertyChanged("ListMyGc");
            }
        }
        HzMobanGcItem _selMyGc;
        public HzMobanGcItem SelMyGc
        {
            get { return _selMyGc; }
            set
            {
                _selMyGc = value;
                NoticePropertyChanged("SelMyGc");
            }
        }
        /// <summary>
        /// Holds only the synthetic root from NewRootItem; the parsed template nodes hang below it
        /// in its children lists.
        /// </summary>
        ObservableCollection<HzMobanGcItem> _selMyGcAll;
        public ObservableCollection<HzMobanGcItem> SelMyGcAll
        {
            get { return _selMyGcAll; }
            set
            {
                _selMyGcAll = value;
                NoticePropertyChanged("SelMyGcAll");
            }
        }
        FileOperate _fileO;
        public FileOperate fileO
        {
            get { return _fileO; }
            set { _fileO = value; }
        }
        /// <summary>
        /// 加载数据
        /// </summary>
        public void LoadData()
        {
            // rootItem must exist before SetRootPath runs, because SetRootPath writes
            // rootItem.Tag.
            SelMyGcAll = new ObservableCollection<HzMobanGcItem>();
            string savePath = @"C:/ProgramData/筑慧造价/";
            DirectoryInfo homeDir = new DirectoryInfo(savePath);
            rootItem = new BreadcrumbItem { OpeningArrowDirection = BreadcrumbOpeningArrowDirection.PointingDown };
            // DirectoryInfo.ToString() returns the path string it was built from, so the fixed
            // folder is passed on unchanged.
            SetRootPath(homeDir.ToString());
        }
        /// <summary>
        /// 集合数据转换
        /// </summary>
        public void ClearMoban() 
        {
        }
        /// <summary>
        /// 选择模板文件，变更工程语境树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnSelectedPathChanged(object sender, StringPropertyChangedRoutedEventArgs e)
        {
            // The list is cleared first so that a path change to an empty value leaves no stale
            // files in the list.
            LstFile = new ObservableCollection<McTree>();
            if (e.Property == BreadcrumbItem.PathProperty && e.NewValue.ToString() != "")   // 选择模板文件夹后更新可操作文件列表
                bindDirTree(new DirectoryInfo(e.NewValue.ToString()), new McTree());
        }

        public void OnTreeSelectedItemChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 工程语境树选择变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void fgXmtree_SelectionChanged(object sender, EventArgs e)
        {
            // Each call rebuilds the whole tree from SelFile's XML and replaces SelMyGcAll and
            // ListMyGc, so no state from an earlier selection is carried over.
            if (SelFile == null)
                return;
            SelMyGcAll = new ObservableCollection<HzMobanGcItem>();
            SelMyGcAll.Add(NewRootItem());
            ListMyGc = new ObservableCollection<HzMobanGcItem>();
            var path = SelFile.McFile.FullName;
            XDocument xml;
            using (var reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                xml = XDocument.Load(reader);
            // Only two levels are read here. A top-level element is kept only if its parentid
            // matches a treeid in SelMyGcAll, and that collection holds just the root "0".
            foreach (var xe in xml.Root.Element("tree").Elements())
            {
                var node = new HzMobanGcItem();
                // Each XML attribute is copied to the node property of exactly the same name,
                // using a case-sensitive lookup. Unknown attributes are ignored, and a value that
                // Convert.ChangeType cannot convert throws.
                foreach (XAttribute att in xe.Attributes())
                {
                    var type = node.GetType();
                    var prop = type.GetProperty(att.Name.ToString());
                    if (prop != null)
                    {
                        prop.SetValue(node, Convert.ChangeType(att.Value, prop.PropertyType), null);
                    }
                }
                if (SelMyGcAll.FirstOrDefault(o => o.treeid == node.parentid) == null)
                {
                    continue;
                }
                var tempRoot = SelMyGcAll.First(o => o.treeid == node.parentid);
                tempRoot.children.Add(node);
                foreach (var xe1 in xe.Elements())
                {
                    var node1 = new HzMobanGcItem();
                    foreach (XAttribute att in xe1.Attributes())
                    {
                        var type = node1.GetType();
                        var prop = type.GetProperty(att.Name.ToString());
                        if (prop != null)
                        {
                            prop.SetValue(node1, Convert.ChangeType(att.Value, prop.PropertyType), null);
                        }
                    }

                    // First throws if none of the root's current children has node1's parentid.
                    // This means a child element must point at a top-level node that was already
                    // added.
                    tempRoot.children.First(o => o.treeid == node1.parentid).children.Add(node1);
                    // Every second-level node is marked as a leaf, which is what collectLeaves in
                    // BtnOK later stops at.
                    tempRoot.children.First(o => o.treeid == node1.parentid).children.Last().isLeaf = true;
                    ListMyGc.Add(node1);
                }
            };
        }

        public void OnDoubleClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A new synthetic root "施工" with treeid "0", under which template nodes whose parentid is
        /// "0" hang.
        /// </summary>
        private static HzMobanGcItem NewRootItem()
        {
            // Each call returns a new instance with an empty children list, so rebuilding the tree
            // never reuses the nodes of an older one.
            return new HzMobanGcItem { mobanStep = 1,uuid="1", treeid="0", code="001", name="施工", IsRoot=true, children= new List<HzMobanGcItem>(), isopen="√",bzf=0,dj=0,jsl=0,sortnum=0 };
        }

        /// <summary>
        /// Walks the tree depth-first and appends each isLeaf node to b in document order. It does
        /// not descend below a leaf.
        /// </summary>
        private void collectLeaves(HzMobanGcItem a, List<HzMobanGcItem> b)
        {
            if (a.isLeaf)
            {
                b.Add(a);
                return;
            }
            foreach (var item in a.children)
            {
                collectLeaves(item, b);
            }
        }
        /// <summary>
        /// 选择模板按钮操作
        /// </summary>
        public void BtnSelectMB() 
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".xml";
            dlg.Filter = "XML Files (*.xml)|*.xml";
            var home = new DirectoryInfo(System.Windows.Forms.Application.StartupPath);
            // Builds the start folder from the drive root of the application folder, for example
            // "D:\" becomes "D:\ProgramData\筑慧造价\模板\".
            string savePath = home.Root.ToString() + "ProgramData" + "\\筑慧造价" + "\\模板\\";
            dlg.InitialDirectory = savePath;
            Nullable<bool> result = dlg.ShowDialog();
            // A cancelled or closed dialog returns false or null, and the current tree and lists
            // stay untouched.
            if (result != true)
            {
                return;
            }
            var filePath = dlg.FileName;
            LstGchz = new ObservableCollection<ZaoJia_GC_Dwhz>();
            ZaoJia_GC_Dwhz Dwhz;
            HzMobanGcItem gcItem;
            var sortNum = 0;
            ListMyGc = new ObservableCollection<HzMobanGcItem>();
            SelMyGcAll = new ObservableCollection<HzMobanGcItem>();
            gcItem = NewRootItem();
            SelMyGcAll.Add(gcItem);
            // The root unit gets uuid "1", pid "0" and sortNum 1. gengchengType keeps it as the
            // parent for the top-level units added below.
            var gengchengType = Dwhz = new ZaoJia_GC_Dwhz { uuid = gcItem.uuid, Name = gcItem.name, pid = "0", sortNum = ++sortNum };
            LstGchz.Add(Dwhz);
            var subList = new List<HzMobanGcItem>();
            XDocument xml;
            using (var reader = XmlReader.Create(filePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
                xml = XDocument.Load(reader);
            // Reads up to three levels. Only top-level nodes and third-level nodes become units,
            // and only when their isopen is "√". Third-level units take their second-level node's
            // uuid as pid, even though that node has no unit of its own.
            foreach (var xe in xml.Root.Element("tree").Elements())
            {
                var node = new HzMobanGcItem();
                foreach (XAttribute att in xe.Attributes())
                {
                    var type = node.GetType();
                    var prop = type.GetProperty(att.Name.ToString());
                    if (prop != null)
                    {
                        prop.SetValue(node, Convert.ChangeType(att.Value, prop.PropertyType), null);
                    }
                }
                if (SelMyGcAll.FirstOrDefault(o => o.treeid == node.parentid) == null)
                {
                    continue;
                }
                var tempRoot = SelMyGcAll.First(o => o.treeid == node.parentid);

                tempRoot.children.Add(node);
                if (node.isopen == "√")
                {
                    Dwhz = new ZaoJia_GC_Dwhz { uuid = node.uuid, Name = node.name, pid = gengchengType.uuid, sortNum = ++sortNum };
                    LstGchz.Add(Dwhz);
                }
                foreach (var xe1 in xe.Elements())
                {
                    var node1 = new HzMobanGcItem();
                    foreach (XAttribute att in xe1.Attributes())
                    {
                        var type = node1.GetType();
                        var prop = type.GetProperty(att.Name.ToString());
                        if (prop != null)
                        {
                            prop.SetValue(node1, Convert.ChangeType(att.Value, prop.PropertyType), null);
                        }
                    }
                    tempRoot.children.First(o => o.treeid == node1.parentid).children.Add(node1);
                    // After this line, tempRoot1 points at the last child of tempRoot. The lookup
                    // for the next xe1 element still starts from tempRoot.
                    var tempRoot1 = tempRoot.children.Last();
                    foreach (var xe2 in xe1.Elements())
                    {
                        var node2 = new HzMobanGcItem();
                        foreach (XAttribute att in xe2.Attributes())
                        {
                            var type = node2.GetType();
                            var prop = type.GetProperty(att.Name.ToString());
                            if (prop != null)
                            {
                                prop.SetValue(node2, Convert.ChangeType(att.Value, prop.PropertyType), null);
                            }
                        }
                        // First throws if no child of tempRoot1 matches node2.parentid.
                        tempRoot1.children.First(o => o.treeid == node2.parentid).children.Add(node2);

                        if (node2.isopen == "√")
                        {
                            Dwhz = new ZaoJia_GC_Dwhz { uuid = node2.uuid, Name = node2.name, pid = node1.uuid, sortNum = ++sortNum };
                            LstGchz.Add(Dwhz);
                        };
                        // Third-level nodes of kind "2", or with the deleted or IsTemp flag "1",
                        // are held back and added to ListMyGc at the end.
                        if (node2.elementKind == "2" || node2.deleted == "1" || node2.IsTemp == "1")
                        { 
                            subList.Add(node2);                            
                        }
                    }
                };
            }

            subList.RemoveAll(o => ListMyGc.Any(q => q.treeid == o.treeid));
            // A unit is marked isJs when no other unit names its uuid as pid, which means it has
            // no child units.
            foreach (var gcDw in this.LstGchz)
            {
                gcDw.isJs = this.LstGchz.FirstOrDefault(o => o.pid == gcDw.uuid) == null;
            }
            // A parent's sortNum becomes the sum of its isJs children's sortNums divided by twice
            // their count, using integer division. For example, children at 3 and 5 give 8 / (2 *
            // 2) = 2.
            foreach (var gcDw in this.LstGchz)
            {
                var count = LstGchz.Count(o => o.isJs && o.pid == gcDw.uuid);
                if (count == 0)
                    continue;
                var index = LstGchz.Where(o => o.isJs && o.pid == gcDw.uuid).Sum(o => o.sortNum);
                gcDw.sortNum = index / (count * 2);
            }
            foreach (var item in subList)
            {
                this.ListMyGc.Add(item);
            }
        }

        /// <summary>
        /// 保存目录
        /// </summary>
        public virtual void BtnOK()
        {
            Window win = GCCommon.FindHost<Window>(this);
            // The write-permission check reports problems through the static FileOperate.errMsg.
            // The message is shown once, cleared, and the save stops there.
            GCCommon.IsExist_WritePemission();
            if (FileOperate.errMsg.Length > 0)
              {
                UIHelper.ShowMessageBox(FileOperate.errMsg, BoxButton.OK);
                FileOperate.errMsg = "";
                return;
            }
            var leafList = new List<HzMobanGcItem>();
            // Nothing is saved if SelMyGcAll is empty, which happens when no template has been chosen. Only
            // nodes with isLeaf set are collected, and the children of a leaf are never visited.
            if (this.SelMyGcAll == null || this.SelMyGcAll.Count == 0)
                return;
            // The leaves are collected from the single root. ListMyGc is replaced by them, and
            // LstGchz keeps only the units whose uuid equals some leaf's treeid.
            collectLeaves(this.SelMyGcAll[0], leafList);
            this.ListMyGc = new ObservableCollection<HzMobanGcItem>(leafList);
            var gclis = this.ListMyGc.Select(o => o.treeid);
            this.LstGchz = new ObservableCollection<ZaoJia_GC_Dwhz>(this.LstGchz.Where(o => gclis.Any(r => r == o.uuid)));

            try
            {
                // A failed write is handed to ExceptionManage, and the method continues with the
                // header and logo steps.
                fileO.WriteAllData<List<HzMobanGcItem>>(string.Format(@"C:\ProgramData\筑慧造价\工程语境\{0}", GCConstant.ZiDuanTongji), this.ListMyGc.ToList());
                fileO.WriteAllData<List<ZaoJia_GC_Dwhz>>(string.Format(@"C:\ProgramData\筑慧造价\{0}", GCConstant.ZiDuanUnit), this.LstGchz.ToList());
            }
            catch (Exception err)
            {
                ExceptionManage.ManageException(err);
            }

            GCExcelMethod.hasChanged = true;
            seletedMb = true;
            //表头level1处理
            var headerLevel1 = fileO.ReadAllData<List<HzXilie>>(string.Format(@"{0}\{1}", @"C:\ProgramData\筑慧造价\表头\", @"01工程总表汇总表_表头_1.txt"));
            headerLevel1.ElementAt(1).name = this.SelMyGcAll[0].name;
            if (CDataProvider.LstAllGcPartyName!=null)
            {
                var partyName= CDataProvider.LstAllGcPartyName.FirstOrDefault(o => o.treeid == this.SelMyGcAll[0].treeid);
                headerLevel1.ElementAt(2).name = partyName==null?"0":partyName.partyName;
            }
            else
            {
                headerLevel1.ElementAt(2).name = "0"; 
            }
            fileO.WriteAllData<List<HzXilie>>(string.Format(@"{0}\{1}", @"C:\ProgramData\筑慧造价\表头\", @"01工程总表汇总表_表头_1.txt"), headerLevel1);
            string imagePath = this.SelFile.FullName;
            var dir = new DirectoryInfo(imagePath);
            // SelFile is treated as a folder. The first file whose extension contains ".jpg" or
            // ".png" becomes the logo, and the match here is case-sensitive. With no image, any
            // earlier logo file is deleted.
            var file = dir.GetFiles().FirstOrDefault(o => o.Extension.Contains(".jpg") || o.Extension.Contains(".png"));
            if (file != null)
            {
                var imageByte = System.IO.File.ReadAllBytes(file.FullName);
                fileO.WriteAllByet(GCConstant.ZiDuanLogo, imageByte);
            }
            else
            {
                fileO.DeleteFile(GCConstant.ZiDuanLogo);
            }



            if (tagGuid == "LeftDockOutButton_Click")
            {
                var cq = new ConnectionCQ();
                cq.GetProjectCode();
                var sc = new ProductionSC();
                // The row count passed is LstGchz.Count + 1, which allows for the extra row 0. On
                // success row 0 is inserted; otherwise the table is truncated before row 0 is
                // inserted.
                sc.isSuccess = sc.DownFiles(LstGchz.Count + 1, "DL_DW", "Update DL_DW set Name=@Name");
                if (sc.isSuccess)
                {
                    sc.InsterData("INSERT INTO DL_DW ([Id]   ,[Name]) " +
      "VALUES (0, '总承包')");
                }
                else
                {
                    sc.ExcuteCmd("Truncate Table [DL_DW]");
                    sc.InsterData("INSERT INTO DL_DW ([Id],[Name])  VALUES (0, '总承包')");
                }
                int sortNum = 0;
                // Rows are written in list order with sortNum starting at 1. An id of "0" is sent
                // as 1. An id that does not parse is sent as 0, because TryParse leaves value at
                // 0. A pid of "1", which is the root unit, is sent as 0.
                foreach (var item in LstGchz)
                {
                    int value;
                    var isZero = false;
                    if (int.TryParse(item.uuid, out value) && value == 0)
                    {
                        isZero = true;
                    }
                    sortNum++;
                    sc.UpdateDWDataByid(isZero == true ? ++value : value, (item.pid == "1" ? 0 : item.pid.ToInt()), item.Name, sortNum, item.isJs);

                }
                // Clearing the marker makes the database sync happen only once per request.
                this.tagGuid = null;
            }
            win.Close();
        }

        /// <summary>
        /// 设置目录树顶级对象的路径
        /// </summary>
        /// <param name="path">路径</param>
        public void SetRootPath(string path)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(path);
            rootItem.Tag = dirInfo;
            // When SelFile is this very folder, the root only shows the prompt text and no
            // subfolders are added.
            if (this.SelFile != null && this.SelFile.FullName == dirInfo.FullName)
            {
                rootItem.Path = dirInfo.FullName;
                rootItem.ToolTip = dirInfo.FullName;
                rootItem.Icon = Resources.GetBitmapImage("tree/FileCabinet16");
                rootItem.Text = "请选择工程量清单模板";
                rootItem.Content = rootItem.Text;
                rootItem.ContentTemplate = Resources.GetResource<DataTemplate>("MutilTreeTemplate");
                rootItem.OpeningArrowDirection = BreadcrumbOpeningArrowDirection.PointingDown;
                return;
            }
            this.ClearMoban();
            // Each immediate subfolder is added recursively to the breadcrumb tree below rootItem.
            foreach (DirectoryInfo subDirInfo in dirInfo.GetDirectories())
                addCombo(rootItem, subDirInfo);
        }

        #region 目录操作

        /// <summary>
        /// 添加目录
        /// </summary>
        /// <param name="node">树节点</param>
        /// <param name="dirInfo">目录信息</param>
        private void addCombo(BreadcrumbItem node, DirectoryInfo dirInfo)
        {
            DirectoryInfo[] subDirInfos = dirInfo.GetDirectories();

            // A folder without subfolders does not get an item of its own; its path and text are
            // written onto node itself. When several sibling folders have no subfolders, the last
            // one processed overwrites the ones before it.
            if (subDirInfos.Length == 0)
            {
                node.Path = dirInfo.FullName;
                // The display text is the folder name followed by its last write date in short
                // format, in parentheses.
                node.Text = dirInfo.Name + " (" + dirInfo.LastWriteTime.ToShortDateString() + ")";
                node.Icon = Resources.GetBitmapImage("tree/FileCabinet16");
                node.ToolTip = dirInfo.FullName;
                node.SelectedItem = node;
                node.OpeningArrowDirection = BreadcrumbOpeningArrowDirection.PointingDown;
                node.IsExpanded = true;
                node.Tag = dirInfo;
                return;
            }

            BreadcrumbItem newNode = new BreadcrumbItem();
            newNode.Path = dirInfo.FullName;
            newNode.Text = dirInfo.Name + " (" + dirInfo.LastWriteTime.ToShortDateString() + ")";
            newNode.Icon = Resources.GetBitmapImage("tree/FileCabinet16");
            newNode.ToolTip = dirInfo.FullName;
            newNode.SelectedItem = newNode;
            newNode.IsExpanded = true;
            newNode.IsSelected = true;
            newNode.Tag = dirInfo;
            newNode.OpeningArrowDirection = BreadcrumbOpeningArrowDirection.PointingDown;
            node.Items.Add(newNode);

            foreach (DirectoryInfo subDirInfo in subDirInfos)
                addCombo(newNode, subDirInfo);
        }

        /// <summary>
        /// 绑定文件列表
        /// </summary>
        /// <param name="folder"></param>
        private void handleFiles(string folder)
        {
            // 列出文件及目录

            LstFile = new ObservableCollection<McTree>();

            string[] files = Directory.GetFiles(folder, ".");
            foreach (string file in files)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(file);

                // 过滤文件类型
               
                if (this.PathFilter != null && !this.PathFilter.Trim().Split(';').Contains(dirInfo.Extension.Trim('.')))
                    continue;

                McTree mc = new McTree(dirInfo);
                mc.Tag = dirInfo;
                // Only items that McTree classifies as 工程量清单 are kept.
                if (mc.EnumMcTree != EnumMcTree.工程量清单)
                {
                    continue;
                }

                LstFile.Add(mc);
            }

            // The first file becomes SelFile, and the setter raises a change notification for it.
            if (LstFile.Count > 0)
                SelFile = LstFile[0];
        }

        /// <summary>
        /// 绑定目录树
        /// </summary>
        /// <param name="curDir">当前目录</param>
        /// <param name="parentNode">父目录</param>
        private void bindDirTree(DirectoryInfo curDir, McTree parentNode)
        {
            
            DirectoryInfo[] subDirs = curDir.GetDirectories();

            McTree thisNode;
            // A folder with no subfolders is added to parentNode, with or without files. If it
            // contains files, LstFile is rebuilt from it, so the last such folder visited decides
            // the file list.
            if (subDirs.Length == 0)
            {
                McTree mc;
                FileInfo[] files = curDir.GetFiles();
                if (files.Length == 0)
                {
                    mc = new McTree(curDir);
                    mc.Tag = curDir;
                    parentNode.Children.Add(mc);
                    return;
                }
                mc = new McTree(curDir);
                mc.Tag = curDir;
                parentNode.Children.Add(mc);
                
                
                if (this.LstFile == null)
                    return;
                this.handleFiles(curDir.FullName);

                // A folder holding a png or jpg image gets a second, expanded and selected entry
                // under parentNode.
                if (curDir.GetFiles().FirstOrDefault(o => o.Extension.ToLower().Contains(".png") || o.Extension.ToLower().Contains(".jpg")) != null)
                {
                    mc = new McTree(curDir);
                    mc.Tag = curDir;
                    mc.IsExpanded = true;
                    mc.IsSelected = true;
                    parentNode.Children.Add(mc);
                }
                return;
            }

            int sortId = 0;
            // When parentNode has no icon, a folder with subfolders is added straight to the
            // breadcrumb root as an expanded item.
            if (parentNode.Icon == null)
            {
                thisNode = new McTree(curDir);
                thisNode.Tag = curDir;
                thisNode.IsExpanded = true;
                rootItem.Items.Add(thisNode);
            }
            List<McTree> listTemp = new List<McTree>();
            foreach (DirectoryInfo subDir in subDirs)
            {
                sortId++;
                McTree mc = new McTree(subDir);
                mc.sortId = sortId;
                listTemp.Add(mc);
            }
            // sortId is given in the order GetDirectories returns the folders, so sorting keeps
            // that order.
            listTemp.Sort((x, y) => x.sortId.CompareTo(y.sortId));
            foreach (McTree mcItem in listTemp)
            {

                foreach (DirectoryInfo subDir in subDirs)
                {
                    if (mcItem.FullName == subDir.FullName)
                    {
                        // The recursion passes the same parentNode down, so folders without
                        // subfolders at any depth end up as siblings under it.
                        bindDirTree(subDir, parentNode);
                    }
                }
            }
        }
        #endregion

    }
}
