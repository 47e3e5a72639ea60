// Own code written for the build: what the cloud batch-archive window (089 Cloud/PiLiangCunDang) reads of a project
// file, its unit projects and its project record: the owner and sign-in, its path relative to the cloud folder,
// its kind (TY 2: eco), its cloud folder and local path, and the project tree (ID/PID, the parent project). No part
// holds them; written from that caller.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        /// <summary>The file's owner as shown ("文件所有者：" may lead it).</summary>
        public string user_name { get; set; }
        public string TelePhone { get; set; }
        public string password { get; set; }
        public string relative_path { get; set; }
        /// <summary>The project's kind: 2 an eco project, otherwise a traditional one.</summary>
        public int TY { get; set; }
        public ZaoJia_Project zaojiaProject { get; set; } = new ZaoJia_Project();
    }

    public partial class ZaoJia_Property
    {
        public int ID { get; set; }
        public int PID { get; set; }
        /// <summary>The cloud folder the project is stored under.</summary>
        public string FolderPath { get; set; }
        public string LocalPath { get; set; }
        public string Annotation { get; set; }
        public ZaoJia_Project ZaoJiaProject { get; set; }
    }

    public partial class ZaoJia_Project
    {
        public string Name { get; set; }
        /// <summary>The project this one is a sub-project of; null (or ID 0) for a top-level one.</summary>
        public ZaoJia_Project Parent { get; set; }
        /// <summary>The project's creation date as text.</summary>
        public string XY_Date { get; set; }
    }
}
