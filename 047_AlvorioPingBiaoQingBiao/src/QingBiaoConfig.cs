namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// Which clearing checks run and how amounts are compared. Every check is on unless the host
    /// turns it off; MathCheckMothed picks absolute ("数值误差") or relative comparison with
    /// MathCheckData as the allowed difference.
    /// </summary>
    [System.Serializable]
    public class QingBiaoConfig
    {
        public string MathCheckMothed = "数值误差";
        public decimal MathCheckData = 0m;

        public bool QueQingDan = true;
        public bool DuoQingDan = true;
        public bool QingDanMcError = true;
        public bool QingDanDwError = true;
        public bool QingDanSlError = true;
        public bool QingDanCFError = true;
        public bool JgclCFError = true;
        public bool JscwDwgczj = true;
        public bool JscwGCZZJ = true;
        public bool JscwXMQDHJError = true;
        public bool JscwCSXMQDJJHJError = true;
        public bool JscwQTXMHJError = true;
    }
}
