// Sign-in progress report frmLoginPro's scan sign-in calls (frmLoginProgress.ShowLoginProgressForm(step, message));
// no part of the first commit declares it. Written from that caller: it is called from a worker thread just
// before the sign-in window closes, so it writes the step to the program log.
namespace TorveRex.Pro
{
    public static class frmLoginProgress
    {
        public static void ShowLoginProgressForm(int step, string message)
        {
            TorveRex.Bizlogic.Golobal.Log.Info("登录进度 " + step + "：" + message);
        }
    }
}
