// Own code written for the build: the project outline 046's XmSetZszbView (造价取费设置) shows in its tree and edits;
// no part holds it. Only the members that window calls.
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>The kind of an outline node. Value chosen: only 建设项目 is named by the callers.</summary>
    public enum EnumXmlx
    {
        建设项目 = 0,
    }

    /// <summary>A row's save state. Values chosen (the callers name UnChanged and New).</summary>
    public enum EntityState
    {
        UnChanged = 0,
        New = 1,
    }

    /// <summary>An operation a project may forbid. Value chosen.</summary>
    public enum EnumCodePermissionType
    {
        造价取费 = 0,
    }

    /// <summary>A project's settings: whether its units are computed one by one (专项工程逐项计算).</summary>
    public class XmProp
    {
        public bool IsZxgcsxjs { get; set; }

        /// <summary>Whether the operation is allowed on the project model: refused only when the model says the project
        /// is computed from quotas (定额计算) and forbids it.</summary>
        public static bool GetOperationEnable(object dataModel, EnumCodePermissionType type)
        {
            IForbidOperation m = dataModel as IForbidOperation;
            return m == null || !m.Forbids(type);
        }
    }

    /// <summary>A project model that can forbid an operation.</summary>
    public interface IForbidOperation
    {
        bool Forbids(EnumCodePermissionType type);
    }

    /// <summary>A project menu entry (the outline's top item): its kind.</summary>
    public class ZaoJia_XmMenuOut : ModelBase
    {
        public EnumXmlx Xmlx { get; set; }
    }

    /// <summary>A unit (工程) of the outline: whether it may be edited.</summary>
    public partial class ZaoJia_XmGc : ModelBase
    {
        public bool ForbidEdit { get; set; }
    }

    /// <summary>A node of the project outline: a project (XmMenuOut set) or a unit (XmGc set), with its children.</summary>
    public partial class ZaoJia_XmOutLineG : ModelBase
    {
        public ZaoJia_XmOutLineG Parent { get; set; }
        public ZaoJia_XmGc XmGc { get; set; }
        public ZaoJia_XmMenuOut XmMenuOut { get; set; }
        public EnumXmlx Xmlx { get; set; }
        public XmProp XmProp { get; set; } = new XmProp();
        public List<ZaoJia_XmOutLineG> Children { get; } = new List<ZaoJia_XmOutLineG>();

        /// <summary>The topmost node above this one (itself at the top).</summary>
        public ZaoJia_XmOutLineG TopParentXmgc
        {
            get
            {
                ZaoJia_XmOutLineG n = this;
                while (n.Parent != null)
                    n = n.Parent;
                return n;
            }
        }
    }

    /// <summary>A detail row under an outline node.</summary>
    public class WorkingOutLineD : ModelBase
    {
        public ZaoJia_XmOutLineG Owner { get; set; }
        public ZaoJia_XmOutLineG TopParentXmgc { get { return Owner == null ? null : Owner.TopParentXmgc; } }
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_XmGc
    {
        /// <summary>The unit's fee items (综合单价取费), measure items and resource summary the settings screen shows.</summary>
        public List<ZaoJia_GC_Zhys> Zhys { get; set; } = new List<ZaoJia_GC_Zhys>();
        public List<ModelBase> Csxm { get; set; } = new List<ModelBase>();
        public List<ModelBase> RcjHz { get; set; } = new List<ModelBase>();
    }
}
