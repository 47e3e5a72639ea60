using System.Collections.Generic;

namespace Alvorio.QingBiao
{
    /// <summary>
    /// Lets the engine pull a value on request rather than storing it.
    /// </summary>
    public interface IValueObject
    {
        object GetValue();
    }

    /// <summary>
    /// Takes the function's parsed argument expressions.
    /// </summary>
    public delegate object CalcEngineFunction(List<Expression> parms);
}
