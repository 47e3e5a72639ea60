// Written from its caller (OldQingDanPlug, area 420000): the importer for a
// package holding several bills. Its region importer is not in the repo, so it refuses with a
// message in the callers' {blresult, msg} form.
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoBizlogic
{
    public class MultiQDImport
    {
        public Dictionary<string, string> MultiZBQDImport()
        {
            return Refuse();
        }

        public Dictionary<string, string> MultiTBQDImport()
        {
            return Refuse();
        }

        private static Dictionary<string, string> Refuse()
        {
            return new Dictionary<string, string> { { "blresult", "false" }, { "msg", "多清单导入组件不存在" } };
        }
    }
}
