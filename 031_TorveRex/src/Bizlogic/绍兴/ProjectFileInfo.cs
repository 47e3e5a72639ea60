/*
 * Provides the 绍兴 area's project file information class by inheriting the Zhejiang province class
 * unchanged, with only a constructor that calls the base one.
 */
using TorveRex.Bizlogic.浙江省.Data;
using Alvorio.Data.DBException;
using TorveRex.Bizlogic.浙江省.PsgSignManger;
using NorvoBex.util;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.绍兴
{
    public class ProjectFileInfo : TorveRex.Bizlogic.浙江省.ProjectFileInfo
    {
        public ProjectFileInfo()
            : base()
        {
        }

    }
}
