/*
 * Lets the user pick member-library records for the current project and saves the choice. On load
 * it builds the grid from CLBM or TableName, reads every row of TableName (optionally narrowed by
 * tbwhere) into the shared table dt, and shows only main rows (IsNode=0) in dgBasicInfo. Entering
 * a main row fills dataGridView2 with that record's attachment rows (IsNode=1), matches them to
 * scanned-file rows (IsNode=2), and lists missing scans in lblUnSM. On OK the chosen rows are
 * flagged in dt and saved, with a web-service check first for A1 in the DQElbeRex area and an
 * achievement picker afterwards for A1, A11 and some A3 cases. The load handler must run before
 * the others, since they read the dt, CLBM and TableName it fills.
 */
using Alvorio.ZTB.QingBiao;
using TorveRex.Bizlogic;
using TorveRex.UI.HyZiLiao;
using TorveRex.UI.SCGLForms.SCGLBases;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// Overrides the load, OK and row-enter handlers of the base selector; dt, CLBM, TableName,
    /// tbwhere and TBContext are inherited fields shared by all three.
    /// </summary>
    public class ZiLiaoSelector : HyZiLiao.ZiLiaoSelector
    {
        protected override void ZhiShengSelector_Load(object sender, EventArgs e)
        {
            this.ckbCheckAll.BackColor = System.Drawing.Color.White;
            this.dgBasicInfo.Columns.Clear();
            string text = "";
            string text2 = "";
            // A code starting with "A" sets up the grid by material code and yields TableName;
            // otherwise an existing TableName is used to set up the grid and yield CLBM. Both
            // calls return the two group-box titles in text and text2.
            if (!string.IsNullOrEmpty(CLBM) && CLBM.StartsWith("A"))
            {

                new HyZhiLiaoManage().InitGrid(CLBM, out this.TableName, this.dgBasicInfo, out text, out text2,false);
            }
            else
            {
                if (!string.IsNullOrEmpty(this.TableName))
                {
                    this.TBContext.HyZhiLiaoManage.InitGrid2(out this.CLBM, this.TableName, this.dgBasicInfo, out text, out text2);
                }
            }
            // Relies on InitGrid having added at least two columns, since the label takes its
            // caption from the second column header.
            this.lblTitle.Text = dgBasicInfo.Columns[1].HeaderText + "：";
            this.groupBox1.Text = text;
            this.groupBox2.Text = text2;
            if (this.CLBM.Equals("A2"))
            {
                this.groupBox2.Text += "——项目经理安全生产考核合格证请到项目经理页面进行挑选";
                this.groupBox2.ForeColor = System.Drawing.Color.Red;
                dataGridView2.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
            this.Text = text;
            // ViewAddr is added empty to every row so the attachment rows can later hold the link
            // text set in dgBasicInfo_RowEnter.
            string sql = "select *,'' as ViewAddr from " + this.TableName;
            if (!string.IsNullOrEmpty(this.tbwhere))
            {
                // A condition that starts with "and" is appended after "where 1=1" so the SQL
                // stays valid; any other text becomes the whole where clause. For example " and
                // MyType=2" gives "... where 1=1 and MyType=2". TrimStart with an empty array
                // trims leading white space.
                if (this.tbwhere.TrimStart(new char[0]).StartsWith("and"))
                {
                    sql = sql + " where 1=1 " + this.tbwhere;
                }
                else
                {
                    sql = sql + " where " + this.tbwhere;
                }
            }
            // dt holds main, attachment and file rows together; they share a Guid and are told
            // apart by IsNode 0, 1 and 2.
            this.dt = this.TBContext.ProjectFileInfo.ExecuteDataView(sql, null).Table;
            DataView dataView = new DataView(this.dt);
            dataView.RowFilter = "IsNode=0";
            this.dgBasicInfo.AutoGenerateColumns = false;
            this.dgBasicInfo.DataSource = dataView;
            // The shdate column is hidden when ColContainsVal reports false for the visible rows.
            if (this.dgBasicInfo.Columns.Contains("shdate") && !this.ColContainsVal(dataView, "shdate"))
            {
                this.dgBasicInfo.Columns["shdate"].Visible = false;
            }
            // The multi-manager box is shown only for A1.
            ckbMultXMJL.Visible = CLBM == "A1";

            if (dataView != null)
            {
                // The filter is switched to count already chosen main rows and then restored, so
                // the grid keeps listing every main row; two or more chosen rows pre-check the
                // box.
                string rowFilter = dataView.RowFilter;
                dataView.RowFilter = "isNode=0 and ischoose=true";
                ckbMultXMJL.Checked = dataView.Count >= 2;
                dataView.RowFilter = rowFilter;
            }
        }

        protected override void bnOK_Click(object sender, EventArgs e)
        {

            try
            {
                // Main rows with ischoose set are the user's selection.
                DataView dataview = new DataView(dt);
                dataview.RowFilter = "IsNode=0 and ischoose=true";
                // For A1 in the DQElbeRex area (compared case-insensitively) the choice goes to a
                // web service first; a non-empty reply is shown as the failure text and the method
                // returns before saving anything.
                if (CLBM == "A1" && TBContext.DQInfo.ToLower() == EnumDQ.DQElbeRex.ToString().ToLower())
                {
                    string jsonresult = "";
                    object result = null;
                    string soureType = "";
                    //查询接口地址通过地区代码查询
                    DataView view1 = TBContext.BasicDB.SoftWameAreaInfo("DQElbeRex2");
                    string ip = "";
                    // ip stays empty when the area lookup returns no row.
                    if (view1 != null && view1.Count > 0)
                    {
                        ip = view1[0]["WebServiceIP"].ToString();
                    }

                    //判断是否已从会员库挑选过
                    if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from TBFiles where FileType=107") != 0)
                    {
                        soureType = "2";
                    }
                    else
                    {
                        soureType = "1";
                    }

                    // Sends only the first chosen row's Guid and DanWeiGuid; with nothing chosen,
                    // dataview[0] throws and the catch below reports it.
                    result = ComFunction.InvokeWebService(ip, "WebServiceZBCanShu", "UpdatePmFromTbSoft", TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid,
                       soureType,
                       dataview[0]["Guid"].ToString(), dataview[0]["DanWeiGuid"].ToString());
                    if (result != null)
                    {
                        jsonresult = result.ToString();
                    }
                    if (!string.IsNullOrEmpty(jsonresult))
                    {
                        MsgBox.ShowInformation("挑选失败!" + jsonresult);
                        return;
                    }
                }
                TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + this.CLBM.Replace("'", "''") + "%' and Depth=2");
                // Comparing on Guid marks every dt row sharing the chosen Guid, so the record's
                // attachment and file rows are flagged along with the main row.
                foreach (DataRowView dataRowView in dataview)
                {
                    for (int i = 0; i < this.dt.Rows.Count; i++)
                    {

                        if (dataRowView["Guid"].ToString() == this.dt.Rows[i]["Guid"].ToString())
                        {
                            this.dt.Rows[i]["IsChoose"] = true;
                            // Rows still Unchanged are forced to Modified so every chosen row
                            // carries a changed state when dt is saved.
                            if (this.dt.Rows[i].RowState == DataRowState.Unchanged)
                            {
                                this.dt.Rows[i].SetModified();
                            }
                        }
                    }
                }
                this.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(this.dt, this.TableName);
                // Items not yet uploaded only produce a warning; the selection has already been
                // saved at this point.
                var msg = new HyZhiLiaoManage().GetZhiliaoUpInfo(TBContext, CLBM, this.tbwhere);
                if (!string.IsNullOrEmpty(msg))
                {
                    MsgBox.ShowWarning("还有以下资料未在会员库中提交，请上传后再挑选：\r\n" + msg);
                }
                // Outside the ChangZhou area, a chosen A1, A11 or A3 record opens an achievement
                // picker. The count is re-read from the database so it reflects the rows just
                // saved.
                if (TBContext.ProjectFileInfo.CurrentProject.AreaName != QXArea.DQChangZhou.ToString())
                {
                    if (this.CLBM == CLType.A1.ToString() || this.CLBM == CLType.A11.ToString() || this.CLBM == CLType.A3.ToString())
                    {
                        if (this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + this.TableName + " where isNode=0 and ischoose=true") > 0)
                        {
                            PMYeJiSelector pMYeJiSelector = new PMYeJiSelector();
                            pMYeJiSelector.tbWhere = base.tbwhere;
                            if (this.CLBM == CLType.A1.ToString())
                            {
                                pMYeJiSelector.Text = "项目经理业绩挑选";
                                pMYeJiSelector.CLBM = this.CLBM;
                                pMYeJiSelector.TBContext = this.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                            else
                            {
                                if (this.CLBM == CLType.A11.ToString())
                                {
                                    pMYeJiSelector.Text = "监理工程师业绩挑选";
                                    pMYeJiSelector.CLBM = this.CLBM;
                                    pMYeJiSelector.TBContext = this.TBContext;
                                    pMYeJiSelector.ShowDialog();
                                }
                                else
                                {
                                    // A3 opens the picker only when tbwhere contains MyType=2 or
                                    // MyType=3; other A3 filters skip it.
                                    if (!string.IsNullOrEmpty(base.tbwhere))
                                    {
                                        if (base.tbwhere.Contains("MyType=2") || base.tbwhere.Contains("MyType=3"))
                                        {
                                            pMYeJiSelector.Text = "项目管理机构人员业绩挑选";
                                            pMYeJiSelector.CLBM = this.CLBM;
                                            pMYeJiSelector.TBContext = this.TBContext;
                                            pMYeJiSelector.ShowDialog();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached only when nothing threw and the web-service check passed, so the dialog
                // closes with OK only after a save.
                base.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and shown, and the dialog stays open
                // without a result.
                Golobal.Log.Error("保存选择的会员资料失败", ex);
                AlvorioWinLib.Common.MsgBox.ShowError("保存失败：" + ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the attachment grid and the missing-scan label each time a main row becomes
        /// current.
        /// </summary>
        protected override void dgBasicInfo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index clears the attachment grid.
            if (e.RowIndex < 0 || e.RowIndex > this.dgBasicInfo.Rows.Count)
            {
                this.dataGridView2.DataSource = null;
            }
            else
            {
                // Single quotes are doubled so the Guid can sit inside the RowFilter string
                // literals below.
                string value = ((this.dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView)["Guid"].ToString()).Replace("'", "''");

                DataView dataView = new DataView(this.dt);
                dataView.RowFilter = " IsNode=1 and [Guid]='" + value + "'";
                DataView dataView2 = new DataView(this.dt);
                dataView2.RowFilter = " IsNode=2 and [Guid]='" + value + "'";
                // Each attachment row gets link text depending on whether any file row shares its
                // Guid and Type; dataView2's filter is replaced on each pass.
                foreach (DataRowView dataRowView1 in dataView)
                {
                    dataView2.RowFilter = " IsNode=2 and [Guid]='" + value + "' and Type='" + dataRowView1["Type"]?.ToString() + "'";
                    if (dataView2.Count == 0)
                    {
                        dataRowView1["ViewAddr"] = "未上传扫描件";
                    }
                    else
                    {
                        dataRowView1.Row["ViewAddr"] = "点击查看";
                    }
                }
                this.dataGridView2.AutoGenerateColumns = false;
                this.dataGridView2.DataSource = dataView;
                string text3 = "";
                // dataView3 lists the Depth 2 NetZiLiao codes under CLBM; A1 adds A202 and A10
                // adds A702, A703 and A799. It serves as a lookup of types whose scans are
                // checked.
                DataView dataView3 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + this.CLBM.Replace("'", "''") + "%' and Depth=2");
                if (CLBM == CLType.A1.ToString())
                {
                    //一级人事直接加A202标准化发明报告，不用判断管理类型
                    dataView3 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + this.CLBM.Replace("'", "''") + "%' and Depth=2 or CLBM='A202' and Depth=2 ");
                }
                if (CLBM == CLType.A10.ToString())
                {
                    dataView3 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + this.CLBM.Replace("'", "''") + "%' and Depth=2 or CLBM='A702' and Depth=2 or CLBM='A703' and Depth=2 or CLBM='A799' and Depth=2 ");
                }
                // j indexes both dataView and dataGridView2.Rows, so the grid must show the view's
                // rows in the same order.
                for (int j = 0; j < dataView.Count; j++)
                {
                    dataView3.RowFilter = "CLBM='" + dataView[j]["Type"]?.ToString() + "'";
                    // Both branches tick the row and set IsChoose; only the light blue background
                    // marks a type found in dataView3.
                    if (dataView3.Count > 0)
                    {
                        this.dataGridView2.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                        ((DataGridViewCheckBoxCell)(this.dataGridView2.Rows[j].Cells[0])).Value = true;
                        dataView[j]["IsChoose"] = true;
                    }
                    else
                    {
                        ((DataGridViewCheckBoxCell)(this.dataGridView2.Rows[j].Cells[0])).Value = true;
                        dataView[j]["IsChoose"] = true;
                    }
                    dataView2.RowFilter = " IsNode=2 and [Guid]='" + value + "' and Type='" + dataView[j]["Type"]?.ToString() + "'";
                    string text4 = "";
                    // Collects this type's FileIDs; files 5 and 9 of type A3001 give "A3001=5,9",
                    // or "TB001=5,9" under the DQElbeRex rename below.
                    foreach (DataRowView dataRowView2 in dataView2)
                    {
                        text4 = text4 + dataRowView2["FileID"]?.ToString() + ",";
                    }
                    if (!string.IsNullOrEmpty(text4))
                    {
                        text4 = text4.TrimEnd(new char[]
                        {
                            ','
                        });

                        string type = dataView[j]["Type"].ToString();
                        // The rename from A3001–A3004 to TB001–TB004 applies only in DQElbeRex and
                        // only when the open node has that exact name.
                        if (TBContext.DQInfo == EnumDQ.DQElbeRex.ToString() && TBContext.CurrentBaseForm.OpenNodeName == "法定代表人授权的一般投标事务负责人授权委托书")
                        {
                            switch (type)
                            {
                                case "A3001":
                                        type="TB001";
                                    break;
                                case "A3002":
                                    type = "TB002";
                                    break;
                                case "A3003":
                                    type = "TB003";
                                    break;
                                case "A3004":
                                    type = "TB004";
                                    break;
                            }
                        }
                        text4 = type + "=" + text4;
                    }
                    ((DataGridViewLinkCell)(this.dataGridView2.Rows[j].Cells[4])).Tag = text4;

                    // A listed type with no files adds "<main info>的<MC>," to text3, unless that
                    // MC name is already in the text. GetMainInfoField picks the column read from
                    // the main row.
                    if (dataView3.Count > 0 && string.IsNullOrEmpty(text4) && !text3.Contains(dataView[j]["MC"].ToString()))
                    {
                        string sql = "select " + this.TBContext.HyZhiLiaoManage.GetMainInfoField(this.TableName) + " from " + this.TableName
                            + " where Guid ='" + dataView[j]["Guid"].ToString().Replace("'", "''") + "' and IsNode = 0"; ;

                        text3 = text3 + this.TBContext.ProjectFileInfo.ExecuteToString(sql) + "的" + dataView[j]["MC"]?.ToString() + ",";
                    }
                    if (dataView3.Count > 0 && dataView[j]["Type"].ToString() == Alvorio.ZTB.QingBiao.YeJiType.A202.ToString() && CLBM == HyZiLiao.CLType.A1.ToString() && string.IsNullOrEmpty(text4) && !text3.Contains(dataView[j]["MC"].ToString()))
                    {
                        string sql = "select " + this.TBContext.HyZhiLiaoManage.GetMainInfoField(this.TableName) + " from " + this.TableName
                            + " where Guid ='" + dataView[j]["Guid"].ToString().Replace("'", "''") + "' and IsNode = 0";

                        text3 = text3 + this.TBContext.ProjectFileInfo.ExecuteToString(sql) + "的" + dataView[j]["MC"]?.ToString() + ",";
                    }
                    if (dataView3.Count > 0 )
                    {
                        if(dataView[j]["Type"].ToString() == Alvorio.ZTB.QingBiao.YeJiType.A702.ToString()
                            || dataView[j]["Type"].ToString() == Alvorio.ZTB.QingBiao.YeJiType.A703.ToString()
                            || dataView[j]["Type"].ToString() == Alvorio.ZTB.QingBiao.YeJiType.A799.ToString())
                        {
                            if (CLBM == HyZiLiao.CLType.A10.ToString() && string.IsNullOrEmpty(text4) && !text3.Contains(dataView[j]["MC"].ToString()))
                            {
                                string sql = "select " + this.TBContext.HyZhiLiaoManage.GetMainInfoField(this.TableName) + " from " + this.TableName
                                    + " where Guid ='" + dataView[j]["Guid"].ToString().Replace("'", "''") + "' and IsNode = 0";

                                text3 = text3 + this.TBContext.ProjectFileInfo.ExecuteToString(sql) + "的" + dataView[j]["MC"]?.ToString() + ",";
                            }
                        }                       
                    }
                }
                // The trailing comma is dropped, and the label then lists every missing scan, or
                // shows nothing when all are present.
                text3 = text3.TrimEnd(new char[]
                {
                    ','
                });
                this.lblUnSM.Text = text3;
            }
        }
    }
}
