// Own code written for the build: the input-error helper of the ribbon dialogs (AddDx, AddGcPl,
// AddDw). The dialogs register their text boxes with it, and AddDw writes the collected errors
// once it has loaded; AddDw also compares a save result against its outcome codes.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public partial class Error
    {
        // Outcome codes of a save; the values were chosen (nothing gives them).
        public const int 成功 = 0;
        public const int 名称重复 = 1;
        public const int 数据连接出错 = 2;

        private readonly List<FrameworkElement> controls = new List<FrameworkElement>();

        /// <summary>Takes the control into the set whose validation errors are written.</summary>
        public void Register(FrameworkElement control)
        {
            if (control != null && !controls.Contains(control))
                controls.Add(control);
        }

        /// <summary>Writes the validation errors of the registered controls to the trace.</summary>
        public void WriteErrorStack()
        {
            foreach (var c in controls)
                foreach (var err in Validation.GetErrors(c))
                    System.Diagnostics.Trace.WriteLine(c.Name + ": " + err.ErrorContent);
        }
    }
}
