/*
 * Builds notification texts for bidding-process events and queues one per recipient row. Each
 * public overload loads the Sys_SmsTemplate row whose ProName equals the event name and stops if
 * none exists or it is switched off. It then runs an event-specific query, keyed by the caller's
 * row guid, against the 建设工程 or 政府采购 tables. Rows pass through DecryDataTable before use, and
 * GetReplaceStr fills the template's {Column} placeholders per row. Each result goes to
 * DB_SmsMessage.smsMessage_Add, mostly with recipient fields wrapped by EncryStr. The second
 * overload routes its queries through ExecuteDataView_Tran so they can run inside the caller's
 * transaction.
 */
using System;
using System.Data;
using System.Web;
using System.Text;
using Alvorio.Frame.Common;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.MisBizLogic2.Data;
using AlvorioBid_Constant.Enums;
using DB = Alvorio.MisBizLogic2.DB;
using Sys_TiXingNodeName = AlvorioBid_Constant.Enums.ClsEnum.Sys_TiXingNodeName;
using SubSysName = AlvorioBid_Constant.Enums.ClsEnum.SubSysName;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// Stateless: every call reads what it needs from the database and the current context, so a
    /// fresh instance per use behaves the same as a shared one.
    /// </summary>
    public class DB_Sys_SmsTemplate
    {
        /// <summary>
        /// Queues one message per row the event's query returns. MisRowGuid is a record key that
        /// changes meaning per event: in most cases it is a RowGuid, in 评标结果公示 and 招标文件已下载 a
        /// section guid. ProjectType picks the subsystem's tables where a case has both. Nothing is
        /// returned; a disabled template, an unmatched case or an empty query simply queues
        /// nothing.
        /// </summary>
        public void SendSmsMessage(string MisRowGuid, Sys_TiXingNodeName ProName, SubSysName ProjectType)
        {
            // The template is looked up by the enum's name text, so the ProName column must hold
            // exactly the ToString() of the Sys_TiXingNodeName member, for example "开标".
            CommonDataRow cURow = new CommonDataRow("Sys_SmsTemplate", "ProName", ProName.ToString());
            // Two ways to send nothing: no template row for this event, or its IsUsed flag is "0".
            // Any other IsUsed value, empty included, counts as enabled.
            if (!cURow.R_HasFilled || cURow["IsUsed"].ToString().Equals("0"))
            {
                return;
            }
            // Read once per call and passed unchanged with every message queued below.
            string OUCode = ContextHelper.GetOUCode(); //当前登录用户组织机构编码
            string SmsInfo = cURow["SmsContent"].ToString();//短信模板
            // Overwritten for each row inside the loops; each message gets its own filled-in text.
            string ContentStr = "";//短信内容
            if (MisRowGuid != null)
            {
                // Doubles every single quote, the SQL escape inside a string literal, because this
                // value is concatenated between quotes in every query below. A null guid skips
                // this and concatenates as an empty string, so the WHERE compares against ''.
                MisRowGuid = MisRowGuid.Replace("'", "''");
            }
            // Each case runs its query, prepares the rows, then loops over them; any node name
            // without a case leaves the switch and queues nothing.
            switch (ProName)
            {
                // Filters on a.BiaoDuanGuid rather than RowGuid, so MisRowGuid is a section guid
                // here and every bidding unit registered in that section gets its own message.
                case Sys_TiXingNodeName.评标结果公示:
                    {
                        // Stays null unless the subsystem branch assigns it; the else branch
                        // leaves the switch before the loop reads it.
                        DataView dtPingBiao = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // The LEFT JOIN keeps a bidder row even when its section has no info
                            // row; BiaoDuanNo and BiaoDuanName are then null and fill their
                            // placeholders with empty text.
                            dtPingBiao = DB.ExecuteDataView("Select b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.PMName,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.BiaoDuanGuid='" + MisRowGuid + "'");
                            // Guards the [0] index below: an empty view has no row 0 and indexing
                            // it would throw.
                            if (dtPingBiao.Count > 0)
                            {
                                // Handed the whole table, the source table name and the first
                                // row's BiaoDuanGuid; every row shares that guid because the query
                                // filters on it.
                                BranoViaEncrypt.Instance.DecryDataTable(dtPingBiao.Table, "jsgc_toubiaodanwei", dtPingBiao[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            // Only 建设工程 is handled for this event; other subsystems queue nothing.
                            break;
                        }

                        // One message per row, so a section with five bidders yields five queued
                        // messages.
                        foreach (DataRow item in dtPingBiao.Table.Rows)
                        {
                            // Placeholders are filled from this row's own columns, so each
                            // recipient sees their own name, phone and section values.
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);//替换变量之后的短信内容
                            // Argument order: an empty first value, the contact name, the filled
                            // text, the mobile number and the unit guid (each wrapped by EncryStr
                            // keyed on this row's BiaoDuanGuid), then OUCode, false, the flag "4",
                            // the section guid and the subsystem.
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Keyed on one bidder record's RowGuid, so usually a single row; this is the first
                // case that supports both subsystems.
                case Sys_TiXingNodeName.定标:
                    {
                        // Same null-until-assigned pattern as the case above; the else branch
                        // exits before the loop.
                        DataView dtPingBiao = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // Same column list as 评标结果公示 but filtered by the bidder's RowGuid
                            // instead of the section guid.
                            dtPingBiao = DB.ExecuteDataView("Select b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.PMName,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "'");
                            if (dtPingBiao.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dtPingBiao.Table, "jsgc_toubiaodanwei", dtPingBiao[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            // The 政府采购 tables use other column names; the aliases rename them to
                            // BiaoDuanNo, LianXiRen, LiXiMobile and DanWeiGuid so one template and
                            // the shared loop below work for both subsystems.
                            dtPingBiao = DB.ExecuteDataView("SELECT b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'");
                            if (dtPingBiao.Count > 0)
                            {
                                // The table name passed here matches the queried source table
                                // rather than the 建设工程 one.
                                BranoViaEncrypt.Instance.DecryDataTable(dtPingBiao.Table, "Zfcg_TouBiaoBaoMing", dtPingBiao[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }
                        // Shared by both subsystem branches; it relies on the aliases making the
                        // column names identical.
                        foreach (DataRow item in dtPingBiao.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);//替换变量之后的短信内容
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // One query regardless of ProjectType. It starts from the pre-qualification record
                // and LEFT JOINs every TouBiaoDanWei row of that section, so each bidder of the
                // section gets a message.
                case Sys_TiXingNodeName.资审结果公示:
                    {
                        // The CASE turns ZiShenResult '1' into "资审通过" and anything else, null
                        // included, into "资审不通过"; templates insert that text through
                        // {ZiShenResult}.
                        DataView dtZiSh = DB.ExecuteDataView("select b.BiaoDuanNo,b.BiaoDuanName,case c.ZiShenResult when '1' then '资审通过' else '资审不通过' end as 'ZiShenResult',c.LianXiRen,c.LiXiMobile,c.DanWeiGuid,a.BiaoDuanGuid,c.IsDecrypted from JSGC_ZiGeYUShen a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  LEFT JOIN JSGC_TouBiaoDanWei c on a.BiaoDuanGuid=c.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'");
                        if (dtZiSh.Count > 0)
                        {
                            // Prepared with the first row's section guid; all rows come from one
                            // pre-qualification record and so one section.
                            BranoViaEncrypt.Instance.DecryDataTable(dtZiSh.Table, "jsgc_toubiaodanwei", dtZiSh[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dtZiSh.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);//替换变量之后的短信内容
                            // Here the contact, mobile and unit values go in as read, without
                            // EncryStr, and the flag is "0" rather than "4".
                            new DB_SmsMessage().smsMessage_Add("", item["LianXiRen"].ToString(), ContentStr, item["LiXiMobile"].ToString(), item["DanWeiGuid"].ToString(), OUCode, false, "0", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Starts from the lottery record and joins all bidders of its section, so every
                // bidder is told their own outcome.
                case Sys_TiXingNodeName.抽签结果:
                    {
                        // The CASE gives each bidder's own result text from c.IsIn: '1' becomes
                        // "抽签入围", anything else "未抽中不入围"; templates reach it as {czResult}.
                        DataView dtChouQian = DB.ExecuteDataView("Select b.BiaoDuanNo,b.BiaoDuanName,c.LianXiRen,c.LiXiMobile,case c.IsIn when '1' then '抽签入围' else '未抽中不入围' end as czResult,c.DanWeiGuid,a.BiaoDuanGuid,c.IsDecrypted From JSGC_ChouQianRW a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid LEFT JOIN JSGC_TouBiaoDanWei c on a.BiaoDuanGuid=c.BiaoDuanGuid Where a.RowGuid='" + MisRowGuid + "'");
                        if (dtChouQian.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dtChouQian.Table, "jsgc_toubiaodanwei", dtChouQian[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dtChouQian.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Wrapped recipient fields and flag "4", as in most cases.
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // MisRowGuid is the tender-file filing's RowGuid; the filing links through
                // JSGC_ZBFileAndBD to its sections and their bidders.
                case Sys_TiXingNodeName.开标:
                    {
                        // The WHERE on d.isin='1' rejects rows where the LEFT JOIN found no
                        // bidder, since a null isin fails the test; only bidders with isin '1'
                        // receive messages. KaiBiaoDate and BZJMoney become {KaiBiaoDate} and
                        // {BZJMoney}.
                        DataView dtKB = DB.ExecuteDataView("Select c.BiaoDuanNo,c.BiaoDuanName,d.LianXiRen,d.LiXiMobile,a.KaiBiaoDate,a.BZJMoney,d.DanWeiGuid,b.BiaoDuanGuid,d.IsDecrypted from JSGC_ZhaoBiaoFileBeiAn a INNER JOIN JSGC_ZBFileAndBD b on a.BeiAnGuid=b.BeiAnGuid LEFT JOIN JSGC_BiaoDuanInfo c on b.BiaoDuanGuid=c.BiaoDuanGuid LEFT JOIN JSGC_TouBiaoDanWei d on b.BiaoDuanGuid=d.BiaoDuanGuid where d.isin='1' and a.RowGuid='" + MisRowGuid + "'");
                        if (dtKB.Count > 0)
                        {
                            // Uses the first row's section guid for the whole table, while each
                            // row's EncryStr calls below use that row's own guid.
                            BranoViaEncrypt.Instance.DecryDataTable(dtKB.Table, "jsgc_toubiaodanwei", dtKB[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dtKB.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);  //替换变量之后的短信内容
                            // Each row's own BiaoDuanGuid keys its wrapped values and is passed as
                            // the section guid.
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Clarification notices, with both subsystems: 建设工程 reaches bidders through the
                // filing, 政府采购 through the tender file.
                case Sys_TiXingNodeName.澄清:
                    {
                        // The name is reused from the previous case; each case block has its own
                        // scope.
                        DataView dtKB = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // ChengQingNum is aliased to No, so the clarification number is
                            // inserted through {No}. INNER JOINs drop the clarification if any
                            // link in the chain is missing, and e.isin='1' keeps only bidders
                            // marked that way.
                            dtKB = DB.ExecuteDataView("Select d.BiaoDuanNo,d.BiaoDuanName,a.ChengQingNum as No,e.LianXiRen,e.LiXiMobile,e.DanWeiGuid,c.BiaoDuanGuid,e.IsDecrypted from JSGC_ChengQing a INNER JOIN JSGC_ZhaoBiaoFileBeiAn b on a.BeiAnGuid=b.BeiAnGuid INNER JOIN JSGC_ZBFileAndBD c on b.BeiAnGuid=c.BeiAnGuid INNER JOIN JSGC_BiaoDuanInfo d on c.BiaoDuanGuid=d.BiaoDuanGuid LEFT JOIN JSGC_TouBiaoDanWei e on c.BiaoDuanGuid=e.BiaoDuanGuid where e.isin='1' and a.RowGuid='" + MisRowGuid + "'");
                            if (dtKB.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dtKB.Table, "jsgc_toubiaodanwei", dtKB[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            // DaYiNum is aliased to No as well, so both subsystems use {No}. Rows
                            // are ordered by section guid, keeping each section's bidders
                            // together.
                            dtKB = DB.ExecuteDataView("Select d.BiaoDuanBH AS BiaoDuanNo,d.BiaoDuanName,a.DaYiNum  as No,e.ContactPerson AS LianXiRen,e.MobilePhone AS LiXiMobile,e.TouBiaoDanWeiGuid AS DanWeiGuid,d.BiaoDuanGuid,e.IsDecrypted from ZFCG_DaYi a INNER JOIN ZFCG_ZBFileAndBD f ON a.ZBFileGuid=f.ZhaoBiaoWJGuid INNER JOIN zfcg_biaoduan d on f.BiaoDuanGuid=d.BiaoDuanGuid LEFT JOIN zfcg_toubiaobaoming e on f.BiaoDuanGuid=e.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "' ORDER BY f.BiaoDuanGuid");
                            if (dtKB.Count > 0)
                            {
                                // Passes the lower-case table name; the 建设工程 branch passes
                                // "jsgc_toubiaodanwei".
                                BranoViaEncrypt.Instance.DecryDataTable(dtKB.Table, "zfcg_toubiaobaoming", dtKB[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        // Runs with whichever view the subsystem branch produced; both share the
                        // aliased column names.
                        foreach (DataRow item in dtKB.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);  //替换变量之后的短信内容
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // MisRowGuid is a section guid here: both queries filter on BiaoDuanGuid.
                case Sys_TiXingNodeName.招标文件已下载:
                    {
                        // Assigned only by a subsystem branch; the else branch breaks before the
                        // loop.
                        DataView dt = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // The view is joined to bidders on section and unit together, so each
                            // row is one unit's own record. a.TBFileGuid!='' rejects empty strings
                            // and also nulls, since a comparison with null is not true. UPR_Date
                            // becomes {DateTime}.
                            dt = DB.ExecuteDataView("select a.UPR_Date as DateTime,a.BiaoDuanName,a.BiaoDuanNo,b.LianXiRen,b.LiXiMobile,b.DanWeiGuid,a.BiaoDuanGuid,b.IsDecrypted from View_UpLoadWebZtb a LEFT JOIN JSGC_TouBiaoDanWei b on a.BiaoDuanGuid=b.BiaoDuanGuid and a.danweiguid=b.danweiguid where (iszuofei='0' or isliubiao='1') and  a.TBFileGuid!='' and a.biaoduanguid='" + MisRowGuid + "'");
                            // Called without a row-count guard and keyed with MisRowGuid, which by
                            // the filter equals every row's BiaoDuanGuid.
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", MisRowGuid, ProjectType);
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            // isnull(...,'')='' keeps rows where IsLiuBiao and IsZhongZhi are null
                            // or empty. UPR_Date keeps its own name here, so this subsystem's
                            // template reads {UPR_Date}, not {DateTime}.
                            dt = DB.ExecuteDataView(@" select a.UPR_Date,a.BiaoDuanName,a.BiaoDuanNo,b.ContactPerson AS LianXiRen,b.MobilePhone AS LiXiMobile,b.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,b.IsDecrypted from View_UpLoadWebZtb_ZFCG a LEFT JOIN zfcg_toubiaobaoming b on a.BiaoDuanGuid=b.BiaoDuanGuid where isnull(IsLiuBiao,'')='' and  isnull(IsZhongZhi,'')='' and  a.TBFileGuid!='' and a.BiaoDuanGuid='" + MisRowGuid + "'");
                            // Same unguarded call as the 建设工程 branch, keyed by the section guid
                            // passed in.
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "zfcg_toubiaobaoming", MisRowGuid, ProjectType);
                        }
                        else
                        {
                            break;
                        }

                        // Loop variable dr plays the role that item plays elsewhere; the body is
                        // identical.
                        foreach (DataRow dr in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, dr, ProjectType);  //替换变量之后的短信内容
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(dr["LianXiRen"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(dr["LiXiMobile"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(dr["DanWeiGuid"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", dr["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        break;
                    }
                // Sent only when IsPayForBZJ holds '2' on the given bidder row; any other value
                // yields zero rows and nothing is queued.
                case Sys_TiXingNodeName.保证金未缴纳:
                    {
                        // NeedBZJMoney, JiaoNaBZJ and PMName are selected so templates can use
                        // {NeedBZJMoney}, {JiaoNaBZJ} and {PMName}.
                        DataView dt = DB.ExecuteDataView(@"Select b.BiaoDuanNo,b.BiaoDuanName,a.NeedBZJMoney,a.PMName,a.JiaoNaBZJ,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted
From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "' And a.IsPayForBZJ='2'");
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Sent only when BZJIsBack is '1' on the given bidder row.
                case Sys_TiXingNodeName.保证金退还:
                    {
                        DataView dt = DB.ExecuteDataView(@"Select b.BiaoDuanNo,b.BiaoDuanName,a.PMName,a.JiaoNaBZJ,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "' And a.BZJIsBack='1'");
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // As in 资审结果公示 in this overload, recipient fields go in as read with
                            // the flag "0".
                            new DB_SmsMessage().smsMessage_Add("", item["LianXiRen"].ToString(), ContentStr, item["LiXiMobile"].ToString(), item["DanWeiGuid"].ToString(), OUCode, false, "0", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        break;
                    }
                // Same shape as 保证金退还 but requires BZJIsBack '2' and also selects NeedBZJMoney.
                case Sys_TiXingNodeName.保证金退还原路返回:
                    {
                        // BiaoDuanGuid comes from the joined info table b here, not from a as in
                        // the neighbouring cases.
                        DataView dt = DB.ExecuteDataView(@"Select b.BiaoDuanNo,b.BiaoDuanName,a.NeedBZJMoney,a.PMName,a.JiaoNaBZJ,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,b.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "' And a.BZJIsBack='2'");
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Unwrapped recipient fields and flag "0", matching 保证金退还.
                            new DB_SmsMessage().smsMessage_Add("", item["LianXiRen"].ToString(), ContentStr, item["LiXiMobile"].ToString(), item["DanWeiGuid"].ToString(), OUCode, false, "0", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Reminder to a single bidder row, with both subsystems supported.
                case Sys_TiXingNodeName.授权书未提交:
                    {
                        DataView dtWTJ = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // GETDATE() is selected as DateTime, so {DateTime} in the template
                            // becomes the database server's current time at query time.
                            dtWTJ = DB.ExecuteDataView("SELECT GETDATE() AS DateTime,b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b ON a.BiaoDuanGuid = b.BiaoDuanGuid WHERE a.RowGuid = '" + MisRowGuid + "'");
                            if (dtWTJ.Count > 0)
                                BranoViaEncrypt.Instance.DecryDataTable(dtWTJ.Table, "jsgc_toubiaodanwei", dtWTJ[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            // The same column set as the 建设工程 branch, produced by aliasing the
                            // 政府采购 columns.
                            dtWTJ = DB.ExecuteDataView("SELECT GETDATE() AS DateTime,b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'");
                            if (dtWTJ.Count > 0)
                                BranoViaEncrypt.Instance.DecryDataTable(dtWTJ.Table, "zfcg_toubiaobaoming", dtWTJ[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        else
                        {
                            break;
                        }

                        // Unlike most cases, the first argument to smsMessage_Add is filled in.
                        foreach (DataRow item in dtWTJ.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Requires a live HTTP request with a session holding UserGuid;
                            // without one, HttpContext.Current or the session entry is null and
                            // this line throws. It is read on every row even though it does not
                            // change inside the loop.
                            string LoginId = HttpContext.Current.Session["UserGuid"].ToString();
                            // The logged-in user's guid is wrapped with the row's section guid and
                            // passed as the first argument; the remaining arguments follow the
                            // usual pattern.
                            new DB_SmsMessage().smsMessage_Add(BranoViaEncrypt.Instance.EncryStr(LoginId, item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Queries and sending match 授权书未提交 exactly; only the template text differs,
                // because ProName selects a different Sys_TiXingNodeName row.
                case Sys_TiXingNodeName.制作CA未提交:
                    {
                        DataView dtWTJ = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // GETDATE() again supplies {DateTime} as the database's current time.
                            dtWTJ = DB.ExecuteDataView("SELECT GETDATE() AS DateTime,b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b ON a.BiaoDuanGuid = b.BiaoDuanGuid WHERE a.RowGuid = '" + MisRowGuid + "'");
                            if (dtWTJ.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dtWTJ.Table, "jsgc_toubiaodanwei", dtWTJ[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            dtWTJ = DB.ExecuteDataView("SELECT GETDATE() AS DateTime,b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'");
                            if (dtWTJ.Count > 0)
                            {
                                // Passes the mixed-case table name, as the 定标 case does.
                                BranoViaEncrypt.Instance.DecryDataTable(dtWTJ.Table, "Zfcg_TouBiaoBaoMing", dtWTJ[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        foreach (DataRow item in dtWTJ.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Same session requirement as in 授权书未提交: it throws outside a request
                            // that carries UserGuid.
                            string LoginId = HttpContext.Current.Session["UserGuid"].ToString();
                            new DB_SmsMessage().smsMessage_Add(BranoViaEncrypt.Instance.EncryStr(LoginId, item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        break;
                    }
                // Notice to a single bidder row, for both subsystems.
                case Sys_TiXingNodeName.撤销提示:
                    {
                        DataView dt_TouBiao = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // Same query as the 定标 case for 建设工程; the template decides the
                            // wording.
                            dt_TouBiao = DB.ExecuteDataView("Select b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.PMName,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "'");
                            if (dt_TouBiao.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt_TouBiao.Table, "jsgc_toubiaodanwei", dt_TouBiao[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            dt_TouBiao = DB.ExecuteDataView("SELECT b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'");
                            // The single-statement if without braces covers only this call; the
                            // loop below runs either way.
                            if (dt_TouBiao.Count > 0)
                                BranoViaEncrypt.Instance.DecryDataTable(dt_TouBiao.Table, "Zfcg_TouBiaoBaoMing", dt_TouBiao[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        else
                        {
                            break;
                        }

                        // Queues at most as many messages as rows matched the RowGuid, normally
                        // one.
                        foreach (DataRow dr in dt_TouBiao.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, dr, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(dr["LianXiRen"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(dr["LiXiMobile"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(dr["DanWeiGuid"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", dr["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Notice to a bidder row that did not bid, for both subsystems.
                case Sys_TiXingNodeName.未投标_投标单位:
                    {
                        DataView dt_TouBiao = null;
                        if (ProjectType == SubSysName.建设工程)
                        {
                            // INNER JOIN here, so a bidder whose section has no info row yields
                            // nothing; BiaoDuanGuid is taken from b.
                            dt_TouBiao = DB.ExecuteDataView("SELECT b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,b.BiaoDuanGuid,a.IsDecrypted FROM JSGC_TouBiaoDanWei a INNER JOIN JSGC_BiaoDuanInfo b ON a.BiaoDuanGuid=b.BiaoDuanGuid WHERE a.RowGuid='" + MisRowGuid + "' ");
                            if (dt_TouBiao.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt_TouBiao.Table, "jsgc_toubiaodanwei", dt_TouBiao[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            // LEFT JOIN on the 政府采购 side, with BiaoDuanGuid taken from b, the
                            // joined section row.
                            dt_TouBiao = DB.ExecuteDataView("SELECT b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,b.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'");
                            if (dt_TouBiao.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt_TouBiao.Table, "Zfcg_TouBiaoBaoMing", dt_TouBiao[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        // Each row's section guid keys its own wrapped values and is passed along
                        // with the message.
                        foreach (DataRow dr in dt_TouBiao.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, dr, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(dr["LianXiRen"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(dr["LiXiMobile"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(dr["DanWeiGuid"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", dr["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Only a 建设工程 query, whatever ProjectType is. MisRowGuid is a JSGC_ZSChengQing
                // RowGuid, linked to sections through the pre-qualification filing guid.
                case Sys_TiXingNodeName.保证金逾期自动退还:
                    {
                        // Column names come back as BiaoDuanNO and NO. Placeholder replacement
                        // matches case exactly, so templates for this event must use {BiaoDuanNO}
                        // and {NO}.
                        DataView dtWTJ = DB.ExecuteDataView("SELECT b.BiaoDuanNO,b.BiaoDuanName,a.ChengQingNum AS NO,c.LianXiRen,c.LiXiMobile,c.DanWeiGuid,b.BiaoDuanGuid,c.IsDecrypted FROM JSGC_ZSChengQing a INNER JOIN JSGC_BiaoDuanInfo b ON a.BeiAnGuid=b.ZiShenBeiAnGuid INNER JOIN JSGC_TouBiaoDanWei c ON c.BiaoDuanGuid=b.BiaoDuanGuid WHERE a.RowGuid='" + MisRowGuid + "'");

                        if (dtWTJ.Count > 0)
                        {
                            // Rows can span several sections if one filing covers more than one;
                            // the first row's guid is the one passed here.
                            BranoViaEncrypt.Instance.DecryDataTable(dtWTJ.Table, "jsgc_toubiaodanwei", dtWTJ[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        foreach (DataRow item in dtWTJ.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Recipient fields are wrapped per row with the flag "4".
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Same event handling as the first overload, but every query goes through
        /// ExecuteDataView_Tran with con and tran. When tran is set, the queries run inside the
        /// caller's transaction and can see rows it has written but not yet committed. Node names
        /// without a case here, 评标结果公示 among them, leave the switch without sending. smsMessage_Add
        /// is called as in the first overload and receives neither con nor tran.
        /// </summary>
        public void SendSmsMessage(string MisRowGuid, Sys_TiXingNodeName ProName, SubSysName ProjectType, System.Data.Common.DbConnection con, System.Data.Common.DbTransaction tran)
        {
            CommonDataRow cURow = new CommonDataRow("Sys_SmsTemplate", "ProName", ProName.ToString());
            // Same early exit as the first overload: no template row, or IsUsed "0".
            if (!cURow.R_HasFilled || cURow["IsUsed"].ToString().Equals("0"))
            {
                return;
            }
            // Taken from the current context, like the first overload.
            string OUCode = ContextHelper.GetOUCode(); //当前登录用户组织机构编码
            string SmsInfo = cURow["SmsContent"].ToString();//短信模板
            string ContentStr = "";//短信内容
            if (MisRowGuid != null)
            {
                // Same quote doubling as above; every query here is also a concatenated literal.
                MisRowGuid = MisRowGuid.Replace("'", "''");
            }

            // One view and one SQL string shared by every case; each case assigns both before use.
            DataView dt = null;
            string strsql = "";
            // The case bodies mirror the first overload, with the query text kept in strsql and
            // run by ExecuteDataView_Tran.
            switch (ProName)
            {
                case Sys_TiXingNodeName.定标:
                    {
                        if (ProjectType == SubSysName.建设工程)
                        {
                            strsql = "Select b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.PMName,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "'";
                            // With a non-null tran this reads on con inside the transaction; with
                            // null tran the helper ignores con.
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            strsql = "SELECT b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'";
                            // The 政府采购 query uses the aliased columns so the shared loop needs no
                            // change.
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "Zfcg_TouBiaoBaoMing", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            // Neither subsystem matched: dt stays null and the loop is skipped.
                            break;
                        }

                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);//替换变量之后的短信内容
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Same query as the first overload's 资审结果公示.
                case Sys_TiXingNodeName.资审结果公示:
                    {
                        strsql = "select b.BiaoDuanNo,b.BiaoDuanName,case c.ZiShenResult when '1' then '资审通过' else '资审不通过' end as 'ZiShenResult',c.LianXiRen,c.LiXiMobile,c.DanWeiGuid,a.BiaoDuanGuid,c.IsDecrypted from JSGC_ZiGeYUShen a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  LEFT JOIN JSGC_TouBiaoDanWei c on a.BiaoDuanGuid=c.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'";
                        dt = ExecuteDataView_Tran(con, tran, strsql);
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);//替换变量之后的短信内容
                            // In this overload the recipient fields are wrapped by EncryStr with
                            // the flag "4", unlike the first overload's "0" for this event.
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Same lottery query, with czResult text from IsIn.
                case Sys_TiXingNodeName.抽签结果:
                    {
                        strsql = "Select b.BiaoDuanNo,b.BiaoDuanName,c.LianXiRen,c.LiXiMobile,case c.IsIn when '1' then '抽签入围' else '未抽中不入围' end as czResult,c.DanWeiGuid,a.BiaoDuanGuid,c.IsDecrypted From JSGC_ChouQianRW a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid LEFT JOIN JSGC_TouBiaoDanWei c on a.BiaoDuanGuid=c.BiaoDuanGuid Where a.RowGuid='" + MisRowGuid + "'";
                        dt = ExecuteDataView_Tran(con, tran, strsql);
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Same filing-to-bidder chain as the first overload; only bidders with isin '1'
                // appear.
                case Sys_TiXingNodeName.开标:
                    {
                        strsql = "Select c.BiaoDuanNo,c.BiaoDuanName,d.LianXiRen,d.LiXiMobile,a.KaiBiaoDate,a.BZJMoney,d.DanWeiGuid,b.BiaoDuanGuid,d.IsDecrypted from JSGC_ZhaoBiaoFileBeiAn a INNER JOIN JSGC_ZBFileAndBD b on a.BeiAnGuid=b.BeiAnGuid LEFT JOIN JSGC_BiaoDuanInfo c on b.BiaoDuanGuid=c.BiaoDuanGuid LEFT JOIN JSGC_TouBiaoDanWei d on b.BiaoDuanGuid=d.BiaoDuanGuid where d.isin='1' and a.RowGuid='" + MisRowGuid + "'";
                        dt = ExecuteDataView_Tran(con, tran, strsql);
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);  //替换变量之后的短信内容
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Both subsystems, with the clarification number aliased to No in each.
                case Sys_TiXingNodeName.澄清:
                    {
                        if (ProjectType == SubSysName.建设工程)
                        {
                            strsql = "Select d.BiaoDuanNo,d.BiaoDuanName,a.ChengQingNum as No,e.LianXiRen,e.LiXiMobile,e.DanWeiGuid,c.BiaoDuanGuid,e.IsDecrypted from JSGC_ChengQing a INNER JOIN JSGC_ZhaoBiaoFileBeiAn b on a.BeiAnGuid=b.BeiAnGuid INNER JOIN JSGC_ZBFileAndBD c on b.BeiAnGuid=c.BeiAnGuid INNER JOIN JSGC_BiaoDuanInfo d on c.BiaoDuanGuid=d.BiaoDuanGuid LEFT JOIN JSGC_TouBiaoDanWei e on c.BiaoDuanGuid=e.BiaoDuanGuid where e.isin='1' and a.RowGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            // Rows are ordered by section guid, as in the first overload.
                            strsql = "Select d.BiaoDuanBH AS BiaoDuanNo,d.BiaoDuanName,a.DaYiNum  as No,e.ContactPerson AS LianXiRen,e.MobilePhone AS LiXiMobile,e.TouBiaoDanWeiGuid AS DanWeiGuid,d.BiaoDuanGuid,e.IsDecrypted from ZFCG_DaYi a INNER JOIN ZFCG_ZBFileAndBD f ON a.ZBFileGuid=f.ZhaoBiaoWJGuid INNER JOIN zfcg_biaoduan d on f.BiaoDuanGuid=d.BiaoDuanGuid LEFT JOIN zfcg_toubiaobaoming e on f.BiaoDuanGuid=e.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "' ORDER BY f.BiaoDuanGuid";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "zfcg_toubiaobaoming", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);  //替换变量之后的短信内容
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // MisRowGuid is a section guid here as well.
                case Sys_TiXingNodeName.招标文件已下载:
                    {
                        if (ProjectType == SubSysName.建设工程)
                        {
                            strsql = "select a.UPR_Date as DateTime,a.BiaoDuanName,a.BiaoDuanNo,b.LianXiRen,b.LiXiMobile,b.DanWeiGuid,a.BiaoDuanGuid,b.IsDecrypted from View_UpLoadWebZtb a LEFT JOIN JSGC_TouBiaoDanWei b on a.BiaoDuanGuid=b.BiaoDuanGuid and a.danweiguid=b.danweiguid where (iszuofei='0' or isliubiao='1') and  a.TBFileGuid!='' and a.biaoduanguid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            // Called without a count guard, keyed by MisRowGuid.
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", MisRowGuid, ProjectType);
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            strsql = " select a.UPR_Date,a.BiaoDuanName,a.BiaoDuanNo,b.ContactPerson AS LianXiRen,b.MobilePhone AS LiXiMobile,b.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,b.IsDecrypted from View_UpLoadWebZtb_ZFCG a LEFT JOIN zfcg_toubiaobaoming b on a.BiaoDuanGuid=b.BiaoDuanGuid where isnull(IsLiuBiao,'')='' and  isnull(IsZhongZhi,'')='' and  a.TBFileGuid!='' and a.BiaoDuanGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            // {UPR_Date} rather than {DateTime} for this subsystem, since the
                            // column is not aliased.
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "zfcg_toubiaobaoming", MisRowGuid, ProjectType);
                        }
                        else
                        {
                            break;
                        }

                        foreach (DataRow dr in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, dr, ProjectType);  //替换变量之后的短信内容
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(dr["LianXiRen"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(dr["LiXiMobile"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(dr["DanWeiGuid"].ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", dr["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        break;
                    }
                // Still requires IsPayForBZJ '2' on the bidder row.
                case Sys_TiXingNodeName.保证金未缴纳:
                    {
                        strsql = @"Select b.BiaoDuanNo,b.BiaoDuanName,a.NeedBZJMoney,a.PMName,a.JiaoNaBZJ,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted
From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "' And a.IsPayForBZJ='2'";
                        dt = ExecuteDataView_Tran(con, tran, strsql);
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Requires BZJIsBack '1'.
                case Sys_TiXingNodeName.保证金退还:
                    {
                        strsql = @"Select b.BiaoDuanNo,b.BiaoDuanName,a.PMName,a.JiaoNaBZJ,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "' And a.BZJIsBack='1'";
                        dt = ExecuteDataView_Tran(con, tran, strsql);
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Here the recipient fields are wrapped with the flag "4", unlike the
                            // first overload's unwrapped "0" call for this event.
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        break;
                    }
                // Requires BZJIsBack '2'; BiaoDuanGuid comes from b.
                case Sys_TiXingNodeName.保证金退还原路返回:
                    {
                        strsql = @"Select b.BiaoDuanNo,b.BiaoDuanName,a.NeedBZJMoney,a.PMName,a.JiaoNaBZJ,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,b.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "' And a.BZJIsBack='2'";
                        dt = ExecuteDataView_Tran(con, tran, strsql);
                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Wrapped recipient fields and flag "4" in this overload.
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Selects GETDATE() as DateTime, as in the first overload.
                case Sys_TiXingNodeName.授权书未提交:
                    {
                        if (ProjectType == SubSysName.建设工程)
                        {
                            strsql = "SELECT GETDATE() AS DateTime,b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b ON a.BiaoDuanGuid = b.BiaoDuanGuid WHERE a.RowGuid = '" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            strsql = "SELECT GETDATE() AS DateTime,b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "zfcg_toubiaobaoming", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Needs an HTTP session holding UserGuid even in this transactional
                            // path; a background caller without a request would throw here.
                            string LoginId = HttpContext.Current.Session["UserGuid"].ToString();
                            new DB_SmsMessage().smsMessage_Add(BranoViaEncrypt.Instance.EncryStr(LoginId, item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Identical queries to 授权书未提交; the template row differs.
                case Sys_TiXingNodeName.制作CA未提交:
                    {
                        if (ProjectType == SubSysName.建设工程)
                        {
                            strsql = "SELECT GETDATE() AS DateTime,b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b ON a.BiaoDuanGuid = b.BiaoDuanGuid WHERE a.RowGuid = '" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            strsql = "SELECT GETDATE() AS DateTime,b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "Zfcg_TouBiaoBaoMing", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            // Same session dependency as the case above.
                            string LoginId = HttpContext.Current.Session["UserGuid"].ToString();
                            new DB_SmsMessage().smsMessage_Add(BranoViaEncrypt.Instance.EncryStr(LoginId, item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        break;
                    }
                // Same single-row bidder query as 定标.
                case Sys_TiXingNodeName.撤销提示:
                    {
                        if (ProjectType == SubSysName.建设工程)
                        {
                            strsql = "Select b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.PMName,a.LiXiMobile,a.DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted From JSGC_TOUBIAODANWEI a LEFT JOIN JSGC_BiaoDuanInfo b on a.BiaoDuanGuid=b.BiaoDuanGuid  where a.RowGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            strsql = "SELECT b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,a.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "Zfcg_TouBiaoBaoMing", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // Same join shapes as the first overload: INNER for 建设工程, LEFT for 政府采购.
                case Sys_TiXingNodeName.未投标_投标单位:
                    {
                        if (ProjectType == SubSysName.建设工程)
                        {
                            strsql = "SELECT b.BiaoDuanNo,b.BiaoDuanName,a.LianXiRen,a.LiXiMobile,a.DanWeiGuid,b.BiaoDuanGuid,a.IsDecrypted FROM JSGC_TouBiaoDanWei a INNER JOIN JSGC_BiaoDuanInfo b ON a.BiaoDuanGuid=b.BiaoDuanGuid WHERE a.RowGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else if (ProjectType == SubSysName.政府采购)
                        {
                            strsql = "SELECT b.BiaoDuanBH AS BiaoDuanNo,b.BiaoDuanName,a.ContactPerson AS LianXiRen,a.MobilePhone AS LiXiMobile,a.TouBiaoDanWeiGuid AS DanWeiGuid,b.BiaoDuanGuid,a.IsDecrypted FROM Zfcg_TouBiaoBaoMing a LEFT JOIN Zfcg_BiaoDuan b ON a.BiaoDuanGuid = b.BiaoDuanGuid where a.RowGuid='" + MisRowGuid + "'";
                            dt = ExecuteDataView_Tran(con, tran, strsql);
                            if (dt.Count > 0)
                            {
                                BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "Zfcg_TouBiaoBaoMing", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                            }
                        }
                        else
                        {
                            break;
                        }

                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }
                // 建设工程 tables only; templates must use {BiaoDuanNO} and {NO} to match the returned
                // column names.
                case Sys_TiXingNodeName.保证金逾期自动退还:
                    {
                        strsql = "SELECT b.BiaoDuanNO,b.BiaoDuanName,a.ChengQingNum AS NO,c.LianXiRen,c.LiXiMobile,c.DanWeiGuid,b.BiaoDuanGuid,c.IsDecrypted FROM JSGC_ZSChengQing a INNER JOIN JSGC_BiaoDuanInfo b ON a.BeiAnGuid=b.ZiShenBeiAnGuid INNER JOIN JSGC_TouBiaoDanWei c ON c.BiaoDuanGuid=b.BiaoDuanGuid WHERE a.RowGuid='" + MisRowGuid + "'";
                        dt = ExecuteDataView_Tran(con, tran, strsql);

                        if (dt.Count > 0)
                        {
                            BranoViaEncrypt.Instance.DecryDataTable(dt.Table, "jsgc_toubiaodanwei", dt[0]["BiaoDuanGuid"].ToString(), ProjectType);
                        }

                        foreach (DataRow item in dt.Table.Rows)
                        {
                            ContentStr = GetReplaceStr(SmsInfo, item, ProjectType);
                            new DB_SmsMessage().smsMessage_Add("", BranoViaEncrypt.Instance.EncryStr(item["LianXiRen"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), ContentStr, BranoViaEncrypt.Instance.EncryStr(item["LiXiMobile"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), BranoViaEncrypt.Instance.EncryStr(item["DanWeiGuid"].ToString(), item["BiaoDuanGuid"].ToString(), ProjectType), OUCode, false, "4", item["BiaoDuanGuid"].ToString(), ProjectType);
                        }
                        break;
                    }

            }
        }

        /// <summary>
        /// Runs a SELECT and returns its DataView. With a transaction, it builds a command on con,
        /// enlists it in tran and fills a new DataTable through a provider adapter. Without one, it
        /// hands the SQL to DB.ExecuteDataView and ignores con. Precondition for the first path:
        /// con must be open and must be the connection that tran belongs to.
        /// </summary>
        private static DataView ExecuteDataView_Tran(System.Data.Common.DbConnection con, System.Data.Common.DbTransaction tran, string strsql)
        {
            // A null tran is the only switch between the two paths; con is not checked.
            if (tran != null)
            {
                System.Data.Common.DbCommand common = con.CreateCommand();
                common.CommandText = strsql;
                // The command must carry the transaction explicitly; with a pending transaction on
                // the connection, ADO.NET providers refuse to run a command that does not.
                common.Transaction = tran;

                System.Data.Common.DbProviderFactory factory = null;
                // Chooses the adapter provider from DBAccessBaseType().IsOracle. The factory's
                // invariant name must be registered in the process configuration, or GetFactory
                // throws.
                if (new Alvorio.Frame.Common.DBAccessBaseType().IsOracle)
                {
                    factory = System.Data.Common.DbProviderFactories.GetFactory("System.Data.OracleClient");
                }
                else
                {
                    factory = System.Data.Common.DbProviderFactories.GetFactory("System.Data.SqlClient");
                }

                // Only the adapter comes from the factory; the command itself was created by con,
                // so its type comes from the connection's provider.
                var daCommon = factory.CreateDataAdapter();
                daCommon.SelectCommand = con.CreateCommand();
                daCommon.SelectCommand = common;
                DataTable dt = new DataTable();
                // Fill runs the SELECT through the adapter's select command and loads all result
                // rows into the new table. Column names come from the SELECT aliases, which
                // GetReplaceStr later relies on.
                daCommon.Fill(dt);
                // DefaultView has no filter or sort, so Count equals the number of rows fetched.
                return dt.DefaultView;
            }
            else
            {
                // No transaction: the same SQL goes to DB.ExecuteDataView, as in the first
                // overload.
                return Alvorio.MisBizLogic2.DB.ExecuteDataView(strsql);
            }
        }

        #region 辅助方法
        /// <summary>
        /// 用数据行中的各列值替换短信模板中的{列名}变量，并加密结果
        /// </summary>
        /// <param name="SmsInfo">短信模板</param>
        /// <param name="dr">数据行</param>
        /// <param name="ProjectType">项目类型</param>
        /// <returns></returns>
        private string GetReplaceStr(string SmsInfo, DataRow dr, SubSysName ProjectType)
        {
            // Starts from the raw template text; the template row is not changed.
            StringBuilder strBuiler = new StringBuilder(SmsInfo);
            // Visits every column the query returned, including helper columns such as
            // IsDecrypted, so any of them can be used as a placeholder.
            for (int i = 0; i < dr.Table.Columns.Count; i++)
            {
                // Replaces every occurrence of {ColumnName} with the row's value; case must match
                // exactly. Example: template "标段{BiaoDuanNo}请于{DateTime}前提交" with BiaoDuanNo "A01"
                // becomes "标段A01请于…前提交", with {DateTime} filled only if such a column exists. A
                // null value inserts empty text, and placeholders naming no column stay in the
                // text unchanged.
                strBuiler.Replace("{" + dr.Table.Columns[i].ColumnName + "}", dr[i].ToString());
            }
            // The finished text is wrapped by EncryStr, keyed on the row's BiaoDuanGuid and the
            // subsystem, the same way the caller wraps the recipient fields.
            return BranoViaEncrypt.Instance.EncryStr(strBuiler.ToString(), dr["BiaoDuanGuid"].ToString(), ProjectType);
        }
        #endregion
    }
}
