// Own code written for the build: the province's control-price file (招标控制价文件) as ReceiveKzjViewModel lists it
// (LstGcZb); no part holds it. It adds nothing to 077's bid file.
using Alvorio.WPF.ZaoJia.Core.Model.Ztb;

namespace Alvorio.Provice.ZenbeNo.Model
{
    public class ZtbFile_Hun : ZtbFile
    {
    }
}
