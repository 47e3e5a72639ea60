// The positional query parameters GetHuiYuanInfo (061) hands to Alvorio.Data.DB
// (Dapper) as `new Share.ArrayListParam<string, string>(a, b)`. Written from those callers: the values
// bind, in order, to the @names of the command text in the order they first appear
// ("danweiguid=@danweiguid or danweiguid=@danweiguid0" takes a, then b).
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Dapper;

namespace TorveRex.Bizlogic.QYHuiYuanInfo
{
    public static class Share
    {
        public class ArrayListParam : SqlMapper.IDynamicParameters
        {
            private readonly object[] values;

            protected ArrayListParam(params object[] values)
            {
                this.values = values;
            }

            public void AddParameters(IDbCommand command, SqlMapper.Identity identity)
            {
                List<string> names = new List<string>();
                foreach (Match m in Regex.Matches(command.CommandText, @"@\w+"))
                {
                    if (!names.Contains(m.Value)) names.Add(m.Value);
                }
                for (int i = 0; i < names.Count && i < values.Length; i++)
                {
                    IDbDataParameter p = command.CreateParameter();
                    p.ParameterName = names[i];
                    p.Value = values[i] ?? System.DBNull.Value;
                    command.Parameters.Add(p);
                }
            }
        }

        public class ArrayListParam<T1> : ArrayListParam
        {
            public ArrayListParam(T1 v1) : base(v1) { }
        }

        public class ArrayListParam<T1, T2> : ArrayListParam
        {
            public ArrayListParam(T1 v1, T2 v2) : base(v1, v2) { }
        }

        public class ArrayListParam<T1, T2, T3> : ArrayListParam
        {
            public ArrayListParam(T1 v1, T2 v2, T3 v3) : base(v1, v2, v3) { }
        }
    }
}
