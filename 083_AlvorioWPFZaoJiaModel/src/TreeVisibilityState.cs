/*
 * Two independent display flags for the channel tree and its grouping. Both start false, and
 * nothing here ties IsFzVisible to IsChannelTreeShown.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class TreeVisibilityState//清单测算工程量树型结构分组
    {
        private bool _isQdCsXmTreeShow;
        private bool _isFzShow;

        

        public bool IsChannelTreeShown//清单测算专用工程量树型结构展示
        {
            get { return _isQdCsXmTreeShow; }
            set { _isQdCsXmTreeShow = value; }
        }

        public bool IsFzVisible//是否分组，针对IsChannelTreeShown有效
        {
            get { return _isFzShow; }
            set { _isFzShow = value; }
        }
    }
}
