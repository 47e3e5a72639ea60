// Own code written for the build: the reply record QuestionCommon fills (no part holds it); it carries the
// members QuestionCommon sets, beside the other feedback records of this namespace (PersonQ, DianZanQ, Detail).
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    public class returnmessage
    {
        public bool Issuccess { get; set; }
        public string Returnxml { get; set; }
        public string Wrongtxt { get; set; }
        public List<DianZanQ> Dianzanlst { get; set; }
        public List<PersonQ> Personqlst { get; set; }
    }
}
