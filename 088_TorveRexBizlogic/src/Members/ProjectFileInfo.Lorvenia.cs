// Written for TorveRex.Bizlogic from the area ProjectFileInfo of 061 (lorvenia), which
// 029 and the out-of-build 088 ProjectFileInfo.cs/.2.cs call the same way: the project database version
// a new project records, the tender's further bills, the conditions context and the
// file-name cleaning as an extension of string.
using System;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// The layout version a project made now records (ProjectInfor.DBVersion; the areas' CheckDBVersion
        /// upgrades from it on opening): the tool's version (BasicDB.BanBenHao) when it is one, else this
        /// program's version.
        /// </summary>
        public virtual string GetProjectDBVersion(string AreaName, string UseZBTempCode)
        {
            Version v;
            string banBenHao = (context.BasicDB.BanBenHao ?? "").TrimStart('V', 'v');
            if (Version.TryParse(banBenHao, out v))
            {
                return v.ToString();
            }
            return (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ProjectFileInfo).Assembly).GetName().Version.ToString();
        }

        /// <summary>
        /// Stores the further bills of a tender with several (TBContext.MQDType other than Normal), for
        /// clarification round dyNum. The areas with several bills hold where they are; none here.
        /// </summary>
        public virtual void InsertMutipleQDFiles(ZBFileInfo zbInfo, int dyNum = 0)
        {
        }
    }

    public partial class TBContext
    {
        ConditionContext m_CondtionContext;

        /// <summary>The tender's conditions of the open project.</summary>
        public ConditionContext CondtionContext
        {
            get { return m_CondtionContext ?? (m_CondtionContext = new ConditionContext()); }
            set { m_CondtionContext = value; }
        }
    }

    /// <summary>
    /// The conditions (GetPerConditions) read for a region and tender template when a project or a
    /// clarification is opened. What they hold is in no source and nothing reads them: the context keeps
    /// the region and template they were asked for.
    /// </summary>
    public class ConditionContext
    {
        public string AreaName { get; private set; } = "";

        public string UseZBTempCode { get; private set; } = "";

        public void GetPerConditions(string AreaName, string UseZBTempCode)
        {
            this.AreaName = AreaName ?? "";
            this.UseZBTempCode = UseZBTempCode ?? "";
        }
    }
}

namespace TorveRex.Bizlogic
{
    /// <summary>ComFunction.ReplaceFileName as a member of the text (061 lorvenia ProjectFileInfo).</summary>
    public static class FileNameExtensions
    {
        public static string ReplaceFileName(this string name)
        {
            return ComFunction.ReplaceFileName(name);
        }
    }
}
