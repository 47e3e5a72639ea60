// Own code written for the build: the province's fee-line service that 065's JjcxViewModel_Hun queries by name, which
// no part holds. It works on the model database's fee rows (WpfHelper.XmMdlObjDB.FltzCRUD): "QueryDbContex_Hun_Master"
// answers the lines as the fee tree shows them, "DeleteDbContex_Hun_Master" removes the line with the Guid cxGuid.
// Each answer is (done, the lines or the message).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.Provice.ZenbeNo.View.Jjcx;
using Alvorio.WPF.ZaoJia.Core.Common;

namespace Alvorio.WPF.ZaoJia.Model.Jjcx
{
    public interface IDBContex_Hun_Master
    {
        Tuple<bool, object> QuerDbContex_Hun_Master(string name, object args);
    }

    public static class DBContexHelper_Hun_Master
    {
        public static IDBContex_Hun_Master GetDBContex_Hun_Master()
        {
            return new DBContex_Hun_Master();
        }
    }

    public class DBContex_Hun_Master : IDBContex_Hun_Master
    {
        public Tuple<bool, object> QuerDbContex_Hun_Master(string name, object args)
        {
            var rows = WpfHelper.XmMdlObjDB.FltzCRUD;
            switch (name)
            {
                case "QueryDbContex_Hun_Master":
                    return Tuple.Create(true, (object)new ObservableCollection<MyJjcxFl_Hun>(rows.Retrieve(o => true).Select(o => (MyJjcxFl_Hun)o.Convert())));
                case "DeleteDbContex_Hun_Master":
                    string guid = Convert.ToString(args == null ? null : args.GetType().GetProperty("cxGuid")?.GetValue(args, null));
                    if (rows.Delete(o => o.Guid == guid) == 0)
                        return Tuple.Create(false, (object)"搜索不到该项费用!");
                    return Tuple.Create(true, (object)"删除成功!");
                default:
                    return Tuple.Create(false, (object)("未知的查询：" + name));
            }
        }
    }
}
