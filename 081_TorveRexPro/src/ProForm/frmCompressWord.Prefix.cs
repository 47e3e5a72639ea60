// Own code of TorveRex.Pro written for the build: frmCompressWord.TempWordPreFixAdd, the prefix a working copy of a
// Word file carries in its name, which the window takes off to find the original it checks for being
// open. No part gives it (nor makes such copies): the name as text, chosen (it must not be empty).
namespace TorveRex.Pro.ProForm
{
    public partial class frmCompressWord
    {
        private const string TempWordPreFixAdd = "TempWordPreFixAdd";
    }
}
