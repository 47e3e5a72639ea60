// The program's base window. The fragment uses nothing of it beyond Form.
using System.Windows.Forms;

namespace DetectionTool2.Forms
{
    public class BaseForm : Form
    {
    }
}
