// Written for TorveRex.Bizlogic: OptimizationHelper.RanSleepByConfig, which a step of a weakened
// (limited) edition calls when its function type is listed in BasicDB.WeakenedFunctionType (019, 029,
// 061 project creation, 029 bid generation): the step is held back a random while, the progress bar
// moving from progressFrom to progressTo meanwhile. The length (one to three seconds) is chosen: the
// sources name the call, not its configuration.
using System;
using System.Threading;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Helper
{
    public static partial class OptimizationHelper
    {
        static readonly Random random = new Random();

        public static void RanSleepByConfig(string className, string step, object args, TBContext context, int progressFrom = 0, int progressTo = 0)
        {
            int steps = random.Next(10, 31);
            Golobal.Log.Info(className + " " + step + ": " + steps * 100 + "ms");
            for (int i = 1; i <= steps; i++)
            {
                Thread.Sleep(100);
                if (progressTo > progressFrom)
                {
                    context?.FireDoProcess(step, progressFrom + (progressTo - progressFrom) * i / (decimal)steps);
                }
                Application.DoEvents();
            }
        }
    }
}
