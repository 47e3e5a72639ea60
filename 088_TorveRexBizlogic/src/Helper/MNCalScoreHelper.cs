/*
 * Creates DSkin labels sized for wrapped text, estimating lines as character count divided by
 * HHLength, rounded up.
 */
using DSkin.Controls;
using TorveRex.Bizlogic.EntityPro.Manuscript.MNCalScore;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Helper
{
	public class MNCalScoreHelper
	{
		public static DSkinLabel setTxtlabelControl(string txtContent, double HHLength, int MaxWidth)
		{
			DSkinLabel dSkinLabel = new DSkinLabel();
			dSkinLabel.Text = txtContent;
			dSkinLabel.AutoSize = false;
			SizeF sizeF = dSkinLabel.CreateGraphics().MeasureString(dSkinLabel.Text, dSkinLabel.Font);
			// E.g. 25 characters, HHLength 10 gives 3 lines; a measured height of 17.3 rounds 17.8
			// to 18, so height is 54.
			dSkinLabel.Height = (int)Math.Round((double)sizeF.Height + 0.5) * (int)Math.Ceiling((double)txtContent.Length / HHLength);
			if (sizeF.Width > (float)MaxWidth)
			{
				dSkinLabel.Width = MaxWidth;
			}
			else
			{
				dSkinLabel.Width = (int)Math.Round((double)sizeF.Width + 0.5);
			}
			return dSkinLabel;
		}

		public static DSkinLabel setTxtlabelControl(string txtContent, int SingleHeight, double HHLength, int MaxWidth)
		{
			DSkinLabel dSkinLabel = new DSkinLabel();
			dSkinLabel.Text = txtContent;
			dSkinLabel.AutoSize = false;
			// Each line is SingleHeight, and width is always MaxWidth.
			dSkinLabel.Height = SingleHeight * (int)Math.Ceiling((double)txtContent.Length / HHLength);
			dSkinLabel.Width = MaxWidth;
			return dSkinLabel;
		}
	}
}
