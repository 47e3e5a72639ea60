/*
 * Connects COM event sinks to a component's connection point. The provider stores the component's
 * connection-point container. Init looks up one connection point by a fixed interface ID and
 * creates the list of sink helpers. Finalize, which Dispose also runs, unadvises each stored
 * helper by its cookie and then releases the connection point. Each helper carries the cookie that
 * ties it to its own advise registration.
 */
namespace AXSECURITYLib.JL
{
    /// <summary>
    /// _DAXSecurityEvents 事件接收接口的连接点提供类
    /// </summary>
    internal sealed class _DAXSecurityEvents_EventProvider : _DAXSecurityEvents_Event, System.IDisposable
    {
        /// <summary>
        /// 存储所有sink连接对象(触发与接收接口之间的连接点与连接类)的数组
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// 触发与接收接口之间的连接点
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// 连接点容器接口
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        #region 构造/析构函数与Init方法
        /// <summary>
        /// 构造函数,根据传入的对象实例进行初始化
        /// </summary>
        /// <param name="obj1">组件实例</param>
        public _DAXSecurityEvents_EventProvider(object obj1)
        {
            // The cast throws InvalidCastException unless obj1 exposes IConnectionPointContainer,
            // so a provider can only be built over a COM object that supports connection points. A
            // null obj1 is stored as null.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj1;
        }

        /// <summary>
        /// 释放资源,等同于Finalize()
        /// </summary>
        public void Dispose()
        {
            // Dispose runs the same teardown as Finalize, then tells the runtime to skip
            // finalization for this object.
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void Finalize()
        {
            // Locking on this makes teardown wait for any other code holding the same lock. Enter
            // comes before try, so Exit in finally only runs once the lock is actually held.
            System.Threading.Monitor.Enter(this);
            try
            {
                // m_ConnectionPoint is assigned only in Init, after a successful lookup and just
                // before the helper list is created. With no connection point, the unadvise loop
                // and the release are both skipped.
                if (null != m_ConnectionPoint)
                {
                    // 解除SINK连接
                    int num1 = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num1; i++)
                    {
                        _DAXSecurityEvents_SinkHelper sinkHelper1 = (_DAXSecurityEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Each helper's cookie identifies its own registration, so Unadvise
                        // detaches only that sink. If one call throws, the loop stops, the
                        // connection point is not released, and the catch below ignores the error.
                        m_ConnectionPoint.Unadvise(sinkHelper1.m_dwCookie);
                    }
                    // 释放引用
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
                // 出错,不作处理
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// 获取连接点,并创建存储SINK连接对象的数组
        /// </summary>
        private void Init()
        {
            //
            // 通过触发与接收接口ID查找连接点(ComTypes.IConnectionPoint对象)
            //
            System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = null;
            //指定的触发接口ID
            byte[] iid = { 235, 102, 68, 137, 71, 164, 109, 70, 136, 210, 147, 66, 174, 64, 186, 206 };
            // The 16 bytes are read in Guid byte-array order to form the event interface ID that
            // FindConnectionPoint looks up in the container.
            System.Guid g1IID = new System.Guid(iid);
            //从组件实例中获取连接点容器接口(IConnectionPointContainer)的引用,进而查找对应连接点
            m_ConnectionPointContainer.FindConnectionPoint(ref g1IID, out connectionPoint);
            // If FindConnectionPoint throws, this assignment and the list creation below never
            // run, so the provider keeps its previous state.
            m_ConnectionPoint = connectionPoint;
            //创建存储所有sink连接对象(触发与接收接口之间的连接点与连接类)的数组
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        #endregion
    }
    #region sink连接类
    /// <summary>
    /// 连接点与sink连接类
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _DAXSecurityEvents_SinkHelper : _DAXSecurityEvents
    {
        /// <summary>
        /// Cookie for this helper's advise registration, which Finalize passes to Unadvise; it
        /// starts at 0.
        /// </summary>
        public int m_dwCookie = 0;

        internal _DAXSecurityEvents_SinkHelper()
        { }
    }
    #endregion
}
