/*
 * Provides the 乐清 area's project file information class by inheriting the Zhejiang province class
 * unchanged, with only a constructor that calls the base one.
 */
namespace TorveRex.Bizlogic.乐清 {
    using Data;
    using NorvoBex.util;
    using TorveRex.Bizlogic.@global;
    using TorveRex.Bizlogic.浙江省.PsgSignManger;
    using Alvorio.Data.DBException;

    public class ProjectFileInfo : TorveRex.Bizlogic.浙江省.ProjectFileInfo {
        public ProjectFileInfo()
            : base() {
        }
    }
}
