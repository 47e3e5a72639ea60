/*
 * Shows one image file as a thumbnail card with a delete button. On load it reads the file at
 * ImagePath, scales it to the picture box size, turns it upright by its orientation property, and
 * sets it as the box background with the path as tooltip. ImagePath must be set before the control
 * loads, because only the Load handler reads it. Delete clicks are passed on to the owner through
 * DelClick.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace TorveRex.Pro.Component
{
    public partial class OnePicButton : DSkin.Controls.DSkinUserControl
    {
        public event EventHandler DelClick;
        public string ImagePath { get; set; }

        public OnePicButton()
        {
            InitializeComponent();
        }

        /// <summary>  
        /// 定义委托期外受管函数  
        /// </summary>  
        /// <returns></returns>  
        public bool ThumbnailCallback()
        {
            // Returning false means thumbnail creation is never aborted; GetThumbnailImage needs
            // this delegate.
            return false;
        }
        private void OnePicButton_Load(object sender, EventArgs e)
        {
            //更改picturebox的逻辑：
            //1、本地存储图片路径
            //2、判断图片是否存在
            if (File.Exists(ImagePath))
            {
                Image img = null;
                FileStream fs = null;
                Image newImg = null;
                try
                {
                    //加载图片
                    fs = new FileStream(ImagePath, FileMode.Open, FileAccess.Read);
                    img = Image.FromStream(fs);
                    int rotate = 0;
                    //解决图片翻转问题
                    foreach (var propertyItem in img.PropertyItems)
                    {
                        // Values 6, 8 and 3 pick 90, -90 and 180 degrees; any other value leaves
                        // rotate at 0, so no turn is made.
                        if (propertyItem.Id == 0x0112)
                        {
                            if (propertyItem.Value[0] == 6)
                                rotate = 90;
                            if (propertyItem.Value[0] == 8)
                                rotate = -90;
                            if (propertyItem.Value[0] == 3)
                                rotate = 180;
                            propertyItem.Value[0] = 1;
                        }
                    }

                    //使用缩略图方式
                    Image.GetThumbnailImageAbort callb = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                    // The thumbnail is scaled to exactly the box size, 201x201, before rotation,
                    // so turning it keeps that size.
                    newImg = img.GetThumbnailImage(picBox.Width, picBox.Height, callb, IntPtr.Zero);
                    //根据图片情况转换
                    switch (rotate)
                    {
                        case 90:
                            newImg.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                        case -90:
                            newImg.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case 180:
                            newImg.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        default:
                            break;
                    }
                    // newImg stays in use as the background and is not disposed here; Dispose in
                    // the designer part clears it.
                    picBox.BackgroundImage = newImg;
                    toolTip1.SetToolTip(picBox, ImagePath);
                    // The finally block still runs after this return, releasing the source image
                    // and stream.
                    return;
                }
                catch (Exception)
                {
                    // An unreadable or non-image file leaves the box empty.
                    picBox.BackgroundImage = null;
                }
                finally
                {
                    if (img != null)
                    {
                        img.Dispose();
                    }
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // With no subscriber a click does nothing; the sender passed on is the button, not
            // this control.
            if (DelClick != null)
            {
                DelClick(sender, e);
            }
        }

    }
}
