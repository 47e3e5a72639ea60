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

    // CalcEngineFunction (the function's parsed argument expressions) stands in 067_AlvorioQingBiao/src/CalcEngineFunctionTable.cs, which is built.
}
