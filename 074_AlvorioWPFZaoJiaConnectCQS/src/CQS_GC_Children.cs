// Own code written for the build: the request to the quantity program (CQS) for a workset's children that 089's
// RenameWindow sends, and its message types; no part holds them. The CQS program is not in the repo and the
// shared-memory link to it (SharedMemory) carries nothing here, so a request is answered with no rows.
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ConnectCQS
{
    /// <summary>The CQS catalogue of a workset's children.</summary>
    public class CQS_GC_Children
    {
        /// <summary>Sends the request over the CQS link and puts the answer into response.</summary>
        public void Execute(ZaoJia_GC_Request request, ZaoJia_GC_Response response)
        {
            response.Result = null;
        }
    }

    public static class ConstSql
    {
        public const string EQUAL = " = ";
    }

    public static class NetOperator
    {
        /// <summary>The rows of an answer, or null when it holds none.</summary>
        public static List<T> ExecuteTResult<T>(ZaoJia_GC_Response response)
        {
            var rows = response.Result as IEnumerable<T>;
            return rows == null ? null : rows.ToList();
        }
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>A call of a CQS catalogue's method with its parameters.</summary>
    public class ZaoJia_GC_Request
    {
        public string epp_catalog_name { get; set; }
        public string epp_method_name { get; set; }
        public ZaoJia_GC_Request_Parameter[] epp_parameters { get; set; }
    }

    public class ZaoJia_GC_Request_Parameter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The answer of a CQS call: its rows.</summary>
    public class ZaoJia_GC_Response
    {
        public object Result { get; set; }
    }

    /// <summary>A child of a workset: the workset it belongs to, its node type and its guid.</summary>
    public class ZaoJia_GC_Children
    {
        public string workset_guid { get; set; }
        public string children_type { get; set; }
        public string children_guid { get; set; }
    }
}
