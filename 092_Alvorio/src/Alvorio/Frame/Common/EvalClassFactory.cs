// Written from its caller Evaluator: each factory wraps the caller's code in the
// class Evaluator.Exec whose parameterless Run method Runcode invokes.
namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 生成待编译代码的工厂
    /// </summary>
    public interface IClassFactory
    {
        string Create(string code);
    }

    /// <summary>
    /// 表达式: Run 返回表达式的值
    /// </summary>
    public class EvalClassFactory : IClassFactory
    {
        public string Create(string code)
        {
            return "using System;\r\nusing System.Xml;\r\nnamespace Evaluator\r\n{\r\npublic class Exec\r\n{\r\npublic object Run()\r\n{\r\nreturn " + code + ";\r\n}\r\n}\r\n}\r\n";
        }
    }

    /// <summary>
    /// 代码段: 作为 Exec 类的成员编译, 可定义新函数, 须含 public object Run()
    /// </summary>
    public class ScriptClassFactory : IClassFactory
    {
        public string Create(string code)
        {
            return "using System;\r\nusing System.Xml;\r\nnamespace Evaluator\r\n{\r\npublic class Exec\r\n{\r\n" + code + "\r\n}\r\n}\r\n";
        }
    }
}
