/*
 * Keeps one shared dictionary that maps function codes to InfoBase pairs, each holding a tender
 * context and a BasicDB. CreateInstance must run first: it replaces the static dictionary and
 * seeds a "Default" entry from the global singletons. Init then adds one entry per code, each with
 * its own initialised context and a fresh database flagged as function-specific.
 */
using System.Collections.Generic;
using TorveRex.Bizlogic.Helper;
using Alvorio.Ztb.ApiClient;
using File = System.IO.File;
using System.IO;
namespace TorveRex.Bizlogic.@global
{
    /// <summary>
    /// 功能信息词典
    /// </summary>
    public class FunctionContext : Dictionary<string, InfoBase>
    {
        static FunctionContext m_Instance;

        /// <summary>
        ///  功能信息词典
        /// </summary>
        public FunctionContext CreateInstance()
        {
            // Each call discards every entry added earlier, because the static field is replaced
            // rather than reused.
            m_Instance = new FunctionContext();
            InfoBase ib = new InfoBase();
            ib.QDContext = TBContext.Instance.QDContext;
            ib.BasicDB = BasicDB.Instance;
            m_Instance.Add("Default", ib);
            return m_Instance;
        }

        /// <summary>
        ///  功能信息词典
        /// </summary>
        public void Init(string key)
        {
            // Init throws on a null dictionary if CreateInstance never ran; a code already present
            // is left untouched, so repeated calls for one code add nothing.
            if (m_Instance.ContainsKey(key))
            {
                return;
            }
            InfoBase ib = new InfoBase();
            TBQDBase qdContext = new TBQDBase().CreateInstance();
            qdContext.FuncCode = key;
            qdContext.Init(TBContext.Instance);
            ib.QDContext = qdContext;
            ib.BasicDB = BasicDB.CreateNewInstance();
            ib.BasicDB.IsFuncContextSpecific = true;
            m_Instance.Add(key, ib);
        }
    }
    public class InfoBase
    {
        TBQDBase qdContext;
        /// <summary>
        /// 招标上下文
        /// </summary>
        public TBQDBase QDContext
        {
            get { return this.qdContext; }
            set { this.qdContext = value; }
        }

        BasicDB basicDB;
        /// <summary>
        ///   本地数据库（Basicdata）
        /// </summary>
        public BasicDB BasicDB
        {
            get { return this.basicDB; }
            set { this.basicDB = value; }
        }
    }
}
