/*
 * Shows the results of a bid-clearing check as a two-level tree and switches the detail view to
 * match the item the user picks. On load, each check title that has items becomes a parent node.
 * Its children come from one of four builders, chosen by the title's Tag: the shared setting list
 * for "wjjyInfo", a JSON file or the technical dictionaries for "CorrectTechCheck", the
 * natural-person list for "znInfo", "sbInfo" and "dbInfo", and the context's result object for
 * every other tag. Each builder adds to the parent's error count and selection flag through ref
 * parameters. bsCheckTitles, lstZnpsInfo, dicTechCheckItems, TempPathAll and TBContext are all
 * read during load, so they must be set before the control loads. Once the tree is built, click
 * handlers are wired for each branch, and the handler for the child matching selCheckItem is
 * called once directly.
 */
using System.Windows.Forms;
using DSkin.Controls;
using DSkin.DirectUI;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using TalreNex.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.Component;
using TorveRex.ProForm.QingBiao;
using Newtonsoft.Json;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using System.Linq;


namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 清标检查结果界面
    /// </summary>
    public partial class CtrQBResult : DSkinUserControl
    {
        private TBContext _tbContext;
        /// <summary>
        /// Check context. Load reads its BasicDB flag, and GetOtherChildNode reads its
        /// CheckBSManage and BSCheckProResult members to count errors.
        /// </summary>
        public TBContext TBContext
        {
            get { return _tbContext; }
            set { _tbContext = value; }
        }
        /// <summary>
        /// 界面句柄
        /// </summary>
        public CheckBSResult parentFrm = null;
        /// <summary>
        /// 表名-模块
        /// </summary>
        protected Dictionary<string, string> TableDic;
        public DskinFormHelper formHelper;
        /// <summary>
        /// 当前选中项
        /// </summary>
        public string selCheckItem;
        /// <summary>
        /// 技术审查,文件检查,结果服务的检查项目数据
        /// </summary>
        public List<BSCheckEntity.BSCheckTitle> bsCheckTitles;
        /// <summary>
        /// 技术审查的检查项目数据
        /// </summary>
        public Dictionary<string, CheckChildEntity> dicTechCheckItems;
        /// <summary>
        /// 自然人审查结果
        /// </summary>
        public List<ZnpsCheckEntity> lstZnpsInfo;
        /// <summary>
        /// Error count per technical item code. GetTechChildNode sums these over each item's child
        /// codes and counts a code with no entry as zero.
        /// </summary>
        public Dictionary<string, int> dicTechResult;

        /// <summary>
        /// 标段错误信息临时文件
        /// </summary>
        public string TempPathAll;
        /// <summary>
        /// 清标检查的总概要
        /// </summary>
        public BSCheckInfo checkInfo;
        /// <summary>
        /// 当前选择的要素比表格
        /// </summary>
        public string TableName;

        protected DataView dvTBFiles;
        /// <summary>
        /// Set by GetOtherChildNode when a title's one and only error comes from a failed
        /// AuthenticityCheck. Load combines it with an overall total of one error to decide whether
        /// btnIgnoreRisk is shown.
        /// </summary>
        protected bool ifOnlyDWError = false;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Of the controls declared below, the load handler works with BSJCTreeView,
        /// TbNameCyComboBox and btnIgnoreRisk.
        /// </summary>
        protected DSkinLinearGradientBrush MainHomeGradientBrush;
        public DSkinPanel pelQBResult;
        protected DSkinPanel pelRight;
        protected DSkinPanel pelExport;
        protected DSkinPanel pelLeft;
        protected DSkinTreeView BSJCTreeView;
        protected DSkinTabControl ResultTabControl;
        protected DSkinTabPage WJJYTabPage;
        protected DSkinTabPage CorrectTabPage;
        protected DSkinPictureBox BSJCRightPBox;
        protected DSkinLabel CorrectLbl;
        protected NormalGridList WJJYGridList;
        protected DSkinFlowLayoutPanel panCheckCorrect;
        protected DSkinTabPage tabSpecialUse;
        protected DSkinLabel lblSpecialUseMsg;
        protected NormalGridList gridCompanyName;
        protected DSkinTabPage tabTechCheck;
        protected NormalGridList gridTechList;
        protected DSkinTabPage tabContent;
        protected DSkinLabel lblResultContent;
        protected DSkinTabPage tabZnpsResult;
        protected DSkinPanel pnlLeft;
        protected DSkinPanel pnlDetail;
        protected DSkinLabel lblCheckBZ;
        protected DSkinLabel lblCheckResultH;
        protected DSkinLabel lblCheckBZH;
        protected DSkinLabel lblSbmxH;
        protected DSkinFlowLayoutPanel fpnlZS;
        protected DSkinFlowLayoutPanel fpnlZSDetail;
        protected DSkinTabPage tabTechCheck2;
        protected BlueButton btnIgnoreRisk;
        protected BlueButton btnExport;
        protected DSkinTabPage tabSignCheck;
        protected NormalGridList gridSignResult;
        protected DSkinPanel panTipBase;
        protected DSkinLabel lblTip;
        protected DSkinPictureBox picSignCheckInfo;
        protected NormalGridList QDTBFileCheckGridList;
        protected DSkinTabPage qdtbfilecheck;
        protected DSkinTabPage tabTBPriceCheck;
        protected DSkinTabPage tabTBNameCheck;
        protected NormalGridList TBPriceCheckList;
        protected DSkinPanel TBNameInfo;
        protected NormalGridList TBNameCheckList;
        protected ContentLabel lblTBNameInfo;
        protected ContentLabel lblTBName;
        protected ContentLabel lblUnitOrgNum;
        protected ContentLabel lblUnitOrgNumInfo;
        protected DSkinPanel TbNameCyPanel;
        protected DSkinLabel TbNameCyLabel;
        protected DSkinComboBox TbNameCyComboBox;
        protected DSkinLabel dSkinLabel1;
        protected DSkinFlowLayoutPanel TBNamepanCheckCorrect;
        protected DSkinLabel TbNameCorrectLbl;
        protected DSkinPictureBox TbNameBSJCRightPBox;
        protected DSkinTabPage tabZnpsResultNew;
        protected DSkinPanel pnlFillZnps;
        protected DSkinLabel Znpslabledetail;
        protected DSkinPanel pnlTopZnps;
        protected DSkinPanel dSkinPanel1;
        protected DSkinLabel lableZnpsYQ;
        protected DSkinLabel ZnpsLableTitle;
        protected NormalGridList ZnpsResultGridList;
        protected DSkinLabel lableZnpsResult;

        public CtrQBResult()
        {
            // TableDic must exist before the control loads, because GetEconChildNodes adds to it
            // and ChangeEconResult reads from it.
            TableDic = new Dictionary<string, string>();
            formHelper = new DskinFormHelper();
            // Starts as an empty string rather than null, so readers of TableName need no null
            // check.
            this.TableName = "";
            InitializeComponent();
        }
        //界面加载时
        protected virtual void CtrQBResult_Load(object sender, EventArgs e)
        {
            // The combo box is filled only when it is empty, so running this handler again adds no
            // duplicate entries. This step also comes before the DesignMode return, so the
            // designer shows the items too.
            if (TbNameCyComboBox.Items.Count == 0)
            {
                TbNameCyComboBox.AddItem("上一年度");
                TbNameCyComboBox.AddItem("上两年度");
                TbNameCyComboBox.SelectedIndex = 0;//默认选择上一年的
            }
            if (this.DesignMode)
            {
                return;
            }
            // Runs before any tree node is built, so whatever it prepares is already in place for
            // the builders.
            SeperateTBFiles();
            int TotalErrorCount = 0;
            foreach (var bsCheckTitle in bsCheckTitles)
            {
                // A title with no items, or the "topBanner" title, gets no node at all.
                if (bsCheckTitle.CheckItemList.Count == 0 || bsCheckTitle.Tag == "topBanner")
                {
                    continue;
                }
                // The same tag object becomes node.Tag. Error counts and selection set through the
                // ref arguments, or through the node's Tag inside GetOtherChildNode, therefore all
                // land on one object.
                TViewNodeParentTagClass tag = new TViewNodeParentTagClass();
                tag.CheckTag = bsCheckTitle.Tag;
                tag.ErrorCount = 0;
                tag.IsSelected = false;
                tag.CanSelect = false;
                DSkinTreeViewNode node = new DSkinTreeViewNode();
                node.Text = bsCheckTitle.Title;
                node.Tag = tag;
                node.Template = typeof(BSJCTViewNodeParentTemplate);
                //子节点
                switch (bsCheckTitle.Tag)
                {
                    case "wjjyInfo":
                        node = GetEconChildNodes(node, bsCheckTitle.Tag, ref tag.ErrorCount, ref tag.IsSelected);
                        break;
                    case "CorrectTechCheck"://技术规范审查
                        node = GetTechChildNode(node, ref tag.ErrorCount, ref tag.IsSelected);
                        break;
                    case "znInfo"://自然人审查内容
                    case "sbInfo"://社保
                    case "dbInfo"://电保
                        node = GetZnPsChildNode(node, bsCheckTitle.Tag, ref tag.ErrorCount, ref tag.IsSelected);
                        break;
                    default:
                        node = GetOtherChildNode(node, bsCheckTitle.Tag, ref tag.ErrorCount, ref tag.IsSelected);
                        break;
                }
                TotalErrorCount += tag.ErrorCount;

                // A title whose builder added no children is left out of the tree, although its
                // errors still count toward TotalErrorCount.
                if(node.Nodes.Count > 0)
                { 
                    BSJCTreeView.Nodes.Add(node);
                }
              
                // A selected title is expanded. If no item has been chosen yet, its first child
                // becomes the item shown.
                if (tag.IsSelected)
                {
                    node.Open();
                    if (selCheckItem == null)
                    {
                        selCheckItem = ((TemplateNodeTagClass)node.Nodes[0].Tag).CheckTag;
                    }
                }
                // A title with no errors is also expanded. Its first child is picked only when
                // nothing has been chosen yet and the title has children.
                if (tag.ErrorCount <= 0)
                {
                    node.Open();
                    if (selCheckItem == null && node.Nodes.Count > 0)
                    {
                        selCheckItem = ((TemplateNodeTagClass)node.Nodes[0].Tag).CheckTag;
                    }
                }
            }
            //添加事件
            foreach (var node in BSJCTreeView.Nodes)
            {
                node.Item.MouseClick += SelectParentNode;
                foreach (var chNode in node.Nodes)
                {
                    switch (((TViewNodeParentTagClass)node.Tag).CheckTag)
                    {
                        case "wjjyInfo":
                            chNode.Item.MouseClick += ChangeEconResult;
                            if (!string.IsNullOrEmpty(selCheckItem))
                            {
                                if (((TemplateNodeTagClass) chNode.Tag).CheckTag.Equals(selCheckItem))
                                {
                                    node.Item.IsSelected = true;
                                    // Passing null event args makes ChangeEconResult read the
                                    // label from the node itself instead of from the mouse event.
                                    ChangeEconResult(chNode, null);
                                }
                            }
                            break;
                        case "CorrectTechCheck":
                            chNode.Item.MouseClick += ChangeTechResult;
                            if (!string.IsNullOrEmpty(selCheckItem))
                            {
                                if (((TemplateNodeTagClass)chNode.Tag).CheckTag.Equals(selCheckItem))
                                {
                                    node.Item.IsSelected = true;
                                    ChangeTechResult(chNode, null);
                                }
                            }
                            break;
                        case "znInfo"://自然人审查内容
                        case "sbInfo"://社保
                        case "dbInfo"://电保
                            chNode.Item.MouseClick += ChangZnpsResult;
                            if (!string.IsNullOrEmpty(selCheckItem))
                            {
                                if (((TemplateNodeTagClass)chNode.Tag).CheckTag.Equals(selCheckItem))
                                {
                                    node.Item.IsSelected = true;
                                    ChangZnpsResult(chNode, null);
                                }
                            }
                            break;
                        default:
                            chNode.Item.MouseClick += ChangeChildResult;
                            if (!string.IsNullOrEmpty(selCheckItem))
                            {
                                if (((TemplateNodeTagClass)chNode.Tag).CheckTag.Equals(selCheckItem))
                                {
                                    node.Item.IsSelected = true;
                                    ChangeChildResult(chNode, null);
                                }
                            }
                            break;
                    }
                }
            }

            // Example: with the BasicDB flag on, and a failed AuthenticityCheck as the only error
            // across all titles, TotalErrorCount is 1 and ifOnlyDWError is true, so the button
            // appears. Any second error hides it.
            btnIgnoreRisk.Visible = TBContext.BasicDB.IsShowHideRisk && TotalErrorCount == 1 && ifOnlyDWError;
        }


        /// <summary>
        /// 获取当前节点的名称
        /// </summary>
        /// <param name="pItemTag">当前节点</param>
        /// <param name="setItemXh">当前要素比序号</param>
        /// <returns></returns>
        protected string GetRelatedName(string pItemTag, string setItemXh)
        {
            // Finds the first title that has an item whose ItemTag equals pItemTag, then returns
            // the name of that title's item whose ItemTag equals setItemXh. An empty string means
            // no match was found at either step.
            BSCheckEntity.BSCheckTitle bsCheckTitle = bsCheckTitles
                .Where(x => x.CheckItemList.Exists(y => y.ItemTag == pItemTag))
                .ToList().Count > 0 ? bsCheckTitles.Where(x => x.CheckItemList.Exists(y => y.ItemTag == pItemTag))
                .ToList()[0] : null;
            if (bsCheckTitle != null)
            {
                foreach (var bsCheckItem in bsCheckTitle.CheckItemList)
                {
                    if (bsCheckItem.ItemTag == setItemXh)
                    {
                        return bsCheckItem.ItemName;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// 获取wjjy模块的子节点
        /// </summary>
        /// <param name="wjjyNode"></param>
        /// <param name="itemTag"></param>
        /// <returns></returns>
        protected virtual DSkinTreeViewNode GetEconChildNodes(DSkinTreeViewNode wjjyNode, string itemTag, ref int TotalErrorCount, ref bool IsSelected)
        {
            // Reads the shared setting list and keeps only the rows whose ClasraTag equals the
            // title tag, such as "wjjyInfo".
            List<QingBiao_Set_DQCheckInfoMx> lstChildren = GlobalQingBiao.gSet.showDQCheckInfo
                .Where(x => x.ClasraTag == itemTag).ToList();
            // IsLast is judged against the filtered list. Rows skipped later, for having no name
            // or for not being visible "db" rows, still count toward this position.
            int endCount = lstChildren.Count - 1;
            bool first = true;
            for (int i = 0; i < lstChildren.Count; i++)
            {
                QingBiao_Set_DQCheckInfoMx qingBiaoSetDqCheckInfoMx = lstChildren[i];
                string title = GetRelatedName(itemTag, qingBiaoSetDqCheckInfoMx.Xh);
                // A row whose Xh has no matching item name under this title gets no node.
                if (title != "")
                {
                    string table =
                        string.IsNullOrEmpty(qingBiaoSetDqCheckInfoMx.Table) ? "" : qingBiaoSetDqCheckInfoMx.Table;
                    string text = title;
                    TemplateNodeTagClass tag = new TemplateNodeTagClass();
                    tag.CheckTag = qingBiaoSetDqCheckInfoMx.Xh;
                    tag.IsLast = false;
                    tag.ErrorCount = 0;
                    if (i == endCount)
                    {
                        tag.IsLast = true;
                    }
                    // Only visible rows with ItemFrom "db" become nodes. Each one maps its plain
                    // title, before any count suffix, to its table name. Dictionary.Add throws on
                    // a repeated title, so titles under one branch must be unique.
                    if (qingBiaoSetDqCheckInfoMx.IsVisibility && qingBiaoSetDqCheckInfoMx.ItemFrom == "db")
                    {
                        TableDic.Add(text, table);
                        // With a preset selection, the branch counts as selected only if one of
                        // its rows matches it. With no preset selection, the branch is always
                        // marked selected, and only the first node added is flagged.
                        if (selCheckItem != null)
                        {
                            if (selCheckItem == qingBiaoSetDqCheckInfoMx.Xh)
                            {
                                IsSelected = true;
                            }
                            tag.IsSelected = selCheckItem == qingBiaoSetDqCheckInfoMx.Xh;
                        }
                        else
                        {
                            IsSelected = true;
                            tag.IsSelected = first;
                            first = false;
                        }
                        // The node's error count is whatever the helper returns for this row's
                        // table, which may be an empty string.
                        tag.ErrorCount = QingBiaoCommonHelper.getCheckItemResultCnt(table);
                        if (tag.ErrorCount > 0)
                        {
                            // For example, a title with 3 errors is shown as "title(3)".
                            // ChangeEconResult strips this suffix off again to find the TableDic
                            // key.
                            text = text + "(" + tag.ErrorCount.ToString() + ")";
                        }
                        wjjyNode.Nodes.Add(new DSkinTreeViewNode()
                        {
                            Text = text,
                            Tag = tag,
                            Template = typeof(BSJCTViewNodeItemTemplate)
                        });
                        TotalErrorCount += tag.ErrorCount;
                    }
                }
            }
            return wjjyNode;
        }

        /// <summary>
        /// 获取技术规范审查的子节点
        /// </summary>
        /// <param name="jsbNode"></param>
        /// <returns></returns>
        protected DSkinTreeViewNode GetTechChildNode(DSkinTreeViewNode jsbNode, ref int TotalErrorCount, ref bool IsSelected)
        {
            int i = 0;
            int count = 0;
            // TempPathAll is treated as a directory; the technical check file sits inside it under
            // a fixed name.
            var tempPathAll = TempPathAll + "\\checkTech.json";//技术规范生成的检查文件
            //标段规范生成的问题点文件
            if (File.Exists(tempPathAll))
            {
                //读取json文件
                string str = File.ReadAllText(tempPathAll, Encoding.UTF8);
                // Expected layout: a top-level object with a "data" object that holds a
                // "zljcChecks" array. Each element of that array becomes one child node.
                Dictionary<string, object> jsonDic = JSONHelper.DeserializeObject<Dictionary<string, object>>(str);//转成字典
                Dictionary<string, object> jsonDic2 = JSONHelper.DeserializeObject<Dictionary<string, object>>(jsonDic["data"].ToString());//转成字典
                List<QBCheckResultItem> result = JSONHelper.DeserializeObject<List<QBCheckResultItem>>(jsonDic2["zljcChecks"].ToString());
                foreach (QBCheckResultItem item in result)
                {
                    TemplateNodeTagClass tag = new TemplateNodeTagClass();
                    tag.CheckTag = item.sitename;
                    tag.IsLast = false;
                    // Here IsLast compares the position with the size of dicTechCheckItems, not
                    // with the number of entries in the file.
                    if (i == dicTechCheckItems.Count - 1)
                    {
                        tag.IsLast = true;
                    }
                    string text = item.sitename;
                    // Only entries in nodes whose ntype is exactly "error" are counted. In this
                    // branch, the label keeps the bare site name with no count suffix.
                    var errorCount = item.nodes.FindAll(x => x.ntype == "error").Count;
                    tag.ErrorCount = errorCount;
                    count += errorCount;
                    jsbNode.Nodes.Add(new DSkinTreeViewNode()
                    {
                        Text = text,
                        Tag = tag,
                        Template = typeof(BSJCTViewNodeItemTemplate)
                    });
                    i++;
                }
                // The title's count is assigned here, not added to. The branch is marked selected
                // only when the file reports errors, and selCheckItem is not consulted in this
                // branch.
                TotalErrorCount = count;
                IsSelected = count > 0 ? true : false;
                return jsbNode;
            }

            // Runs only when the file is absent, before the loop below reads dicTechCheckItems and
            // dicTechResult.
            GetTechCheckResult();

            foreach (var item in dicTechCheckItems)
            {
                TemplateNodeTagClass tag = new TemplateNodeTagClass();
                tag.CheckTag = item.Key;
                CheckChildEntity check = item.Value;

                string text = check.checkName;
                int ErrorCount = 0;
                string childTypes = "";
                // Example: child codes A and B, with dicTechResult {A: 2}, give ErrorCount 2 and
                // ChildTypes "A|B|". An item with no child list uses its own key, with no
                // separator.
                if (check.childList != null)
                {
                    foreach (var child in check.childList)
                    {
                        ErrorCount += dicTechResult.ContainsKey(child.ItemCode) ? dicTechResult[child.ItemCode] : 0;
                        childTypes += child.ItemCode + "|";
                    }
                }
                else
                {
                    ErrorCount += dicTechResult.ContainsKey(item.Key) ? dicTechResult[item.Key] : 0;
                    childTypes += item.Key;
                }
                tag.ChildTypes = childTypes;
                tag.ErrorCount = ErrorCount;
                count += ErrorCount;
                tag.IsLast = false;
                if (i == dicTechCheckItems.Count - 1)
                {
                    tag.IsLast = true;
                }
                // Unlike the wjjy branch, the lack of a preset selection leaves the branch and
                // every child unselected.
                if (selCheckItem != null)
                {
                    if (selCheckItem == item.Key)
                    {
                        IsSelected = true;
                    }
                    tag.IsSelected = selCheckItem == item.Key;
                }
                if (tag.ErrorCount > 0)
                {
                    text = text + "(" + tag.ErrorCount.ToString() + ")";
                }
                jsbNode.Nodes.Add(new DSkinTreeViewNode()
                {
                    Text = text,
                    Tag = tag,
                    Template = typeof(BSJCTViewNodeItemTemplate)
                });
                i++;
            }
            // Assigned rather than added, so this builder's total replaces whatever the ref
            // argument held before.
            TotalErrorCount = count;
            return jsbNode;
        }

        /// <summary>
        /// 获取其他项的子节点
        /// </summary>
        /// <param name="qtNode"></param>
        /// <param name="itemTag"></param>
        /// <returns></returns>
        protected virtual DSkinTreeViewNode GetOtherChildNode(DSkinTreeViewNode qtNode, string itemTag, ref int TotalErrorCount, ref bool IsSelected)
        {
            // Finds the first title that has an item whose ItemTag equals the passed tag. When
            // there is none, no children are added and the node comes back unchanged.
            List<BSCheckEntity.BSCheckTitle> bsCheckTitle1 =
                bsCheckTitles.Where(x => x.CheckItemList.Exists(y => y.ItemTag == itemTag)).ToList();
            BSCheckEntity.BSCheckTitle bsCheckTitle = null;
            if (bsCheckTitle1.Count > 0)
            {
                bsCheckTitle = bsCheckTitle1.ToList()[0];
            }
            // Starts as true and changes only in the AuthenticityCheck case, where it ends up true
            // when that check passes and false when it fails.
            bool first = true;
            if (bsCheckTitle != null)
            {
                int i = 0;

                foreach (var bsCheckItem in bsCheckTitle.CheckItemList)
                {
                    TemplateNodeTagClass tag = new TemplateNodeTagClass();
                    tag.CheckTag = bsCheckItem.ItemTag;
                    tag.IsLast = false;
                    tag.ErrorCount = 0;
                    string text = bsCheckItem.ItemName;
                    switch (bsCheckItem.ItemTag)
                    {
                        case "AuthenticityCheck"://PDF连接交易平台合法性检验
                            // Every pass/fail check adds at most one error: 0 when the check
                            // passes, 1 when it does not.
                            tag.ErrorCount = TBContext.CheckBSManage.IsCompanyCheckPass() ? 0 : 1;
                            first = tag.ErrorCount == 0;
                            break;
                        case "pdf2Link"://电子标书PDF替换合法性检验
                            tag.ErrorCount = TBContext.BSCheckProResult.PDFLink.result ? 0 : 1;
                            break;
                        case "TBFileForm":
                            tag.ErrorCount = TBContext.BSCheckProResult.TBFileForm.result ? 0 : 1;
                            break;
                        case "PdfSignCheck"://投标文件标签\电子签章检验
                            tag.ErrorCount = TBContext.BSCheckProResult.PDFSign.result ? 0 : 1;
                            break;
                        case "TBPriceInfo":
                        
                            // An empty content string means no price problems. Otherwise each
                            // element of the JSON list counts as one error and is shown as a
                            // suffix on the label.
                            tag.ErrorCount = string.IsNullOrEmpty(TBContext.BSCheckProResult.TBPriceCheck.content) ? 0 : JSONHelper.DeserializeObject<List<TBPriceCheckResultItem>>(TBContext.BSCheckProResult.TBPriceCheck.content).Count;
                            if (tag.ErrorCount > 0)
                            {
                                text = text + "(" + tag.ErrorCount.ToString() + ")";
                            }
                            break;
                        case "TBNameInfo":
                           
                            // Handled the same way as the price check: each listed name problem
                            // counts as one error.
                            tag.ErrorCount = string.IsNullOrEmpty(TBContext.BSCheckProResult.TBNameCheck.content) ? 0 : JSONHelper.DeserializeObject<List<TBNameCheckResultItem>>(TBContext.BSCheckProResult.TBNameCheck.content).Count;
                            if (tag.ErrorCount > 0)
                            {
                                text = text + "(" + tag.ErrorCount.ToString() + ")";
                            }
                            break;
                        default:
                            // An item with no entry in the generic result table keeps an error
                            // count of zero.
                            if (TBContext.BSCheckProResult.Result[bsCheckItem.ItemTag] != null)
                            {
                                tag.ErrorCount = TBContext.BSCheckProResult.Result[bsCheckItem.ItemTag].result ? 0 : 1;
                            }
                            break;
                    }


                    if (i == bsCheckTitle.CheckItemList.Count - 1)
                    {
                        tag.IsLast = true;
                    }
                    // Without a preset selection, no child here is flagged and IsSelected is left
                    // as it was.
                    if (selCheckItem != null)
                    {
                        if (selCheckItem == bsCheckItem.ItemTag)
                        {
                            IsSelected = true;
                        }
                        tag.IsSelected = selCheckItem == bsCheckItem.ItemTag;
                    }
                    var tempNode = new DSkinTreeViewNode()
                    {
                        Text = text,
                        Tag = tag,
                        Template = typeof(BSJCTViewNodeItemTemplate)
                    };
                    qtNode.Nodes.Add(tempNode);
                    // Adds to the ref argument, so the count below includes whatever it held on
                    // entry. Load always passes zero for it.
                    TotalErrorCount += tag.ErrorCount;
                    i++;

                }
                //若存在错误
                if (TotalErrorCount > 0)
                {
                    ((TViewNodeParentTagClass)qtNode.Tag).IsSelected = true;
                    // Example: if AuthenticityCheck fails and everything else under this title
                    // passes, the total is 1 and first is false, so the flag is set. A single
                    // error from any other item leaves it false.
                    ifOnlyDWError = (TotalErrorCount == 1 && !first);
                }

            }

            return qtNode;
        }

        /// <summary>
        /// 获取自然人审查子节点
        /// </summary>
        /// <param name="qtNode"></param>
        /// <param name="itemTag"></param>
        /// <returns></returns>
        protected DSkinTreeViewNode GetZnPsChildNode(DSkinTreeViewNode qtNode, string itemTag, ref int TotalErrorCount, ref bool IsSelected)
        {
            // itemTag is one of "znInfo", "sbInfo" or "dbInfo", and it keeps only the person-check
            // entries in that group.
            List<ZnpsCheckEntity> childInfo = lstZnpsInfo.Where(x => x.cgrouptype == itemTag).ToList();
            if (childInfo.Count == 0) return qtNode;
            foreach (var item in childInfo.ToList())
            {
                TemplateNodeTagClass tag = new TemplateNodeTagClass();
                tag.CheckTag = item.AsscessItemCode;
                tag.IsLast = false;
                // Entries with no markList get no node and add no error. Any mark other than "合格"
                // counts as one error.
                if (item.markList != null)
                {
                    tag.ErrorCount = item.markList.mark == "合格" ? 0 : 1;
                    if (selCheckItem != null)
                    {
                        if (selCheckItem == item.AsscessItemCode)
                        {
                            IsSelected = true;
                        }
                        tag.IsSelected = selCheckItem == item.AsscessItemCode;
                    }
                    var tempNode = new DSkinTreeViewNode()
                    {
                        Text = item.AsscessItemValue,
                        Tag = tag,
                        Template = typeof(BSJCTViewNodeItemTemplate)
                    };
                    // In this branch, children show AsscessItemValue without a count suffix and
                    // are never flagged as last.
                    qtNode.Nodes.Add(tempNode);
                    TotalErrorCount += tag.ErrorCount;
                }
            }
            return qtNode;
        }

        /// <summary>
        /// 切换展示的清标项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void ChangeEconResult(object sender, DuiMouseEventArgs e)
        {
            // Load calls this handler with null args, so the label is read from the node itself. A
            // real click supplies it through OriginalSource.
            string title = e == null ? ((DSkinTreeViewNode)sender).Text : e.OriginalSource.Text;
            if (!string.IsNullOrEmpty(title))
            {
                // Item labels get "(n)" appended when n > 0, so a text that is not itself a key is
                // cut at the last "(" to recover the TableDic key; e.g. "Price list(3)" becomes
                // "Price list".
                int start = TableDic.ContainsKey(title) ? title.Length : (title.LastIndexOf("(") > -1 ? title.LastIndexOf("(") : title.Length);
                title = title.Substring(0, start);
                // The recovered title must be a key in TableDic, which GetEconChildNodes filled
                // while building these nodes. The title and its table are passed on to
                // ShowWJJYResult.
                ShowWJJYResult(TableDic[title], title);
            }
        }
    }
}
