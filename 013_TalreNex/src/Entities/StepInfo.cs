namespace TalreNex.Entities
{
    /// <summary>
    /// One step of a step menu (written from its callers).
    /// </summary>
    public class StepInfo
    {
        public StepInfo()
        {
        }

        public StepInfo(string itemsName, string displayType, StepState state, string group, int stepType)
        {
            NaviStepItemsName = itemsName;
            NaviStepDisplayType = displayType;
            NaviStepState = state;
            NaviStepGroup = group;
            NaviStepType = stepType;
        }

        /// <summary>Caption of the step.</summary>
        public string NaviStepItemsName { get; set; }
        /// <summary>Page the step shows (a StepDisplayType value); also the step's key.</summary>
        public string NaviStepDisplayType { get; set; }
        public StepState NaviStepState { get; set; }
        /// <summary>Group number of the step, as text; steps of a lower group come first.</summary>
        public string NaviStepGroup { get; set; }
        public int NaviStepType { get; set; }

        /// <summary>State of a step; the step menus draw 0 not started, 1 done, 2 the current step.</summary>
        public enum StepState
        {
            Start = 0,
            Finished = 1,
            NowStep = 2,
            Doing,
            Locked,
            Over,
            Uncompelte
        }

        /// <summary>Pages a step can show.</summary>
        public static class StepDisplayType
        {
            public const string FilePage = "FilePage";
            public const string CheckPage = "CheckPage";
        }

        /// <summary>Step groups (group numbers as text).</summary>
        public static class StepGroupInfo
        {
            public const string SameFile = "1";
        }
    }
}
