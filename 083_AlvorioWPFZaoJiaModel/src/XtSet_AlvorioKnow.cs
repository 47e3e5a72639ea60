namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 移动端通知设置类：定义通知的设置项
    /// </summary>
    public class XtSet_AlvorioKnow
    {
        /// <summary>
        /// A field, not a property, and never initialized here, so it stays null until assigned.
        /// </summary>
        public AlvorioKnow_BasicInfo BasicInfo;
    }


    /// <summary>
    /// 基础信息类
    /// </summary>
    public class AlvorioKnow_BasicInfo
    {

        /// <summary>
        /// Every flag defaults to false, so a new instance has all notifications off.
        /// </summary>
        public bool IsGetNewAnswer { set; get; }  //获得了新的回答

        /// <summary>
        /// 是否有回答被采纳
        /// </summary>
        public bool IsAnswerAccept { set; get; }

        /// <summary>
        /// 是否有新的提问需要我来回答
        /// </summary>
        public bool IsAnswerQuestion { set; get; }

        /// <summary>
        /// 是否有新的问题
        /// </summary>
        public bool IsNewQuestion { set; get; }

        /// <summary>
        /// 是否有新的通知
        /// </summary>
        public bool IsNewInformation { set; get; }
    }
}
