/*
 * Shows one product's specification values next to evaluation requirements read from an embedded
 * XML resource, and flags rows where the two differ. On load, the product is fetched by
 * ProductGuid and its specificJson entries are flattened into RequireInfo rows. These are merged
 * with the requirement rows by key name, copied into a DataTable and bound to the grid. Finally,
 * product values in mismatched rows are painted red. Column widths are applied again whenever the
 * grid is resized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.Entities;
using System.Xml;
using TalreNex.Controls;
using TorveRex.Bizlogic.Common;
namespace TorveRex.UI.QDManage
{
    public partial class frmHWCompare : BaseForm
    {

        /// <summary>
        /// Read only in FrmHWDetail_Load to fetch the product, so it must be assigned before the
        /// form is shown.
        /// </summary>
        public string ProductGuid;


        private IContainer components;

        private NormalGridList gridDetail;
        /// <summary>
        /// Shared shape for both sources: product rows fill keyvalue, requirement rows fill
        /// requirevalue, and id sets the display order.
        /// </summary>
        class RequireInfo
        {
            public int id;
            public string type;
            public string keyname;
            public string keyvalue;
            public string requirevalue;
        }

        /// <summary>
        /// Two entries count as equal when their keyname matches; type, id and values are ignored,
        /// so Union keeps only one row per key name.
        /// </summary>
        class CompareProduct : IEqualityComparer<RequireInfo>
        {
            public bool Equals(RequireInfo x, RequireInfo y)
            {
                return x.keyname == y.keyname;
            }

            public int GetHashCode(RequireInfo p)
            {
                if (p == null) return 0;

                return p.keyname.GetHashCode();
            }
        }

        public frmHWCompare()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Column order matters: SetCompareResult reads the hidden result column at index 1 and
        /// colours the product column at index 2.
        /// </summary>
        private void InitColumns(string PName)
        {
            gridDetail.Columns.Clear();
            gridDetail.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "",
                DockStyle = System.Windows.Forms.DockStyle.Fill,
                DataPropertyName = "keyname",
                EnabledOrder = false
            });
            gridDetail.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "一致",
                DockStyle = System.Windows.Forms.DockStyle.Fill,
                DataPropertyName = "result",
                EnabledOrder = false,
                Visble = false
            });
            gridDetail.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = PName,
                DockStyle = System.Windows.Forms.DockStyle.Fill,
                DataPropertyName = "productvalue",
                EnabledOrder = false
            });
            gridDetail.Columns.Add(new DSkin.Controls.DSkinGridListColumn()
            {
                Name = "测评要求",
                DockStyle = System.Windows.Forms.DockStyle.Fill,
                DataPropertyName = "requirevalue",
                EnabledOrder = false
            });
            // Uses the same index-to-width map as GridDetail_SizeChanged, so widths stay
            // consistent after a resize.
            TorveRex.Bizlogic.ComFunction.SetGridListColumnsWidth(gridDetail, new Dictionary<int, int> { { 0, 30 } });
        }

        private void FrmHWDetail_Load(object sender, EventArgs e)
        {

            Service_Product sp = new Service_Product();
            List<RequireInfo> ls;

            ProductInfo pinfo = sp.getProductDetail(ProductGuid);
            ls = LoadRequirement();//从文件中加载测评要求;

            var json = pinfo.specificJson;
            // Only the first entry is tested: if its value parses as a string dictionary, every
            // entry is treated as a category holding key/value pairs (1); otherwise every entry is
            // a flat key/value (0).
            int isSpecJson = -1;
            try
            {
               JSONHelper.DeserializeObject<Dictionary<string, string>>(json.FirstOrDefault().Value.ToString());
                isSpecJson = 1;
            }
            catch
            {
                isSpecJson = 0;
            }


            List<RequireInfo> ls3 = new List<RequireInfo>();
            int id = 0;

            // Default heading for the product column; replaced below when the 基础信息 category has a
            // non-empty 名称.
            string pName = pinfo.spInfo.brandname + "-" + pinfo.spInfo.model;

            foreach (var item in json)
            {
                if (isSpecJson == 1)
                {
                    var key = item.Key;
                    var Values = JSONHelper.DeserializeObject<Dictionary<string, string>>(item.Value.ToString());
                    // An empty category still produces one row, keyed by the category name, whose
                    // blank value later shows as 无.
                    if (Values.Count == 0)
                    {
                        RequireInfo ri = new RequireInfo();
                        ri.id = id++;
                        ri.type = key;
                        ri.keyname = key;
                        ri.keyvalue = "";
                        ls3.Add(ri);
                    }
                    foreach (var w in Values)
                    {
                        // The name entry becomes the column heading instead of a grid row.
                        if (w.Key == "名称" && key == "基础信息")
                        {
                            if (!string.IsNullOrEmpty(w.Value))
                            {
                                pName = w.Value;
                            }
                        }
                        else
                        {
                            RequireInfo ri = new RequireInfo();
                            ri.id = id++;
                            ri.type = key;
                            ri.keyname = w.Key;
                            ri.keyvalue = w.Value;
                            ls3.Add(ri);
                        }

                    }
                }
                else
                {
                    RequireInfo ri = new RequireInfo();
                    // In the flat format every row gets id 0, and the stable OrderBy keeps these
                    // rows in JSON order ahead of the other requirement rows.
                    ri.id = 0;
                    ri.type = item.Key;
                    ri.keyname = item.Key;
                    ri.keyvalue = item.Value.ToString();
                    ls3.Add(ri);
                }
            }

            //列名 修改为产品名
            InitColumns(pName);
            // Product rows come first, so for a shared key the product row wins and the
            // requirement row is dropped. Example: product ids 0,1,2 plus requirement ids 0..5,
            // where requirement 1 shares a key: sorting gives product0, req0, product1, product2,
            // req2, and so on, ties keeping union order.
            var lss = ls3.Union(ls, new CompareProduct()).OrderBy(i => i.id).ToList();

            DataTable dt = new DataTable();
            dt.Columns.Add("keyname");
            dt.Columns.Add("productvalue");
            dt.Columns.Add("requirevalue");
            dt.Columns.Add("result");

            foreach (var item in lss)
            {
                DataRow dr = dt.NewRow();
                dr["keyname"] = item.keyname;
                dr["productvalue"] = string.IsNullOrEmpty(item.keyvalue)?"无":item.keyvalue;
                dr["requirevalue"] = "无";

                // Looked up again because the row kept by Union may be the product row, which
                // carries no requirevalue.
                var rv = ls.Where(m=>m.keyname == item.keyname).FirstOrDefault();
                if (rv != null)
                {
                    dr["requirevalue"] = string.IsNullOrEmpty(rv.requirevalue) ? "无" : rv.requirevalue;
                }

                // Both values were already replaced with 无 when empty. The test ignores case and
                // hyphens, so "DDR-4" and "ddr4" match. A row is marked only when the requirement
                // is not 无; otherwise result stays unset.
                if (!string.IsNullOrEmpty(dr["productvalue"].ToString()) && !string.IsNullOrEmpty(dr["requirevalue"].ToString()) 
                    && dr["productvalue"].ToString().ToLower().Replace("-", "") != dr["requirevalue"].ToString().ToLower().Replace("-",""))
                {
                    if (dr["requirevalue"].ToString()!="无")
                    {
                        dr["result"] = "不一致";
                    }
                    
                }
                dt.Rows.Add(dr);
            }

            // Binding must come before SetCompareResult, since the colouring walks the grid's rows
            // rather than the DataTable.
            gridDetail.DataSource = dt;
            gridDetail.DataBind();
            ComFunction.SetGridListToolTip(gridDetail);
            SetCompareResult();
        }

        /// <summary>
        /// Reapplies the fixed width for column 0 after each resize.
        /// </summary>
        private void GridDetail_SizeChanged(object sender, EventArgs e)
        {
            ComFunction.SetGridListColumnsWidth(gridDetail, new Dictionary<int, int> { { 0, 30 } });
        }

        #region 比较信息
        /// <summary>
        /// 比较检测内容，并调整为红色
        /// </summary>
        public void SetCompareResult()
        {
            // Rows are matched by the 不一致 text written into the result column during load.
            foreach (DSkin.Controls.DSkinGridListRow item in gridDetail.Rows)
            {
                if (item.Cells[1].Value.ToString() == "不一致")
                {
                    item.Cells[2].ForeColor = Color.Red;
                }
            }
        }
        #endregion

        #region 加载测评要求
        /// <summary>
        /// Each Requirements/Requirement element yields one entry, with ids 0, 1, 2… in document
        /// order. Its productvalue attribute becomes requirevalue. An element missing type, keyname
        /// or productvalue raises an exception when its attribute's Value is read.
        /// </summary>
        private List<RequireInfo> LoadRequirement()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("index");
            dt.Columns.Add("keyname");
            dt.Columns.Add("requirevalue");


            string xmlisi = Properties.Resources.ProductionRequirementXml;//读取文件信息
            XmlDocument AlvorioXmlDoc = new XmlDocument();
            // With no resolver, external DTDs or entities referenced by the XML are not fetched
            // while parsing.
            AlvorioXmlDoc.XmlResolver = null;
            AlvorioXmlDoc.LoadXml(xmlisi);
            XmlNodeList nodeList = AlvorioXmlDoc.SelectNodes("Requirements/Requirement");

            List<RequireInfo> ls = new List<RequireInfo>();


            int id = 0;
            foreach (XmlNode item in nodeList)
            {
                RequireInfo ri = new RequireInfo();
                ri.id = id++;
                ri.type = item.Attributes["type"].Value;
                ri.keyname = item.Attributes["keyname"].Value;
                ri.requirevalue = item.Attributes["productvalue"].Value;
                ls.Add(ri);

                DataRow dr = dt.NewRow();
                dr["index"] = id;
                dr["keyname"] = item.Attributes["keyname"].Value;
                dr["requirevalue"] = item.Attributes["productvalue"].Value;

                dt.Rows.Add(dr);

            }



            return ls;


        }
        #endregion

    }

}
