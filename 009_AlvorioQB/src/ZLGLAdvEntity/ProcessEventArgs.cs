/*
 * Carries the state of a wait or progress display: two message texts, a numeric range with a
 * current position, whether the close box is shown, and which of the four SowType display kinds to
 * use. It does not derive from EventArgs. It is a plain holder whose setters store values without
 * checks, so the range rules are left to the code that draws the display.
 */
namespace Alvorio.QB.ZLGLAdvEntity
{
    public class ProcessEventArgs
    {
        /// <summary>
        /// 进程状态枚举列表
        /// </summary>
        public enum SowType
        {
            /// <summary>
            /// 主窗口等待操作
            /// </summary>
            MainFrame,
            /// <summary>
            /// CommonUI弹出 等待操作
            /// </summary>
            Popup,
            /// <summary>
            /// 自定义窗口 等待操作
            /// </summary>
            UserForm,
            /// <summary>
            /// 跑马灯方式 等待操作
            /// </summary>
            Marquee
        }

        #region Public Property

        /// <summary>
        /// 批处理进程信息字符串(正在最小化方式的显示信息 [如：当前正在进程第n个子任务 共 n 个])
        /// </summary>
        private string _batchMessage;
        /// <summary>
        /// BatchMessage and Message are separate texts: setting one leaves the other unchanged, and
        /// both are null until set.
        /// </summary>
        public string BatchMessage
        {
            get
            {
                return (_batchMessage);
            }
            set
            {
                _batchMessage = value;
            }
        }

        /// <summary>
        /// 进程信息字符串
        /// </summary>
        private string _message;
        public string Message
        {
            get
            {
                return (_message);
            }
            set
            {
                _message = value;
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        private int _minVal;
        /// <summary>
        /// minVal, MaxVal and CurrentVal all start at 0, and no setter checks them against each
        /// other. A CurrentVal of 150 with MaxVal 100 is stored as 150, so any clamping belongs to
        /// the display code.
        /// </summary>
        public int minVal
        {
            get
            {
                return (_minVal);
            }
            set
            {
                _minVal = value;
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        private int _maxVal;
        public int MaxVal
        {
            get
            {
                return (_maxVal);
            }
            set
            {
                _maxVal = value;
            }
        }

        /// <summary>
        /// 当前值
        /// </summary>
        private int _currentVal;
        public int CurrentVal
        {
            get
            {
                return (_currentVal);
            }
            set
            {
                _currentVal = value;
            }
        }

        /// <summary>
        /// 正在进程窗口是否显示右上角的关闭按钮
        /// </summary>
        private bool _isShowCloseBox;
        /// <summary>
        /// False until set, so by default the close box is not asked for.
        /// </summary>
        public bool IsShowCloseBox
        {
            get
            {
                return (_isShowCloseBox);
            }
            set
            {
                _isShowCloseBox = value;
            }

        }
        #endregion

        #region Public Property PorcessSowType

        /// <summary>
        /// 正在进程窗口显示类型
        /// </summary>
        private SowType _porcessSowType;
        /// <summary>
        /// Defaults to MainFrame, the first SowType member and so value 0, until a caller sets
        /// another kind.
        /// </summary>
        public SowType PorcessSowType
        {
            get
            {
                return (_porcessSowType);
            }
            set
            {
                _porcessSowType = value;
            }
        }
        #endregion
    }
}
