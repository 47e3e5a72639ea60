// Written for TorveRex.Bizlogic: the core of ProjectFileInfo, the open project (its working
// database TemplatePath\Project.db3, unpacked from the project file). No part holds this core; the
// fragments ProjectFileInfo.*.cs build on it. Written from the callers: the project record
// (CurrentProject, table ProjectInfor), the SQL helpers the module forms call on the project database
// (ExecuteDataView/ExecuteToInt/ExecuteToString/ExecuteNonQuery with an optional parameter object),
// the key/value table ProjectInforEx (KeyName, KeyValue, ExternVal) and OpenProject. The file and PDF
// storage members (GetFile, SaveFile, GetFileByFileType, SavePDF ...) are in ProjectFileInfo.Files.cs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>The program's context.</summary>
        public TBContext context;

        /// <summary>The project record (row of table ProjectInfor).</summary>
        protected Entities.ProjectInfor m_currentProject;

        /// <summary>The project record; null when no project is open.</summary>
        public Entities.ProjectInfor CurrentProject
        {
            get { return m_currentProject; }
            set { m_currentProject = value; }
        }

        /// <summary>Working database of the open project (TemplatePath + Project.db3).</summary>
        public string ProjectFile { get; set; }

        /// <summary>Name of the project file, without its folder and suffix (the backups and bid files are named after it).</summary>
        public string ProjectName { get; set; }

        /// <summary>True while the project is saved by the automatic backup.</summary>
        public bool IsAutoSaveProject { get; set; }

        /// <summary>Database object of the project database.</summary>
        public virtual Database GetDataBase()
        {
            return Connection.GetDataBase(ProjectFile, "", ProviderType.Sqlite);
        }

        /// <summary>An unopened connection to the project database.</summary>
        public virtual IDbConnection GetDbConnection()
        {
            return Connection.GetDbConnection(ProjectFile, "", ProviderType.Sqlite);
        }

        DB GetDB()
        {
            return new DB(ProjectFile, "", ProviderType.Sqlite);
        }

        /// <summary>Rows of a query; param's properties are the @parameters.</summary>
        public virtual DataView ExecuteDataView(string strSql, object param = null)
        {
            return GetDB().ExecuteDataView(strSql, param);
        }

        public virtual int ExecuteToInt(string strSql, object param = null)
        {
            return GetDB().ExecuteToInt(strSql, param);
        }

        public virtual string ExecuteToString(string strSql, object param = null)
        {
            return GetDB().ExecuteToString(strSql, param);
        }

        public virtual void ExecuteNonQuery(string strSql, object param = null)
        {
            GetDB().ExecuteNonQuery(strSql, param);
        }

        /// <summary>A new row of a table of the project database (key field ID, a string).</summary>
        public CommonDataRow GetCommonDataRow(string tableName)
        {
            return GetCommonDataRow(tableName, "ID");
        }

        /// <summary>A new row of a table of the project database with the given string key field.</summary>
        public CommonDataRow GetCommonDataRow(string tableName, string keyField)
        {
            return new CommonDataRow(tableName, new DataField(keyField, typeof(string)), ProjectFile, "", ProviderType.Sqlite);
        }

        /// <summary>A new row written through an open connection (key field ID).</summary>
        public CommonDataRow GetCommonDataRow(string tableName, Database db, DbConnection conn)
        {
            return GetCommonDataRow(tableName, "ID", db, conn);
        }

        public CommonDataRow GetCommonDataRow(string tableName, string keyField, Database db, DbConnection conn)
        {
            return new CommonDataRow(tableName, new DataField(keyField, typeof(string)), ProjectFile, "", ProviderType.Sqlite, db, conn);
        }

        /// <summary>Value of a project setting in ProjectInforEx; "" when absent.</summary>
        public virtual string GetProjectInforEx(string keyName)
        {
            return ExecuteToString("select KeyValue from ProjectInforEx where KeyName=@KeyName", new { KeyName = keyName }) ?? "";
        }

        /// <summary>Writes a project setting into ProjectInforEx (replacing an earlier value).</summary>
        public virtual void SaveProjectExInfor(string keyName, string keyValue, string externVal = "")
        {
            ExecuteNonQuery("Delete From ProjectInforEx where KeyName =@KeyName", new { KeyName = keyName });
            ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue,ExternVal) Values (@KeyName,@KeyValue,@ExternVal)", new { KeyName = keyName, KeyValue = keyValue, ExternVal = externVal ?? "" });
        }

        /// <summary>OpenProject; IfNewPrj: the project was just created (the areas that override this
        /// then skip their progress window). The others override OpenProject(FileName), called here.</summary>
        public virtual bool OpenProject(string FileName, bool IfNewPrj)
        {
            return OpenProject(FileName);
        }

        /// <summary>
        /// Opens a project file: unpacks it (password AlvorioTB, as the program reads projects) into the
        /// emptied template folder (its temp folder, where the forms make their files, is made when absent),
        /// takes its database as the working database and reads the project record. The save folder, where
        /// the project's stored files are handed out, starts empty too: no file of another project is taken
        /// for one of this project's. False when the file holds no database or no project record.
        /// </summary>
        public virtual bool OpenProject(string FileName)
        {
            string dir = context.TemplatePath;
            DirectoryOpi.TruncateDirPath(dir, true);
            DirectoryOpi.TruncateDirPath(context.TemplateSavaPath, true);
            DirectoryOpi.Exists(context.TemplateTmpPath, true);
            new ZipFile().UnZipFile(FileName, dir, "AlvorioTB");
            string target = dir + TBContext.ProjectFolder;
            if (!File.Exists(target))
            {
                string db = null;
                foreach (string f in Directory.GetFiles(dir, "*.db3"))
                {
                    db = f;
                    break;
                }
                if (db == null)
                {
                    return false;
                }
                File.Copy(db, target, true);
            }
            ProjectFile = target;
            ProjectName = Path.GetFileNameWithoutExtension(FileName);
            List<Entities.ProjectInfor> rows = EntityHelper.ConvertDv_2_EntityList<Entities.ProjectInfor>(ExecuteDataView("select * from " + Entities.ProjectInfor.TableName));
            if (rows == null || rows.Count == 0)
            {
                return false;
            }
            m_currentProject = rows[0];
            // The steps the areas hook into, in the order of their own OpenProject (029): the file
            // must belong to the area and carry its suffix, the database is brought to the area's
            // version, and the area's own opening logic runs last.
            if (!CheckProjectArea() || !UpdateProjectSuffix(FileName))
            {
                return false;
            }
            CheckDBVersion(ProjectFile, m_currentProject.DBVersion);
            context.ProjectFilePathName = FileName;
            if (!OpenProjectExtLogic())
            {
                return false;
            }
            context.IsOpened = true;
            return true;
        }

        /// <summary>Whether the opened project file belongs to this area (an area refuses another's); true here.</summary>
        protected virtual bool CheckProjectArea()
        {
            return true;
        }

        /// <summary>Brings the project file's suffix to the area's; false refuses the file. Nothing to do here.</summary>
        protected virtual bool UpdateProjectSuffix(string m_FileName)
        {
            return true;
        }

        /// <summary>Upgrades the project database from DBVersion to the area's layout (the areas hold their upgrade scripts); none here.</summary>
        protected virtual void CheckDBVersion(string ProjectFile, string DBVersion)
        {
        }

        /// <summary>The area's own steps after the project is read; false refuses the opening. None here.</summary>
        public virtual bool OpenProjectExtLogic()
        {
            return true;
        }
    }
}
