/*
 * Builds check objects and reads a check tree from XML. CheckBSClass.CreateInstance picks a
 * concrete check type by tag, fetches it through TBContext under an area-specific id and sets the
 * function code on it. CheckBSFunction turns a three-level XML tree into titles, their items and
 * each item's details. It passes each parent's title or name down so every child records its
 * parent. KZJCheckClass is one concrete check whose result comes from the globally held KzjBj_TbDj
 * rows.
 */
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;

using System.Collections.Generic;
using System.Xml;

namespace TorveRex.Bizlogic.CheckBS {
    /// <summary>
    /// 新版检查类
    /// </summary>
    public class CheckBSClass {
        
        /// <summary>
        /// Shared by all callers; each CreateInstance call overwrites it with the instance it
        /// returns.
        /// </summary>
        private static CheckBSBase _checkBSBase;

        /// <summary>
        /// Private, so the class is used only through its static factory.
        /// </summary>
        private CheckBSClass(){}

        /// <summary>
        /// 创建检查类
        /// </summary>
        /// <param name="CheckTag">标准检查标识,和检查树配置有关</param>
        /// <param name="FunctionCode">检查函数代号,一套检查树通常支持多种检查要求,可以通过此属性进行标识</param>
        /// <returns></returns>
        public static CheckBSBase CreateInstance(string CheckTag,string FunctionCode)
        {
            // The extension type id is built from the current area and the tag, e.g. area "BJ"
            // with tag "Tech" gives "Alvorio.Tb.BJ.TechCheck".
            string checkIDName = "Alvorio.Tb." + TBContext.Instance.Area + "." + CheckTag + "Check";

            // Each known tag selects the concrete type passed to GetExtType along with the id
            // built above; the switch matches the tag by exact, case-sensitive string comparison.
            switch (CheckTag)
            {
                case CheckBSClassTag.TechCheck:
                    _checkBSBase = TBContext.Instance.GetExtType<TechCheckClass>(checkIDName, null);
                    break;
                case CheckBSClassTag.QualificationCheck:
                    _checkBSBase = TBContext.Instance.GetExtType<QualificationCheckClass>(checkIDName, null);
                    break;
                case CheckBSClassTag.ModalityCheck:
                    _checkBSBase = TBContext.Instance.GetExtType<ModalityCheckClass>(checkIDName, null);
                    break;
                case CheckBSClassTag.EconCheck:
                    _checkBSBase = TBContext.Instance.GetExtType<EconCheckClass>(checkIDName, null);
                    break;
                case CheckBSClassTag.OtherCheck:
                    _checkBSBase = TBContext.Instance.GetExtType<OtherCheckClass>(checkIDName, null);
                    break;
                case CheckBSClassTag.KZJCheck:
                    _checkBSBase = TBContext.Instance.GetExtType<KZJCheckClass>(checkIDName, null);
                    break;
                case CheckBSClassTag.ResponsivenessCheck:
                    _checkBSBase = TBContext.Instance.GetExtType<ResponsivenessCheckClass>(checkIDName, null);
                    break;
                // An unknown tag yields null, so callers must check the returned value before use.
                default:
                    _checkBSBase = null;
                    break;
            }
            // FuncCode is set only when an instance was found; in the null case null is returned
            // without it.
            if (_checkBSBase != null)
                _checkBSBase.FuncCode = FunctionCode;
            return _checkBSBase;
        }

    }


    /// <summary>
    /// 检查函数实现类
    /// </summary>
    public class CheckBSFunction
    {
        
        /// <summary>
        /// Reads one title per element node in nodes and skips text and comment nodes; when
        /// WithChild is false, CheckItemList is left unassigned and the child elements are not
        /// read.
        /// </summary>
        public static List<BSCheckEntity.BSCheckTitle> GetCheckBSTitles(XmlNodeList nodes,bool WithChild)
        {
            List<BSCheckEntity.BSCheckTitle> BSTitileList = new List<BSCheckEntity.BSCheckTitle>();
            foreach (XmlNode node in nodes)
            {
                if (node.NodeType == XmlNodeType.Element) 
                {
                    BSCheckEntity.BSCheckTitle _BSTitle = new BSCheckEntity.BSCheckTitle();
                    _BSTitle.Title = getXmlAttribute(node, "Title");
                    _BSTitle.Tag = getXmlAttribute(node, "Tag");
                    _BSTitle.Icon = getXmlAttribute(node, "Icon");
                    _BSTitle.IsChoose = getXmlAttribute(node, "IsChoose");
                    if (WithChild)
                    {
                        // The title string is passed down so each item records which title it
                        // belongs to.
                        List<BSCheckEntity.BSCheckItem> _BSCheckItemList = GetCheckBSChildItems(_BSTitle.Title, node.ChildNodes);
                        _BSTitle.CheckItemList = _BSCheckItemList;
                    }
                    BSTitileList.Add(_BSTitle);
                }
            }
            return BSTitileList;
        }

        /// <summary>
        /// Builds one item per element child, and every item gets its detail list read from its own
        /// children, so the tree is read two levels deep below a title.
        /// </summary>
        public static List<BSCheckEntity.BSCheckItem> GetCheckBSChildItems(string ParentItem,XmlNodeList nodes) {
            List<BSCheckEntity.BSCheckItem> BSCheckItems = new List<BSCheckEntity.BSCheckItem>();
            foreach (XmlNode node in nodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    BSCheckEntity.BSCheckItem _BSCheckItem = new BSCheckEntity.BSCheckItem();
                    _BSCheckItem.ParentTitle = ParentItem;
                    _BSCheckItem.ItemName = getXmlAttribute(node, "Name");
                    _BSCheckItem.ItemTag = getXmlAttribute(node, "Tag");
                    _BSCheckItem.DefaultState = getXmlAttribute(node, "DefaultState");
                    _BSCheckItem.RelateProcessMsg = getXmlAttribute(node, "RelateProcessMsg");
                    _BSCheckItem.CheckTime = getXmlAttribute(node, "CheckTime");
                    _BSCheckItem.Icon = getXmlAttribute(node, "Icon");
                    _BSCheckItem.XMType = getXmlAttribute(node, "XMType");
                    // The item's Name becomes the ParentItemName of each of its details.
                    List<BSCheckEntity.BSCheckItemChild> _BSCheckItemList = GetCheckBSChildItemDetails(_BSCheckItem.ItemName, node.ChildNodes);
                    _BSCheckItem.ItemChildList = _BSCheckItemList;
                    BSCheckItems.Add(_BSCheckItem);
                }
            }

            return BSCheckItems;
        }

        public static List<BSCheckEntity.BSCheckItemChild> GetCheckBSChildItemDetails(string ParentItem, XmlNodeList nodes)
        {
            List<BSCheckEntity.BSCheckItemChild> BSCheckItemDetailList = new List<BSCheckEntity.BSCheckItemChild>();
            foreach (XmlNode node in nodes)
            {
                BSCheckEntity.BSCheckItemChild _BSCheckItemDetail = new BSCheckEntity.BSCheckItemChild();
                _BSCheckItemDetail.ParentItemName = ParentItem;
                _BSCheckItemDetail.ItemName = getXmlAttribute(node, "Name");
                // The Tag attribute is stored as ItemCode here, while items one level up keep it
                // as ItemTag.
                _BSCheckItemDetail.ItemCode = getXmlAttribute(node, "Tag");
                _BSCheckItemDetail.DefaultState = getXmlAttribute(node, "DefaultState");
                _BSCheckItemDetail.RelateProcessMsg = getXmlAttribute(node, "RelateProcessMsg");
                _BSCheckItemDetail.CheckTime = getXmlAttribute(node, "CheckTime");
                _BSCheckItemDetail.Icon = getXmlAttribute(node, "Icon");
                BSCheckItemDetailList.Add(_BSCheckItemDetail);
            }
            return BSCheckItemDetailList;
        }

        /// <summary>
        /// Returns the inner text of the first direct child whose name matches NodeName ignoring
        /// case, so "title" finds a child named Title; a null node or no match gives an empty
        /// string.
        /// </summary>
        public static string GetNodeValue(XmlNode node, string NodeName)
        {
            if (node == null) return "";
            foreach (XmlNode node2 in node.ChildNodes)
            {
                if (node2.Name.ToLower().Equals(NodeName.ToLower()))
                    return node2.InnerText;
            }
            return "";
        }

        public static string getXmlAttribute(XmlNode xn, string attName)
        {
            // A missing attribute, or a node with no attribute collection, gives an empty string
            // rather than null, so every string field filled from XML is non-null.
            if (xn.Attributes == null || xn.Attributes[attName] == null) return "";
            return xn.Attributes[attName].InnerText;
        }
    }


    /// <summary>
    /// Registered under the KZJCheck tag through the CheckBS attribute; DoCheck reports success
    /// without inspecting checkParams, and GetCheckList is not supported.
    /// </summary>
    [CheckBS("KZJCheck")]
    public class KZJCheckClass : CheckBSBase
    {

        public override bool DoCheck(CheckParams checkParams)
        {
            return true;
        }

        public override Dictionary<string, string> GetCheckList(CheckParams checkParams)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Returns fixed check codes mapped to 1, except OKZJ, which is 0 when any row's unit price
        /// exceeds its total price and 1 otherwise.
        /// </summary>
        public override Dictionary<string, int> GetResult(CheckParams checkParams)
        {
            Dictionary<string, int> checkResult = new Dictionary<string, int>();
            bool result = false;
            if (Alvorio.QB.QingBiaoModel.GlobalQingBiao.gDate.listKzjBj_TbDj.Count > 0)
            {
                foreach (Alvorio.QB.QingBiaoModel.QingBiao_Data_KzjBj_TbDj item in Alvorio.QB.QingBiaoModel.GlobalQingBiao.gDate.listKzjBj_TbDj)
                {
                    // For example, a unit price of 120 against a total of 100 gives 20 > 0, so the
                    // scan stops at that row and OKZJ becomes 0; equal prices do not count.
                    if (System.Convert.ToDouble(item.ZongHeUnitPrice) - System.Convert.ToDouble(item.ZongHeTotalPrice) > 0)
                    {
                        result = true;
                        break;
                    }
                }
            }



            // Dictionary.Add throws on a duplicate key, so each code can be added only once per
            // call.
            checkResult.Add("E01", 1);
            checkResult.Add("OKZJ", result ? 0 : 1);
            checkResult.Add("OKZJOVER", 1);
            checkResult.Add("C40Y", 1);
            return checkResult;
        }
        
    }
   
}
