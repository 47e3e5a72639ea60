/*
 * Generates designer code for DirectUI controls. The serializer registered for DuiBaseControl's
 * base type produces the statements, and SuspendLayout and ResumeLayout calls are then added when
 * a child control is anchored or docked. The layout calls are added only when four things hold:
 * the result is a statement collection, the control is not inherited read-only, a designer host
 * exists, and NeedLayout returns true. Each call is tagged so that SuspendLayout goes at the start
 * and ResumeLayout at the end of the generated statements.
 */
using System;
using System.Collections.Generic;
using DSkin.DirectUI;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.CodeDom;
using System.Reflection;
using System.Windows.Forms;

namespace DSkin.Design
{
    public class DuiBaseControlCodeDomSerializer : CodeDomSerializer
    {
        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            CodeDomSerializer cs2 = (CodeDomSerializer)manager.GetSerializer(typeof(DSkin.DirectUI.DuiBaseControl).BaseType, typeof(CodeDomSerializer));
            // Without a serializer for the base type, nothing is generated for this control.
            if (cs2 == null) return null;
            object obj2 = cs2.Serialize(manager, value);
            InheritanceAttribute attribute1 = (InheritanceAttribute)TypeDescriptor.GetAttributes(value)[typeof(InheritanceAttribute)];
            InheritanceLevel level1 = InheritanceLevel.NotInherited;
            // A control without an InheritanceAttribute counts as not inherited.
            if (attribute1 != null) level1 = attribute1.InheritanceLevel;
            if (level1 != InheritanceLevel.InheritedReadOnly && obj2 is CodeStatementCollection)
            {
                CodeStatementCollection roots1 = (CodeStatementCollection)obj2;
                IDesignerHost host1 = (IDesignerHost)manager.GetService(typeof(IDesignerHost));
                DuiBaseControl control1 = value as DSkin.DirectUI.DuiBaseControl;
                if ((host1 != null) && (control1 != null) && this.NeedLayout(control1))
                {
                    this.SerializeSuspendLayout(manager, roots1, value);
                    this.SerializeResumeLayout(manager, roots1, value);
                }
            }
            return obj2;
        }
        private void SerializeMethodInvocation(IDesignerSerializationManager manager, CodeStatementCollection statements, object control, string methodName, CodeExpressionCollection parameters, System.Type[] paramTypes, StatementOrdering ordering)
        {
            string text1 = manager.GetName(control);
            // Looks for a public instance method with exactly the given parameter types. An empty
            // type array means the parameterless overload, and if none exists no statement is
            // added.
            MethodInfo info1 = TypeDescriptor.GetReflectionType(control).GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance, null, paramTypes, null);
            if (info1 != null)
            {
                CodeMethodReferenceExpression expression = new CodeMethodReferenceExpression(base.SerializeToExpression(manager, control), methodName);
                CodeMethodInvokeExpression expression2 = new CodeMethodInvokeExpression();
                expression2.Method = expression;
                if (parameters != null) expression2.Parameters.AddRange(parameters);
                CodeExpressionStatement item = new CodeExpressionStatement(expression2);
                // Prepend tags the statement begin and Append tags it end under the
                // statement-ordering key, placing it before or after the control's other
                // statements.
                switch (ordering)
                {
                    case StatementOrdering.Prepend:
                        item.UserData["statement-ordering"] = "begin";
                        break;

                    case StatementOrdering.Append:
                        item.UserData["statement-ordering"] = "end";
                        break;
                }
                statements.Add(item);
            }
        }
        private void SerializeResumeLayout(IDesignerSerializationManager manager, CodeStatementCollection statements, object control)
        {
                this.SerializeMethodInvocation(manager, statements, control, "ResumeLayout", null, new System.Type[] { }, StatementOrdering.Append);
        }
        private void SerializeSuspendLayout(IDesignerSerializationManager manager, CodeStatementCollection statements, object control)
        {
                this.SerializeMethodInvocation(manager, statements, control, "SuspendLayout", null, new System.Type[] { }, StatementOrdering.Prepend);
        }
        private bool NeedLayout(DuiBaseControl control)
        {
            // A control with no site gets no layout calls.
            if (control.Site == null)
            {
                return false;
            }
            // Returns true at the first child whose anchor differs from Top|Left or whose dock is
            // not None. For example, a child anchored Top|Right gives true, while no children, or
            // only default-anchored and undocked ones, give false.
            foreach (DuiBaseControl ctrl1 in control.Controls)
            {
                if ((ctrl1.Anchor != (AnchorStyles.Top | AnchorStyles.Left)) || (ctrl1.Dock != DockStyle.None))
                {
                    return true;
                }
            }
            return false;
        }
        private enum StatementOrdering
        {
            Prepend,
            Append
        }
    }
}
