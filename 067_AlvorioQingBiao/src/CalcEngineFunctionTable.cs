/*
 * Describes a registered calc function. It holds the delegate that receives the argument
 * expressions, along with the ParmMin and ParmMax counts stored beside it.
 */
using System.Collections.Generic;

namespace Alvorio.QingBiao
{
    public delegate object CalcEngineFunction(List<Expression> parms);
   public class FunctionDefinition
    {
       public int ParmMin;
       public int ParmMax;
       public CalcEngineFunction Function;

       public FunctionDefinition(int parmMin, int parmMax, CalcEngineFunction function)
        {
            ParmMin = parmMin;
            ParmMax = parmMax;
            Function = function;
        }
    }
}
