/*
 * Gives the 瑞安 area its own ProjectFileInfo type: it derives from the Zhejiang province
 * ProjectFileInfo and adds nothing beyond a constructor that calls the base one.
 */
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.浙江省.Data;
using System.IO.Compression;
using Alvorio.Data.DBException;
using TorveRex.Bizlogic.浙江省.PsgSignManger;
using NorvoBex.CA;
using NorvoBex.util;
using TorveRex.Bizlogic.法律文件.瑞安;

namespace TorveRex.Bizlogic.瑞安
{
    public class ProjectFileInfo : TorveRex.Bizlogic.浙江省.ProjectFileInfo
    {
        public ProjectFileInfo()
            : base()
        {
        }
    }
}
