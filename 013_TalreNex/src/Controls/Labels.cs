using System.Drawing;
using DSkin.Controls;

namespace TalreNex.Controls
{
    /// <summary>
    /// Plain text label of the forms (written from its callers: a DSkinLabel).
    /// </summary>
    public class ContentLabel : DSkinLabel
    {
    }

    /// <summary>
    /// Title label of a page section (written from its callers).
    /// </summary>
    public class HeaderLabel : DSkinLabel
    {
    }

    /// <summary>
    /// Orange highlight label (written from its callers and name).
    /// </summary>
    public class OrangeLabel : DSkinLabel
    {
        public OrangeLabel()
        {
            ForeColor = Color.FromArgb(255, 128, 0);
        }
    }

    /// <summary>
    /// Label whose lines are drawn LineDistance pixels apart (written from its
    /// callers and name).
    /// </summary>
    public class EpLabelLS : DSkinLabel
    {
        public EpLabelLS() { }

        /// <summary>A label added to the designer's container.</summary>
        public EpLabelLS(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        public int LineDistance { get; set; }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            if (LineDistance <= 0)
            {
                base.OnPaint(e);
                return;
            }
            float y = Padding.Top;
            using (SolidBrush brush = new SolidBrush(ForeColor))
                foreach (string line in (Text ?? "").Replace("\r", "").Split('\n'))
                {
                    e.Graphics.DrawString(line, Font, brush, Padding.Left, y);
                    y += Font.GetHeight(e.Graphics) + LineDistance;
                }
        }
    }

    /// <summary>
    /// Button showing an image beside its text (written from its callers).
    /// </summary>
    public class ImgButton : DSkinButton
    {
    }

    /// <summary>
    /// ImgButton without a border (written from its callers and name).
    /// </summary>
    public class NoBorderImgButton : ImgButton
    {
        public NoBorderImgButton()
        {
            ShowButtonBorder = false;
        }
    }
}
