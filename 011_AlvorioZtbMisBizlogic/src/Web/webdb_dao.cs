/*
 * Reads and writes information records: rows in WebDB_Information, their category links in
 * WebDB_Info_InCategory, attachment rows in WebDB_Info_Upfiles, all-site copies in
 * WebDB_AllSiteInfo_InCategory, and a paged query over View_InfoMain. Every method builds its SQL
 * for one of two dialects. It uses Oracle syntax (colon placeholders, TO_DATE, || concatenation,
 * sequence nextval) when the inherited db object's provider factory is the Oracle client factory,
 * and @-placeholder syntax otherwise. The full Information_Insert overloads open their own
 * connection and transaction, delete any existing rows for the InfoID, insert the new row and, in
 * the richest overload, add the category link before committing. The all-site copy selects from
 * the category links, so those links must be written before it runs.
 */
using System;
using System.Data;
using System.Data.Common;
using Alvorio.WebbuilderInfo.Bizlogic.DataBase;
using Alvorio.Frame.Bizlogic;
using Microsoft.Practices.EnterpriseLibrary.Data.Oracle;
using System.Data.OracleClient;
using System.Web;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.MisBizLogic2;

namespace Alvorio.ZtbMis.Bizlogic.Web
{
    /// <summary>
    /// Holds no fields of its own beyond a constant; it relies on the db, DB and ConnectionString
    /// members inherited from WebBuilderDBBase, so every call builds and runs fresh commands.
    /// </summary>
    public class WebDB_DAO : WebBuilderDBBase
    {
        /// <summary>
        /// Compared with db.DbProviderFactory.ToString() in every method. The factory's string form
        /// is its type name, so only the Oracle client factory selects the colon-placeholder SQL,
        /// and any other provider receives the @-placeholder statements.
        /// </summary>
        private const string OracleProviderFactoryName = "System.Data.OracleClient.OracleClientFactory";

        /// <summary>
        /// Hands the site identifier to the base constructor; the db member that all methods below
        /// use comes from the base class.
        /// </summary>
        public WebDB_DAO(string siteGuid)
            : base(siteGuid)
        {
        }
        /// <summary>
        /// Uses the base class's parameterless setup; the methods behave the same, only the base
        /// initialisation differs.
        /// </summary>
        public WebDB_DAO()
            : base()
        {
        }
        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal, e.g. it's
        /// becomes it''s. Null becomes the empty string, so a null argument is written as '' rather
        /// than as NULL. No other character is changed.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
        /// <summary>
        /// Sets isyewuzuofei to the text '1' on each WebDB_Information row whose infoid matches. An
        /// InfoID with no row updates nothing and raises no error.
        /// </summary>
        public void UpdateIsYeWuZuoFei(string InfoID)
        {
            string strSql;
            // The two statements differ only in the placeholder prefix, :name for the Oracle
            // client and @name for the other provider; AddInParameter below takes the bare name in
            // both cases.
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql = " update WebDB_Information set isyewuzuofei='1' where infoid=@infoid"; }
            else { strSql = " update WebDB_Information set isyewuzuofei='1' where infoid=:infoid"; }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql);
            db.AddInParameter(dbCommand, "infoid", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Returns the category-link rows of one project whose CategoryNum contains the given text
        /// anywhere, not only as a prefix.
        /// </summary>
        public DataView SelectInformation(string ProjectGuid, string CategoryNum)
        {
            string strSql;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql = "select * from WebDB_Info_InCategory where ProjectGuid=@ProjectGuid and CategoryNum like @CategoryNum"; }
            else { strSql = "select * from WebDB_Info_InCategory where ProjectGuid=:ProjectGuid and CategoryNum like :CategoryNum"; }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql);
            db.AddInParameter(dbCommand, "ProjectGuid", DbType.String, ProjectGuid);
            // The wildcards are added here rather than in the SQL, so the LIKE pattern is %text%.
            // For example, "001002" matches stored numbers 001002 and 001002003 but also
            // 009001002. A null or empty CategoryNum yields %%, which matches every row of the
            // project with a non-null CategoryNum. Any % or _ inside the text also acts as a
            // wildcard.
            db.AddInParameter(dbCommand, "CategoryNum", DbType.String, "%" + CategoryNum + "%");
            return db.ExecuteDataView(dbCommand);
        }
        /// <summary>
        /// The same query without the category filter: every category-link row of the project,
        /// returned as a DataView.
        /// </summary>
        public DataView SelectInformation_ByPorjectGuid(string ProjectGuid)
        {
            string strSql;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql = "select * from WebDB_Info_InCategory where ProjectGuid=@ProjectGuid"; }
            else { strSql = "select * from WebDB_Info_InCategory where ProjectGuid=:ProjectGuid"; }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql);
            db.AddInParameter(dbCommand, "ProjectGuid", DbType.String, ProjectGuid);
            return db.ExecuteDataView(dbCommand);
        }
        /// <summary>
        /// Overwrites the three classification columns of the WebDB_Information row(s) with this
        /// InfoID; other columns are untouched.
        /// </summary>
        public void UpdateInformationData(string InfoID, string QuYu, string ZhaoBiaoLB, string CaiGouFS)
        {
            string strSql = "update WebDB_Information set QuYu=@QuYu,ZhaoBiaoLB=@ZhaoBiaoLB,CaiGouFS=@CaiGouFS where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "QuYu", DbType.String, QuYu);
            db.AddInParameter(dbCommand, "ZhaoBiaoLB", DbType.String, ZhaoBiaoLB);
            db.AddInParameter(dbCommand, "CaiGouFS", DbType.String, CaiGouFS);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Moves an item to another project and rewrites its three classification columns in two
        /// separate statements. They run without a shared transaction, so if the second update
        /// fails, the new ProjectGuid stays written.
        /// </summary>
        public void UpdateProjectInfo(string InfoID, string ProjectGuid, string QuYu, string ZhaoBiaoLB, string CaiGouFS)
        {
            string strSql;
            DbCommand dbCommand;

            // Every category-link row carrying this InfoID receives the new ProjectGuid, so an
            // item linked to several categories is moved in all of them.
            strSql = "update WebDB_Info_InCategory set ProjectGuid=@ProjectGuid where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "ProjectGuid", DbType.String, ProjectGuid);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);


            // strSql is reused for the second statement, so the dialect choice must run again;
            // strSql2 still holds the first statement at this point.
            strSql = "update WebDB_Information set QuYu=@QuYu,ZhaoBiaoLB=@ZhaoBiaoLB,CaiGouFS=@CaiGouFS where InfoID=@InfoID";
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "QuYu", DbType.String, QuYu);
            db.AddInParameter(dbCommand, "ZhaoBiaoLB", DbType.String, ZhaoBiaoLB);
            db.AddInParameter(dbCommand, "CaiGouFS", DbType.String, CaiGouFS);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Same first step as the five-argument overload, plus Info_DZX_FL in the second step. That
        /// step builds its statement by concatenating quoted values instead of binding parameters.
        /// </summary>
        public void UpdateProjectInfo(string InfoID, string ProjectGuid, string QuYu, string ZhaoBiaoLB, string CaiGouFS, string Info_DZX_FL)
        {
            string strSql;
            DbCommand dbCommand;

            strSql = "update WebDB_Info_InCategory set ProjectGuid=@ProjectGuid where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "ProjectGuid", DbType.String, ProjectGuid);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);


            // Each value passes through EscapeSql and is wrapped in single quotes, so a null
            // argument becomes ''. The statement has no placeholders, so its text is identical for
            // both providers.
            strSql = "update WebDB_Information set QuYu='" + EscapeSql(QuYu) + "',ZhaoBiaoLB='" + EscapeSql(ZhaoBiaoLB) + "',CaiGouFS='" + EscapeSql(CaiGouFS) + "',Info_DZX_FL='" + EscapeSql(Info_DZX_FL) + "' where InfoID='" + EscapeSql(InfoID) + "'";
            DB.ExecuteNonQuery(strSql);

            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql; }

            dbCommand = db.GetSqlStringCommand(strSql2);
            db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Overload keyed by InfoID alone; returns all category-link rows of one item.
        /// </summary>
        public DataView SelectInformation(string InfoID)
        {
            string strSql;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql = "select * from WebDB_Info_InCategory where InfoID=@InfoID"; }
            else { strSql = "select * from WebDB_Info_InCategory where InfoID=:InfoID"; }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            return db.ExecuteDataView(dbCommand);
        }

        /// <summary>
        /// Reads the content record itself from WebDB_Information rather than its category links;
        /// an unknown InfoID gives an empty view.
        /// </summary>
        public DataView SelectInformationDetail(string InfoID)
        {
            string strSql;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql = "select * from WebDB_Information where InfoID=@InfoID"; }
            else { strSql = "select * from WebDB_Information where InfoID=:InfoID"; }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            return db.ExecuteDataView(dbCommand);
        }


        /// <summary>
        /// Replaces the WebDB_Information row for InfoID inside one transaction on its own
        /// connection. It does not add a category link, yet it deletes the existing
        /// WebDB_Info_InCategory rows, so an item saved through this overload has no category links
        /// unless the caller adds them afterwards.
        /// </summary>
        public void Information_Insert(string InfoID,
        string InfoContent,
        DateTime StartDate,
        DateTime EndDate,
        string Title,
        string UrlName,
        DateTime InfoDate,
        DateTime PubInWebDate,
        string Author,
        string ZhuanZai,
        string TitleSize,
        string titleColor,
        bool isShowTitle,
        int OrderNum,
        int ClickTimes,
        string strComment,
        string UserGuid,
        bool FeedBack,
        bool IsHtml,
        string TemplateUrl,
        string SecondTitle,
        string InfoType,
        string TitleType,
        string fwdw,
        string fwwh,
        string ztc,
        DateTime fwrq,
        DateTime YouXiaoDate,
        string InfoA,
        string InfoB,
        string InfoC,
        string InfoD,
        string IsYeWu,
        string QuYu,
        string ZhaoBiaoLB,
        string CaiGouFS,
        string OtherAttib,
        string IsYeWuZuoFei,
        string CategoryConfigGuid)
        {
            // A dedicated connection and transaction are opened here. Every command below is run
            // with this transaction, so the deletes and the insert commit or roll back together.
            DbConnection connection = db.CreateConnection();
            connection.Open();
            DbTransaction transaction = connection.BeginTransaction();
            try
            {
            //如果之前有可以先删除
            Information_Delete(InfoID, transaction);
            // Together with the delete just above, this makes the call a replace. A repeated
            // InfoID removes the old row and its links first, instead of leaving a second row
            // beside the new one.
            WebDB_Info_InCategory_Delete(InfoID, transaction);


            string strSql;


            // The column list and the VALUES list must stay in the same order. TimingPublishDate
            // is the last column and receives @StartDate a second time, so in this overload the
            // timed publish date always equals StartDate.
            strSql = "INSERT INTO WebDB_Information(InfoID,InfoContent,StartDate,EndDate,Title,UrlName,InfoDate,PubInWebDate,Author,ZhuanZai,TitleSize,titleColor,";
            strSql += "isShowTitle,OrderNum,ClickTimes,strComment,UserGuid,FeedBack,IsHtml,TemplateUrl,SecondTitle,InfoType,TitleType,fwdw,fwwh,ztc,fwrq,YouXiaoDate,InfoA,InfoB";
            strSql += ",InfoC,InfoD,IsYeWu,QuYu,ZhaoBiaoLB,CaiGouFS,OtherAttib,IsYeWuZuoFei,CategoryConfigGuid,TimingPublishDate)";
            strSql += " VALUES(@InfoID,@InfoContent,@StartDate,@EndDate,@Title,@UrlName,@InfoDate,@PubInWebDate,@Author,@ZhuanZai,@TitleSize,@titleColor,@isShowTitle,@OrderNum,";
            strSql += "@ClickTimes,@strComment,@UserGuid,@FeedBack,@IsHtml,@TemplateUrl,@SecondTitle,@InfoType,@TitleType,@fwdw,@fwwh,@ztc,@fwrq,@YouXiaoDate,@InfoA,";
            strSql += "@InfoB,@InfoC,@InfoD,@IsYeWu,@QuYu,@ZhaoBiaoLB,@CaiGouFS,@OtherAttib,@IsYeWuZuoFei,@CategoryConfigGuid,@StartDate) ";


            string strSqlTemp = strSql;
            // Non-Oracle path: generic DbType parameters added through db, with bools as
            // DbType.Boolean and counts as DbType.Int32.
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSqlTemp);
                db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
                db.AddInParameter(dbCommand, "InfoContent", DbType.String, InfoContent);
                db.AddInParameter(dbCommand, "StartDate", DbType.DateTime, StartDate);
                db.AddInParameter(dbCommand, "EndDate", DbType.DateTime, EndDate);
                db.AddInParameter(dbCommand, "Title", DbType.String, Title);
                db.AddInParameter(dbCommand, "UrlName", DbType.String, UrlName);
                db.AddInParameter(dbCommand, "InfoDate", DbType.DateTime, InfoDate);
                db.AddInParameter(dbCommand, "PubInWebDate", DbType.DateTime, PubInWebDate);
                db.AddInParameter(dbCommand, "Author", DbType.String, Author);
                db.AddInParameter(dbCommand, "ZhuanZai", DbType.String, ZhuanZai);
                db.AddInParameter(dbCommand, "TitleSize", DbType.String, TitleSize);
                db.AddInParameter(dbCommand, "titleColor", DbType.String, titleColor);
                db.AddInParameter(dbCommand, "isShowTitle", DbType.Boolean, isShowTitle);
                db.AddInParameter(dbCommand, "OrderNum", DbType.Int32, OrderNum);
                db.AddInParameter(dbCommand, "ClickTimes", DbType.Int32, ClickTimes);
                db.AddInParameter(dbCommand, "strComment", DbType.String, strComment);
                db.AddInParameter(dbCommand, "UserGuid", DbType.String, UserGuid);
                db.AddInParameter(dbCommand, "FeedBack", DbType.Boolean, FeedBack);
                db.AddInParameter(dbCommand, "IsHtml", DbType.Boolean, IsHtml);
                db.AddInParameter(dbCommand, "TemplateUrl", DbType.String, TemplateUrl);
                db.AddInParameter(dbCommand, "SecondTitle", DbType.String, SecondTitle);
                db.AddInParameter(dbCommand, "InfoType", DbType.String, InfoType);
                db.AddInParameter(dbCommand, "TitleType", DbType.String, TitleType);
                db.AddInParameter(dbCommand, "fwdw", DbType.String, fwdw);
                db.AddInParameter(dbCommand, "fwwh", DbType.String, fwwh);
                db.AddInParameter(dbCommand, "ztc", DbType.String, ztc);
                db.AddInParameter(dbCommand, "fwrq", DbType.DateTime, fwrq);
                db.AddInParameter(dbCommand, "YouXiaoDate", DbType.DateTime, YouXiaoDate);
                db.AddInParameter(dbCommand, "InfoA", DbType.String, InfoA);
                db.AddInParameter(dbCommand, "InfoB", DbType.String, InfoB);
                db.AddInParameter(dbCommand, "InfoC", DbType.String, InfoC);
                db.AddInParameter(dbCommand, "InfoD", DbType.String, InfoD);
                db.AddInParameter(dbCommand, "IsYeWu", DbType.String, IsYeWu);
                db.AddInParameter(dbCommand, "QuYu", DbType.String, QuYu);
                db.AddInParameter(dbCommand, "ZhaoBiaoLB", DbType.String, ZhaoBiaoLB);
                db.AddInParameter(dbCommand, "CaiGouFS", DbType.String, CaiGouFS);
                db.AddInParameter(dbCommand, "OtherAttib", DbType.String, OtherAttib);
                db.AddInParameter(dbCommand, "IsYeWuZuoFei", DbType.String, IsYeWuZuoFei);
                db.AddInParameter(dbCommand, "CategoryConfigGuid", DbType.String, CategoryConfigGuid);
                db.ExecuteNonQuery(dbCommand, transaction);
            }
            else
            {
                // Oracle path: placeholders become :name, and parameters go through
                // OracleDatabase.AddParameter, which takes an explicit OracleType, size,
                // nullability and source settings for each value.
                strSqlTemp = strSql.Replace("@", ":");
                // The casts assume that an Oracle client factory means db is an OracleDatabase
                // returning OracleCommand objects; otherwise an InvalidCastException is thrown and
                // the catch below rolls back.
                OracleDatabase ora = (OracleDatabase)db;
                OracleCommand dbCommand = (OracleCommand)db.GetSqlStringCommand(strSqlTemp);

                // String sizes are taken from each value's Length, so every string argument on
                // this path must be non-null. A null throws NullReferenceException before the
                // insert runs, and the catch rolls back the deletes. InfoID is the only parameter
                // marked not nullable.
                ora.AddParameter(dbCommand, "InfoID", OracleType.NVarChar, InfoID.Length, ParameterDirection.Input, false, 0, 0, "", DataRowVersion.Default, InfoID);
                // InfoContent is bound as Clob rather than NVarChar, with its current length as
                // the size.
                ora.AddParameter(dbCommand, "InfoContent", OracleType.Clob, InfoContent.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoContent);
                // DateTime parameters are given a fixed size of 50 instead of a length taken from
                // the value.
                ora.AddParameter(dbCommand, "StartDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, StartDate);
                ora.AddParameter(dbCommand, "EndDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, EndDate);
                ora.AddParameter(dbCommand, "Title", OracleType.NVarChar, Title.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, Title);
                ora.AddParameter(dbCommand, "UrlName", OracleType.NVarChar, UrlName.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, UrlName);
                ora.AddParameter(dbCommand, "InfoDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoDate);
                ora.AddParameter(dbCommand, "PubInWebDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, PubInWebDate);
                ora.AddParameter(dbCommand, "Author", OracleType.NVarChar, Author.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, Author);
                ora.AddParameter(dbCommand, "ZhuanZai", OracleType.NVarChar, ZhuanZai.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ZhuanZai);
                ora.AddParameter(dbCommand, "TitleSize", OracleType.NVarChar, TitleSize.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, TitleSize);
                ora.AddParameter(dbCommand, "titleColor", OracleType.NVarChar, titleColor.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, titleColor);
                // Boolean flags are bound with OracleType.Byte, passing the C# bool value;
                // isShowTitle, FeedBack and IsHtml all follow this pattern.
                ora.AddParameter(dbCommand, "isShowTitle", OracleType.Byte, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, isShowTitle);
                ora.AddParameter(dbCommand, "OrderNum", OracleType.Int32, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, OrderNum);
                ora.AddParameter(dbCommand, "ClickTimes", OracleType.Int32, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ClickTimes);
                ora.AddParameter(dbCommand, "strComment", OracleType.NVarChar, strComment.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, strComment);
                ora.AddParameter(dbCommand, "UserGuid", OracleType.NVarChar, UserGuid.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, UserGuid);
                ora.AddParameter(dbCommand, "FeedBack", OracleType.Byte, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, FeedBack);
                ora.AddParameter(dbCommand, "IsHtml", OracleType.Byte, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, IsHtml);
                ora.AddParameter(dbCommand, "TemplateUrl", OracleType.NVarChar, TemplateUrl.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, TemplateUrl);
                ora.AddParameter(dbCommand, "SecondTitle", OracleType.NVarChar, SecondTitle.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, SecondTitle);
                ora.AddParameter(dbCommand, "InfoType", OracleType.NVarChar, InfoType.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoType);
                ora.AddParameter(dbCommand, "TitleType", OracleType.NVarChar, TitleType.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, TitleType);
                ora.AddParameter(dbCommand, "fwdw", OracleType.NVarChar, fwdw.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, fwdw);
                ora.AddParameter(dbCommand, "fwwh", OracleType.NVarChar, fwwh.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, fwwh);
                ora.AddParameter(dbCommand, "ztc", OracleType.NVarChar, ztc.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ztc);
                ora.AddParameter(dbCommand, "fwrq", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, fwrq);
                ora.AddParameter(dbCommand, "YouXiaoDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, YouXiaoDate);
                ora.AddParameter(dbCommand, "InfoA", OracleType.NVarChar, InfoA.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoA);
                ora.AddParameter(dbCommand, "InfoB", OracleType.NVarChar, InfoB.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoB);
                ora.AddParameter(dbCommand, "InfoC", OracleType.NVarChar, InfoC.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoC);
                ora.AddParameter(dbCommand, "InfoD", OracleType.NVarChar, InfoD.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoD);
                ora.AddParameter(dbCommand, "IsYeWu", OracleType.NVarChar, IsYeWu.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, IsYeWu);
                ora.AddParameter(dbCommand, "QuYu", OracleType.NVarChar, QuYu.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, QuYu);
                ora.AddParameter(dbCommand, "ZhaoBiaoLB", OracleType.NVarChar, ZhaoBiaoLB.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ZhaoBiaoLB);
                ora.AddParameter(dbCommand, "CaiGouFS", OracleType.NVarChar, CaiGouFS.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, CaiGouFS);
                ora.AddParameter(dbCommand, "OtherAttib", OracleType.NVarChar, OtherAttib.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, OtherAttib);
                ora.AddParameter(dbCommand, "IsYeWuZuoFei", OracleType.NVarChar, IsYeWuZuoFei.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, IsYeWuZuoFei);
                ora.AddParameter(dbCommand, "CategoryConfigGuid", OracleType.NVarChar, CategoryConfigGuid.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, CategoryConfigGuid);
                // Runs through ora with the same transaction, so the Oracle insert joins the
                // earlier deletes.
                ora.ExecuteNonQuery(dbCommand, transaction);
            }
            // Reached only when both deletes and the insert succeeded; until here, nothing is
            // visible outside the transaction.
            transaction.Commit();
            }
            catch
            {
                // Any failure undoes both deletes as well, so the previous row and its links
                // survive. The bare throw rethrows the original exception with its stack.
                transaction.Rollback();
                throw;
            }
            finally
            {
                // Runs in finally, so the connection is closed after a commit, after a rollback,
                // and when the rollback itself throws.
                connection.Close();
            }
        }


        /// <summary>
        /// Convenience overload that forwards every argument with an empty CategoryConfigGuid; on
        /// the Oracle path that parameter therefore gets size 0.
        /// </summary>
        public void Information_Insert(string InfoID,
string InfoContent,
DateTime StartDate,
DateTime EndDate,
string Title,
string UrlName,
DateTime InfoDate,
DateTime PubInWebDate,
string Author,
string ZhuanZai,
string TitleSize,
string titleColor,
bool isShowTitle,
int OrderNum,
int ClickTimes,
string strComment,
string UserGuid,
bool FeedBack,
bool IsHtml,
string TemplateUrl,
string SecondTitle,
string InfoType,
string TitleType,
string fwdw,
string fwwh,
string ztc,
DateTime fwrq,
DateTime YouXiaoDate,
string InfoA,
string InfoB,
string InfoC,
string InfoD,
string IsYeWu,
string QuYu,
string ZhaoBiaoLB,
string CaiGouFS,
string OtherAttib,
string IsYeWuZuoFei)
        {
            Information_Insert(InfoID, InfoContent, StartDate, EndDate, Title, UrlName,
            InfoDate, PubInWebDate, Author, ZhuanZai, TitleSize, titleColor, isShowTitle,
            OrderNum, ClickTimes, strComment, UserGuid, FeedBack, IsHtml, TemplateUrl,
            SecondTitle, InfoType, TitleType, fwdw, fwwh, ztc, fwrq, YouXiaoDate, InfoA, InfoB, InfoC, InfoD, IsYeWu, QuYu,
            ZhaoBiaoLB, CaiGouFS, OtherAttib, IsYeWuZuoFei, "");
        }



        /// <summary>
        /// Full save: the same delete-and-insert as above, plus OUGuid and OUCode from the current
        /// web request and a category link row, all in one transaction. DBCat is used only to look
        /// up the category by its number.
        /// </summary>
        public void Information_Insert(string InfoID,
        string InfoContent,
        DateTime StartDate,
        DateTime EndDate,
        string Title,
        string UrlName,
        DateTime InfoDate,
        DateTime PubInWebDate,
        string Author,
        string ZhuanZai,
        string TitleSize,
        string titleColor,
        bool isShowTitle,
        int OrderNum,
        int ClickTimes,
        string strComment,
        string UserGuid,
        bool FeedBack,
        bool IsHtml,
        string TemplateUrl,
        string SecondTitle,
        string InfoType,
        string TitleType,
        string fwdw,
        string fwwh,
        string ztc,
        DateTime fwrq,
        DateTime YouXiaoDate,
        string InfoA,
        string InfoB,
        string InfoC,
        string InfoD,
        string IsYeWu,
        string QuYu,
        string ZhaoBiaoLB,
        string CaiGouFS,
        string OtherAttib,
        string IsYeWuZuoFei,
        string CategoryConfigGuid,
        string CategoryNum,
        int InfoStatusCode,
        Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana DBCat)
        {
            DbConnection connection = db.CreateConnection();
            connection.Open();
            DbTransaction transaction = connection.BeginTransaction();
            try
            {
            //如果之前有可以先删除
            Information_Delete(InfoID, transaction);
            WebDB_Info_InCategory_Delete(InfoID, transaction);


            string strSql;


            strSql = "INSERT INTO WebDB_Information(InfoID,InfoContent,StartDate,EndDate,Title,UrlName,InfoDate,PubInWebDate,Author,ZhuanZai,TitleSize,titleColor,";
            strSql += "isShowTitle,OrderNum,ClickTimes,strComment,UserGuid,FeedBack,IsHtml,TemplateUrl,SecondTitle,InfoType,TitleType,fwdw,fwwh,ztc,fwrq,YouXiaoDate,InfoA,InfoB";
            // Extends the column list with OUGuid and OUCode. TimingPublishDate now has its own
            // placeholder but is still bound below to the StartDate value.
            strSql += ",InfoC,InfoD,IsYeWu,QuYu,ZhaoBiaoLB,CaiGouFS,OtherAttib,IsYeWuZuoFei,CategoryConfigGuid,TimingPublishDate,OUGuid,OUCode)";
            strSql += " VALUES(@InfoID,@InfoContent,@StartDate,@EndDate,@Title,@UrlName,@InfoDate,@PubInWebDate,@Author,@ZhuanZai,@TitleSize,@titleColor,@isShowTitle,@OrderNum,";
            strSql += "@ClickTimes,@strComment,@UserGuid,@FeedBack,@IsHtml,@TemplateUrl,@SecondTitle,@InfoType,@TitleType,@fwdw,@fwwh,@ztc,@fwrq,@YouXiaoDate,@InfoA,";
            strSql += "@InfoB,@InfoC,@InfoD,@IsYeWu,@QuYu,@ZhaoBiaoLB,@CaiGouFS,@OtherAttib,@IsYeWuZuoFei,@CategoryConfigGuid,@TimingPublishDate,@OUGuid,@OUCode) ";


            string strSqlTemp = strSql;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            {
                DbCommand dbCommand = db.GetSqlStringCommand(strSqlTemp);
                db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
                db.AddInParameter(dbCommand, "InfoContent", DbType.String, InfoContent);
                db.AddInParameter(dbCommand, "StartDate", DbType.DateTime, StartDate);
                db.AddInParameter(dbCommand, "EndDate", DbType.DateTime, EndDate);
                db.AddInParameter(dbCommand, "Title", DbType.String, Title);
                db.AddInParameter(dbCommand, "UrlName", DbType.String, UrlName);
                db.AddInParameter(dbCommand, "InfoDate", DbType.DateTime, InfoDate);
                db.AddInParameter(dbCommand, "PubInWebDate", DbType.DateTime, PubInWebDate);
                db.AddInParameter(dbCommand, "Author", DbType.String, Author);
                db.AddInParameter(dbCommand, "ZhuanZai", DbType.String, ZhuanZai);
                db.AddInParameter(dbCommand, "TitleSize", DbType.String, TitleSize);
                db.AddInParameter(dbCommand, "titleColor", DbType.String, titleColor);
                db.AddInParameter(dbCommand, "isShowTitle", DbType.Boolean, isShowTitle);
                db.AddInParameter(dbCommand, "OrderNum", DbType.Int32, OrderNum);
                db.AddInParameter(dbCommand, "ClickTimes", DbType.Int32, ClickTimes);
                db.AddInParameter(dbCommand, "strComment", DbType.String, strComment);
                db.AddInParameter(dbCommand, "UserGuid", DbType.String, UserGuid);
                db.AddInParameter(dbCommand, "FeedBack", DbType.Boolean, FeedBack);
                db.AddInParameter(dbCommand, "IsHtml", DbType.Boolean, IsHtml);
                db.AddInParameter(dbCommand, "TemplateUrl", DbType.String, TemplateUrl);
                db.AddInParameter(dbCommand, "SecondTitle", DbType.String, SecondTitle);
                db.AddInParameter(dbCommand, "InfoType", DbType.String, InfoType);
                db.AddInParameter(dbCommand, "TitleType", DbType.String, TitleType);
                db.AddInParameter(dbCommand, "fwdw", DbType.String, fwdw);
                db.AddInParameter(dbCommand, "fwwh", DbType.String, fwwh);
                db.AddInParameter(dbCommand, "ztc", DbType.String, ztc);
                db.AddInParameter(dbCommand, "fwrq", DbType.DateTime, fwrq);
                db.AddInParameter(dbCommand, "YouXiaoDate", DbType.DateTime, YouXiaoDate);
                db.AddInParameter(dbCommand, "InfoA", DbType.String, InfoA);
                db.AddInParameter(dbCommand, "InfoB", DbType.String, InfoB);
                db.AddInParameter(dbCommand, "InfoC", DbType.String, InfoC);
                db.AddInParameter(dbCommand, "InfoD", DbType.String, InfoD);
                db.AddInParameter(dbCommand, "IsYeWu", DbType.String, IsYeWu);
                db.AddInParameter(dbCommand, "QuYu", DbType.String, QuYu);
                db.AddInParameter(dbCommand, "ZhaoBiaoLB", DbType.String, ZhaoBiaoLB);
                db.AddInParameter(dbCommand, "CaiGouFS", DbType.String, CaiGouFS);
                db.AddInParameter(dbCommand, "OtherAttib", DbType.String, OtherAttib);
                db.AddInParameter(dbCommand, "IsYeWuZuoFei", DbType.String, IsYeWuZuoFei);
                db.AddInParameter(dbCommand, "CategoryConfigGuid", DbType.String, CategoryConfigGuid);
                db.AddInParameter(dbCommand, "TimingPublishDate", DbType.DateTime, StartDate);

                // Outside a web request, HttpContext.Current is null and both OU columns get the
                // empty string. Inside one, the object stored under the session key OUGuid is
                // passed as is, which is null when the key is absent.
                db.AddInParameter(dbCommand, "OUGuid", DbType.String, HttpContext.Current == null ? "" : HttpContext.Current.Session["OUGuid"]);
                // ContextHelper.GetOUCode is called only when a request exists, so background
                // callers never reach it.
                db.AddInParameter(dbCommand, "OUCode", DbType.String, HttpContext.Current == null ? "" : ContextHelper.GetOUCode());
                db.ExecuteNonQuery(dbCommand, transaction);
            }
            else
            {
                // Oracle path, built the same way as in the shorter overload, so every string
                // argument must again be non-null.
                strSqlTemp = strSql.Replace("@", ":");
                OracleDatabase ora = (OracleDatabase)db;
                OracleCommand dbCommand = (OracleCommand)db.GetSqlStringCommand(strSqlTemp);

                ora.AddParameter(dbCommand, "InfoID", OracleType.NVarChar, InfoID.Length, ParameterDirection.Input, false, 0, 0, "", DataRowVersion.Default, InfoID);
                ora.AddParameter(dbCommand, "InfoContent", OracleType.Clob, InfoContent.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoContent);
                ora.AddParameter(dbCommand, "StartDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, StartDate);
                ora.AddParameter(dbCommand, "EndDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, EndDate);
                ora.AddParameter(dbCommand, "Title", OracleType.NVarChar, Title.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, Title);
                ora.AddParameter(dbCommand, "UrlName", OracleType.NVarChar, UrlName.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, UrlName);
                ora.AddParameter(dbCommand, "InfoDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoDate);
                ora.AddParameter(dbCommand, "PubInWebDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, PubInWebDate);
                ora.AddParameter(dbCommand, "Author", OracleType.NVarChar, Author.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, Author);
                ora.AddParameter(dbCommand, "ZhuanZai", OracleType.NVarChar, ZhuanZai.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ZhuanZai);
                ora.AddParameter(dbCommand, "TitleSize", OracleType.NVarChar, TitleSize.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, TitleSize);
                ora.AddParameter(dbCommand, "titleColor", OracleType.NVarChar, titleColor.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, titleColor);
                ora.AddParameter(dbCommand, "isShowTitle", OracleType.Byte, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, isShowTitle);
                ora.AddParameter(dbCommand, "OrderNum", OracleType.Int32, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, OrderNum);
                ora.AddParameter(dbCommand, "ClickTimes", OracleType.Int32, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ClickTimes);
                ora.AddParameter(dbCommand, "strComment", OracleType.NVarChar, strComment.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, strComment);
                ora.AddParameter(dbCommand, "UserGuid", OracleType.NVarChar, UserGuid.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, UserGuid);
                ora.AddParameter(dbCommand, "FeedBack", OracleType.Byte, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, FeedBack);
                ora.AddParameter(dbCommand, "IsHtml", OracleType.Byte, 10, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, IsHtml);
                ora.AddParameter(dbCommand, "TemplateUrl", OracleType.NVarChar, TemplateUrl.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, TemplateUrl);
                ora.AddParameter(dbCommand, "SecondTitle", OracleType.NVarChar, SecondTitle.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, SecondTitle);
                ora.AddParameter(dbCommand, "InfoType", OracleType.NVarChar, InfoType.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoType);
                ora.AddParameter(dbCommand, "TitleType", OracleType.NVarChar, TitleType.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, TitleType);
                ora.AddParameter(dbCommand, "fwdw", OracleType.NVarChar, fwdw.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, fwdw);
                ora.AddParameter(dbCommand, "fwwh", OracleType.NVarChar, fwwh.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, fwwh);
                ora.AddParameter(dbCommand, "ztc", OracleType.NVarChar, ztc.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ztc);
                ora.AddParameter(dbCommand, "fwrq", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, fwrq);
                ora.AddParameter(dbCommand, "YouXiaoDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, YouXiaoDate);
                ora.AddParameter(dbCommand, "InfoA", OracleType.NVarChar, InfoA.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoA);
                ora.AddParameter(dbCommand, "InfoB", OracleType.NVarChar, InfoB.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoB);
                ora.AddParameter(dbCommand, "InfoC", OracleType.NVarChar, InfoC.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoC);
                ora.AddParameter(dbCommand, "InfoD", OracleType.NVarChar, InfoD.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, InfoD);
                ora.AddParameter(dbCommand, "IsYeWu", OracleType.NVarChar, IsYeWu.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, IsYeWu);
                ora.AddParameter(dbCommand, "QuYu", OracleType.NVarChar, QuYu.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, QuYu);
                ora.AddParameter(dbCommand, "ZhaoBiaoLB", OracleType.NVarChar, ZhaoBiaoLB.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, ZhaoBiaoLB);
                ora.AddParameter(dbCommand, "CaiGouFS", OracleType.NVarChar, CaiGouFS.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, CaiGouFS);
                ora.AddParameter(dbCommand, "OtherAttib", OracleType.NVarChar, OtherAttib.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, OtherAttib);
                ora.AddParameter(dbCommand, "IsYeWuZuoFei", OracleType.NVarChar, IsYeWuZuoFei.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, IsYeWuZuoFei);
                ora.AddParameter(dbCommand, "CategoryConfigGuid", OracleType.NVarChar, CategoryConfigGuid.Length, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, CategoryConfigGuid);
                ora.AddParameter(dbCommand, "TimingPublishDate", OracleType.DateTime, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, StartDate);

                // The OU values use a fixed size of 50 rather than a Length, so they need not be
                // non-null strings.
                ora.AddParameter(dbCommand, "OUGuid", OracleType.NVarChar, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, HttpContext.Current == null ? "" : HttpContext.Current.Session["OUGuid"]);
                ora.AddParameter(dbCommand, "OUCode", OracleType.NVarChar, 50, ParameterDirection.Input, true, 0, 0, "", DataRowVersion.Default, HttpContext.Current == null ? "" : ContextHelper.GetOUCode());
                ora.ExecuteNonQuery(dbCommand, transaction);
            }

            // Runs after the insert on the same transaction, so a failed category lookup or link
            // insert rolls back the information row too. An empty CategoryNum skips the link, and
            // the item is saved without a category.
            AddInfoCategory(InfoID, CategoryNum, InfoStatusCode, DBCat, transaction);
            transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            finally
            {
                connection.Close();
            }
        }
        /// <summary>
        /// 删除WebDB_Information表
        /// </summary>
        ///<param name="InfoID">信息ID</param>
        /// <param name="transaction">数据库事务</param>
        public void Information_Delete(string InfoID, DbTransaction transaction)
        {
            string strSql;
            strSql = "delete from WebDB_Information where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            // Runs on the caller's transaction, so the delete becomes final only when that caller
            // commits. An InfoID with no row deletes nothing.
            db.ExecuteNonQuery(dbCommand, transaction);
        }
        /// <summary>
        /// 删除WebDB_Info_InCategory表
        /// </summary>
        ///<param name="InfoID">信息ID</param>
        /// <param name="transaction">数据库事务</param>
        public void WebDB_Info_InCategory_Delete(string InfoID, DbTransaction transaction)
        {
            string strSql;
            strSql = "delete from WebDB_Info_InCategory where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            // Removes every category link of the item in the caller's transaction; one item may
            // have several such rows, and all of them go.
            db.ExecuteNonQuery(dbCommand, transaction);
        }
        /// <summary>
        ///将信息加入栏目,并设置信息状态
        /// </summary>
        /// <param name="InfoID">信息ID</param>
        /// <param name="CategoryNum">栏目编号</param>
        /// <param name="InfoStatusCode">信息状态</param>
        public void AddInfoCategory(string InfoID, string CategoryNum, int InfoStatusCode, Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana DBCat, DbTransaction transaction)
        {
            // This placeholder detail is replaced by the lookup result whenever CategoryNum is
            // non-empty. For "" the method writes nothing.
            Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category dt = new Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category();
            // Only the exact empty string skips the insert; " " passes and is trimmed to "" for
            // the lookup. A null CategoryNum passes this test and then throws at Trim.
            if (CategoryNum != "")
            {
                // The link stores the CategoryGuid and CategoryNum returned by this lookup rather
                // than the raw argument, so what gets written is whatever DBCat returns for the
                // trimmed number.
                dt = DBCat.GetDetail_Num(CategoryNum.Trim());
                string strSql;
                strSql = "INSERT INTO WebDB_Info_InCategory(InfoID,CategoryGuid,CategoryNum,InfoStatusCode,ActivityGuid) VALUES(@InfoID,@CategoryGuid,@CategoryNum,@InfoStatusCode,@ActivityGuid) ";
                string strSql2;
                if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
                { strSql2 = strSql; }
                else { strSql2 = "INSERT INTO WebDB_Info_InCategory(InfoID,CategoryGuid,CategoryNum,InfoStatusCode,ActivityGuid,SYSID) VALUES(:InfoID,:CategoryGuid,:CategoryNum,:InfoStatusCode,:ActivityGuid,SQ_WebDB_Info_InCategory.nextval)"; }

                DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
                db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
                db.AddInParameter(dbCommand, "CategoryGuid", DbType.String, dt.CategoryGuid);
                db.AddInParameter(dbCommand, "CategoryNum", DbType.String, dt.CategoryNum);
                db.AddInParameter(dbCommand, "InfoStatusCode", DbType.Int32, InfoStatusCode);
                // ActivityGuid is always written as the empty string by both AddInfoCategory
                // overloads.
                db.AddInParameter(dbCommand, "ActivityGuid", DbType.String, "");
                db.ExecuteNonQuery(dbCommand, transaction);
            }
        }

        /// <summary>
        ///将信息加入栏目,并设置信息状态
        /// </summary>
        /// <param name="InfoID">信息ID</param>
        /// <param name="CategoryNum">栏目编号</param>
        /// <param name="InfoStatusCode">信息状态</param>
        public void AddInfoCategory(string InfoID, string CategoryNum, int InfoStatusCode, Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana DBCat)
        {
            // Same lookup and insert as the transactional overload, but the command runs without a
            // transaction, so the link commits on its own and cannot be rolled back with an
            // information row.
            Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category dt = new Alvorio.WebbuilderInfo.Bizlogic.Category.Detail_WebDB_Category();
            if (CategoryNum != "")
            {
                dt = DBCat.GetDetail_Num(CategoryNum.Trim());
                string strSql;
                strSql = "INSERT INTO WebDB_Info_InCategory(InfoID,CategoryGuid,CategoryNum,InfoStatusCode,ActivityGuid) VALUES(@InfoID,@CategoryGuid,@CategoryNum,@InfoStatusCode,@ActivityGuid) ";
                string strSql2;
                if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
                { strSql2 = strSql; }
                else { strSql2 = "INSERT INTO WebDB_Info_InCategory(InfoID,CategoryGuid,CategoryNum,InfoStatusCode,ActivityGuid,SYSID) VALUES(:InfoID,:CategoryGuid,:CategoryNum,:InfoStatusCode,:ActivityGuid,SQ_WebDB_Info_InCategory.nextval)"; }

                DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
                db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
                db.AddInParameter(dbCommand, "CategoryGuid", DbType.String, dt.CategoryGuid);
                db.AddInParameter(dbCommand, "CategoryNum", DbType.String, dt.CategoryNum);
                db.AddInParameter(dbCommand, "InfoStatusCode", DbType.Int32, InfoStatusCode);
                db.AddInParameter(dbCommand, "ActivityGuid", DbType.String, "");
                db.ExecuteNonQuery(dbCommand);
            }
        }

        /// <summary>
        /// 插入所有站点信息到栏目
        /// </summary>
        /// <param name="CurrSiteGuid">当前站点Guid</param>
        /// <param name="InfoID">信息ID</param>
        /// <param name="InfoStatusCode">信息状态码</param>
        /// <param name="CategoryNum">栏目编码</param>
        /// <param name="transaction">数据库事务</param>
        public void InsertAllSiteInfoInCategroy(string CurrSiteGuid, string InfoID, int InfoStatusCode, string CategoryNum, DbTransaction transaction)
        {
            Alvorio.WebbuilderInfo.Bizlogic.Information.DB_Info_InCategory DBInfoInCat = new Alvorio.WebbuilderInfo.Bizlogic.Information.DB_Info_InCategory(CurrSiteGuid);
            // Builds its own DB_CategoryMana for CurrSiteGuid, so the name is looked up in that
            // site's categories rather than through any caller-supplied object.
            Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana DBCategory = new Alvorio.WebbuilderInfo.Bizlogic.Category.DB_CategoryMana(CurrSiteGuid);
            // The number is used untrimmed here, and CategoryName is read directly from the lookup
            // result.
            string CategoryName = DBCategory.GetDetail_Num(CategoryNum).CategoryName;
            // Every row written through this entry point has IsTop false and an empty
            // ActivityGuid.
            InsertAllSiteInfoInCate(CurrSiteGuid, InfoID, CategoryNum, CategoryName, false, InfoStatusCode, "", transaction);
        }

        /// <summary>
        ///插入所有站点信息到栏目主表
        /// </summary>
        /// <param name="SiteGuid">站点guid</param>
        /// <param name="InfoID">信息ID</param>
        /// <param name="CategoryNum">栏目编号</param>
        /// <param name="CategoryName">栏目名称</param>
        /// <param name="IsTop">是否置顶</param>
        /// <param name="InfoStatusCode">信息状态</param>
        /// <param name="ActivityGuid">专题Guid</param>
        private void InsertAllSiteInfoInCate(string SiteGuid, string InfoID, string CategoryNum, string CategoryName, bool IsTop, int InfoStatusCode, string ActivityGuid, DbTransaction transaction)
        {
            string strSql;
            // INSERT…SELECT writes one WebDB_AllSiteInfo_InCategory row per WebDB_Info_InCategory
            // row with this InfoID, copying that row's SysID into SRC_SysID; every other column
            // comes from the parameters. An item with two links yields two rows with the same
            // CategoryNum but different SRC_SysID values. With no link rows, nothing is inserted,
            // so the links must already exist, either earlier in the same transaction or committed
            // before.
            strSql = "INSERT INTO WebDB_AllSiteInfo_InCategory(SiteGuid,InfoID,CategoryNum,CategoryName,IsTop,InfoStatusCode,ActivityGuid,SRC_SysID) SELECT @SiteGuid,@InfoID,@CategoryNum,@CategoryName,@IsTop,@InfoStatusCode,@ActivityGuid,SysID FROM WebDB_Info_InCategory WHERE InfoID=@InfoID ";

            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = "INSERT INTO WebDB_AllSiteInfo_InCategory(SiteGuid,InfoID,CategoryNum,CategoryName,IsTop,InfoStatusCode,ActivityGuid,SRC_SysID) SELECT :SiteGuid,:InfoID,:CategoryNum,:CategoryName,:IsTop,:InfoStatusCode,:ActivityGuid,SysID FROM WebDB_Info_InCategory WHERE InfoID=:InfoID"; }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "SiteGuid", DbType.String, SiteGuid);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.AddInParameter(dbCommand, "CategoryNum", DbType.String, CategoryNum);
            db.AddInParameter(dbCommand, "CategoryName", DbType.String, CategoryName);
            // IsTop is bound as DbType.Boolean; InsertAllSiteInfoInCategroy always passes false.
            db.AddInParameter(dbCommand, "IsTop", DbType.Boolean, IsTop);
            db.AddInParameter(dbCommand, "InfoStatusCode", DbType.Int32, InfoStatusCode);
            db.AddInParameter(dbCommand, "ActivityGuid", DbType.String, ActivityGuid);
            db.ExecuteNonQuery(dbCommand, transaction);
        }


        /// <summary>
        /// 删除WebDB_Information表
        /// </summary>
        /// <param name="InfoID">信息ID</param>
        public void Information_Delete(string InfoID)
        {
            // Non-transactional twin of the delete above; it runs and commits immediately on its
            // own, so callers needing atomicity must use the transaction overload.
            string strSql;
            strSql = "delete from WebDB_Information where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// 删除WebDB_Info_InCategory表
        /// </summary>
        /// <param name="InfoID">信息ID</param>
        public void WebDB_Info_InCategory_Delete(string InfoID)
        {
            // Non-transactional removal of all category links of one item, committed at once.
            string strSql;
            strSql = "delete from WebDB_Info_InCategory where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Deletes the single attachment row with this AttachID; the item's other attachments stay.
        /// </summary>
        public void WebDB_Info_Upfiles_Delete(string AttachID)
        {
            string strSql;
            strSql = "delete from WebDB_Info_Upfiles where AttachID=@AttachID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "AttachID", DbType.String, AttachID);
            db.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Deletes every attachment row of one item, keyed by InfoID rather than AttachID.
        /// </summary>
        public void WebDB_Info_Upfiles_DeleteByInfoID(string InfoID)
        {
            string strSql;
            strSql = "delete from WebDB_Info_Upfiles where InfoID=@InfoID";
            string strSql2;
            if (db.DbProviderFactory.ToString() != OracleProviderFactoryName)
            { strSql2 = strSql; }
            else { strSql2 = strSql.Replace("@", ":"); }

            DbCommand dbCommand = db.GetSqlStringCommand(strSql2);
            db.AddInParameter(dbCommand, "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(dbCommand);
        }


        /// <summary>
        /// Writes an attachment's metadata row. It deletes any row with the same AttachID first, so
        /// repeated calls leave one row, but the delete and the insert run as separate statements
        /// without a transaction.
        /// </summary>
        public void Insert_WebDB_Info_UpfilesForNoContent(string AttachID, string infoid, string filename, string StorageType, string FilePath, string contentType, string fileProperty, string length, string uploadDate, string IsHeadPic, string OrderNum)
        {
            WebDB_Info_Upfiles_Delete(AttachID);

            string strSql;
            strSql = "INSERT INTO WebDB_Info_Upfiles(AttachID,infoid,filename,StorageType,FilePath,contentType,fileProperty,length,uploadDate,IsHeadPic,OrderNum)";
            strSql += " VALUES(@AttachID,@infoid,@filename,@StorageType,@FilePath,@contentType,@fileProperty,@length,@uploadDate,@IsHeadPic,@OrderNum) ";
            // The char overload of Replace has the same effect as the string form used elsewhere:
            // every @ becomes a colon for Oracle.
            string strSqlTemp = db.DbProviderFactory.ToString() != OracleProviderFactoryName ? strSql : strSql.Replace('@', ':');
            DbCommand dbCommand = db.GetSqlStringCommand(strSqlTemp);
            db.AddInParameter(dbCommand, "AttachID", DbType.String, AttachID);
            db.AddInParameter(dbCommand, "infoid", DbType.String, infoid);
            db.AddInParameter(dbCommand, "filename", DbType.String, filename);
            db.AddInParameter(dbCommand, "StorageType", DbType.String, StorageType);
            db.AddInParameter(dbCommand, "FilePath", DbType.String, FilePath);
            db.AddInParameter(dbCommand, "contentType", DbType.String, contentType);
            db.AddInParameter(dbCommand, "fileProperty", DbType.String, fileProperty);
            db.AddInParameter(dbCommand, "length", DbType.String, length);
            // uploadDate, IsHeadPic and OrderNum arrive as strings but are bound as DateTime and
            // Int32, so they must hold text convertible to those types.
            db.AddInParameter(dbCommand, "uploadDate", DbType.DateTime, uploadDate);
            db.AddInParameter(dbCommand, "IsHeadPic", DbType.Int32, IsHeadPic);
            db.AddInParameter(dbCommand, "OrderNum", DbType.Int32, OrderNum);
            db.ExecuteNonQuery(dbCommand);
        }
        /// <summary>
        /// Turns a day count and a start-date string into the string that DB_ChangDi.GetNextDays
        /// returns for them, or "" when the date cannot be handled.
        /// </summary>
        public string CheckDate(string DefaultPublishDay, string StratDate)
        {
            string result = "";
            int Days = 0;
            // An empty DefaultPublishDay means 0 days. Any other text goes through Convert.ToInt32
            // outside the try, so "abc" throws FormatException to the caller, while null converts
            // to 0.
            if ("".Equals(DefaultPublishDay))
            {
                Days = 0;
            }
            else
            { Days = Convert.ToInt32(DefaultPublishDay); }
            try
            {
                // A date that fails to parse, or any exception from GetNextDays, lands in the
                // empty catch, and the method returns "".
                DateTime dt = Convert.ToDateTime(StratDate);
                result =
                    new Alvorio.ZtbMis.Bizlogic.Sys.DB_ChangDi().GetNextDays(dt, Days);
                 
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// 通过WebDB_Information，WebDB_Info_InCategory获取数据
        /// </summary>
        /// <param name="UserGuid">UserGuid是否为空</param>
        ///<param name="Title">标题</param>
        ///<param name="FromDate">开始时间</param>
        ///<param name="ToDate">结束时间</param>
        ///<param name="InfoStatusCode">信息状态</param>
        /// <param name="CategoryNumList">获取所有父级编码例如获取001001009的列表为001001009，001001，001</param>
        /// <param name="PageSize">页面大小</param>
        /// <param name="CurrentPageIndex">当前页面</param>
        /// <param name="TotalNum">总数</param>
        /// <returns>更新后的datatable类型数据</returns>
        public DataTable GetData_Page(string UserGuid, string Title, string FromDate, string ToDate, string InfoStatusCode, string CategoryNumList, int PageSize, int CurrentPageIndex, out int TotalNum)
        {
            // Two filters are built in parallel: Condition for the non-Oracle provider and where
            // for Oracle. They differ only in the date comparisons and the string-concatenation
            // operator. Both start with CategoryNum is not null, so every later clause can begin
            // with and.
            string Condition = " where CategoryNum is not null ";
            string where = " where CategoryNum is not null ";
            // Each filter applies only when its argument is not the exact empty string. A null
            // UserGuid is not empty and produces UserGuid = '', because EscapeSql maps null to "".
            if (UserGuid != "")
            {
                Condition += " and UserGuid = '" + EscapeSql(UserGuid) + "'";
                where += " and UserGuid = '" + EscapeSql(UserGuid) + "'";
            }
            if (Title != "")
            {
                // Title goes through common.strReplaceSql instead of EscapeSql and is wrapped in %
                // for a substring match.
                Condition += " and Title like '%" + Alvorio.Frame.Bizlogic.common.strReplaceSql(Title) + "%'";
                where += " and Title like '%" + Alvorio.Frame.Bizlogic.common.strReplaceSql(Title) + "%'";
            }
            if (FromDate != "")
            {
                // The non-Oracle filter compares PubInWebDate with the text "FromDate 00:00:00",
                // while the Oracle filter parses that text with the format YYYY-MM-DD HH24:MI:SS,
                // so FromDate must be given in YYYY-MM-DD form.
                Condition += " and PubInWebDate >='" + EscapeSql(FromDate) + " 00:00:00'";
                where += " and PubInWebDate >=TO_DATE('" + EscapeSql(FromDate) + " 00:00:00','YYYY-MM-DD HH24:MI:SS')";
            }
            if (ToDate != "")
            {
                // Appending 23:59:59 to ToDate makes the filter include items published at any
                // time on that last day.
                Condition += " and PubInWebDate <='" + EscapeSql(ToDate) + " 23:59:59'";
                where += " and PubInWebDate <=TO_DATE('" + EscapeSql(ToDate) + " 23:59:59','YYYY-MM-DD HH24:MI:SS')";
            }

            if (InfoStatusCode != "")
            {
                // The status is compared as a quoted text literal rather than as a number.
                Condition += " and InfoStatusCode='" + EscapeSql(InfoStatusCode) + "'";
                where += " and InfoStatusCode='" + EscapeSql(InfoStatusCode) + "'";
            }

            if (CategoryNumList != "")
            {
                // This LIKE is reversed: a row matches when its CategoryNum occurs inside the
                // supplied list. With the list 001001009,001001,001, rows numbered 001001009,
                // 001001 or 001 match, so items of the category and its ancestors are returned. A
                // row numbered 009 also matches, because 001001009 contains it. Concatenation uses
                // + for the non-Oracle provider and || for Oracle.
                Condition += " and '" + EscapeSql(CategoryNumList) + "' like '%'+CategoryNum + '%'";
                where += " and '" + EscapeSql(CategoryNumList) + "' like '%'||CategoryNum||'%'";
            }

            // The same provider test as elsewhere picks which of the two filters is sent; each
            // still starts with its own where keyword.
            string strwhere = db.DbProviderFactory.ToString() != OracleProviderFactoryName ? Condition : where;
            // An out parameter must be assigned before it is passed on by ref, so TotalNum starts
            // at 0 and the paging helper can then set it.
            TotalNum = 0;
            // Paging is delegated to Tools.GetData_Page over View_InfoMain with key SysID, the
            // chosen filter and the order IsTop desc, OrderNum desc, InfoDate desc, SysID desc.
            // PageSize and CurrentPageIndex are passed through unchanged.
            DataTable dt = new Alvorio.WebbuilderInfo.Bizlogic.Tools().GetData_Page(ConnectionString, "*",
                    PageSize, CurrentPageIndex, "View_InfoMain", "SysID", strwhere, "order by IsTop desc,  OrderNum desc, InfoDate desc,SysID desc", ref TotalNum);
            return dt;
        }
    }


}
