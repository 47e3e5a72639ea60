// Written from its callers in this part (DatabaseOperate, ImageOperate,
// LogOperate, ApplicationOperate) and in 011: the framework's enumerations.
namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 框架枚举
    /// </summary>
    public class AlvorioEnum
    {
        /// <summary>
        /// 数据库类型
        /// </summary>
        public enum DBType
        {
            SQLServer,
            Oracle,
            OleDB
        }

        /// <summary>
        /// 水印位置
        /// </summary>
        public enum ImagePosition
        {
            TopLeft,
            TopRigth,
            BottomLeft,
            BottomRight
        }

        /// <summary>
        /// 日志文件周期
        /// </summary>
        public enum LogFileType
        {
            LogDay,
            LogMonth,
            LogYear
        }

        /// <summary>
        /// 缩略图方式: Cut 指定高宽缩放, H 指定高度, W 指定宽度, HW 指定高宽裁减
        /// </summary>
        public enum ThumbnailMode
        {
            Cut,
            H,
            W,
            HW
        }

        /// <summary>
        /// 排序方式 (0 升序, 1 降序)
        /// </summary>
        public enum OrderByType
        {
            Asc,
            Desc
        }
    }
}
