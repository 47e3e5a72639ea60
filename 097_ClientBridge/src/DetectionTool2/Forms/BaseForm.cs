// The program's base window (missing own code). The fragment uses nothing of it beyond Form.
using System.Windows.Forms;

namespace DetectionTool2.Forms
{
    public class BaseForm : Form
    {
    }
}
