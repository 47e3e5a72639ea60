/*
 * Resizes or crops image files into JPEG thumbnails and stamps text or image watermarks onto image
 * files, reading every source from disk with Image.FromFile and writing the result to a second
 * path. MakeThumbnail turns its enum into a mode string for CreateThumbnail, which picks the
 * output size and the source rectangle and then draws one onto the other. The watermark overloads
 * that take no font, brush or offsets fill in defaults and call the full overload, which works out
 * the drawing point from the chosen corner. Image.FromFile keeps each source file locked until
 * that image is disposed.
 */
#region 系统
using System;
using System.Drawing;
using System.Web;
#endregion

namespace Alvorio.Frame.Common
{
	#region 图片操作类



	/// <summary>
	/// 图片操作方法类
	/// </summary>
	public class ImageOperate
	{
		#region 生成缩略图

		/// <summary>
		/// 图片生成缩略图方法类 
		/// </summary>
		/// <param name="originalImagePath">原图地址</param>  
		/// <param name="thumbnailPath">缩略图地址</param> 
		/// <param name="width">缩略宽度</param> 
		/// <param name="height">缩略高度</param> 
		/// <param name="mode">比例</param> 
		public static void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, AlvorioEnum.ThumbnailMode mode)
		{ 
			// Any enum value other than the four listed falls back to the stretching "Cut" mode.
			switch (mode)
			{
				case AlvorioEnum.ThumbnailMode.Cut:
					CreateThumbnail(originalImagePath, thumbnailPath, width, height, "Cut");
					break;
				case AlvorioEnum.ThumbnailMode.H:
					CreateThumbnail(originalImagePath, thumbnailPath, width, height, "H");
					break;
				case AlvorioEnum.ThumbnailMode.W:
					CreateThumbnail(originalImagePath, thumbnailPath, width, height, "W");
					break;
				case AlvorioEnum.ThumbnailMode.HW:
					CreateThumbnail(originalImagePath, thumbnailPath, width, height, "HW");
					break;
				default:
					CreateThumbnail(originalImagePath, thumbnailPath, width, height, "Cut");
					break;
			} 
		}

		#endregion

		/// <summary>
		/// Starts with the requested size as the output (towidth, toheight) and the whole source as
		/// the source rectangle (x, y, ow, oh), then adjusts them by mode. All arithmetic is
		/// integer, so derived sizes are truncated.
		/// </summary>
		private static void CreateThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
		{ 
			Image originalImage = System.Drawing.Image.FromFile(originalImagePath); 
			int towidth = width;
			int toheight = height; 
			int x = 0;
			int y = 0;
			int ow = originalImage.Width;
			int oh = originalImage.Height; 
			switch (mode)
			{
				case "H"://指定高度，宽度自动适应
					// The requested width is kept and the height follows the source aspect ratio,
					// so the height argument is ignored. An 800x600 source at width 200 gives
					// 600*200/800 = 150.
					toheight = originalImage.Height * width / originalImage.Width;
					break;
				case "W"://指定宽，高度按照比例
					// The requested height is kept and the width follows the ratio. An 800x600
					// source at height 150 gives 800*150/600 = 200.
					towidth = originalImage.Width * height / originalImage.Height;
					break;
				case "HW"://指定高宽裁减（不失真）
					// The output stays exactly width x height. The source is cropped to that ratio
					// around its centre, so nothing is stretched.
					if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
					{
						oh = originalImage.Height;
						// The source is wider than the target, so the full height is kept and the
						// width is narrowed and centred. 800x600 into 100x100 gives ow =
						// 600*100/100 = 600 and x = (800-600)/2 = 100.
						ow = originalImage.Height * towidth / toheight;
						y = 0;
						x = (originalImage.Width - ow) / 2;
					}
					else
					{
						ow = originalImage.Width;
						// The source is as tall as or taller than the target ratio, so the full
						// width is kept and the crop is centred vertically. 600x800 into 100x100
						// gives oh = 600*100/100 = 600 and y = (800-600)/2 = 100.
						oh = originalImage.Width * height / towidth;
						x = 0;
						y = (originalImage.Height - oh) / 2;
					}
					break;
				// Cut falls through to default, which draws the whole source into width x height,
				// so the picture is stretched when the ratios differ.
				case "Cut"://指定高宽缩放（可能变形）

				default:
					break;
			}

			//新建一个bmp图片
			System.Drawing.Image bitmap = new System.Drawing.Bitmap(towidth, toheight);
			//新建一个画板
			System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap);
			//设置高质量插值法
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			//设置高质量,低速度呈现平滑程度
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			//清空画布并以透明背景色填充
			g.Clear(System.Drawing.Color.Transparent);
			//在指定位置并且按指定大小绘制原图片的指定部分
			g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight),
				new Rectangle(x, y, ow, oh),
				System.Drawing.GraphicsUnit.Pixel);

			try
			{ 
				// The output is encoded as JPEG whatever extension thumbnailPath has. JPEG stores
				// no alpha channel, so the transparent clear does not carry into the file.
				bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Jpeg); 
			}
			catch (System.Exception e)
			{
				throw e;
			}
			finally
			{
				// The source (with its file lock), the bitmap and the Graphics are released
				// whether or not Save succeeds.
				originalImage.Dispose();
				bitmap.Dispose();
				g.Dispose();
			}
		}

        #region 图片加水印
        #region 文字水印
        /// <summary>
        /// 给图片加水印[文字水印]
        /// </summary>
        /// <param name="OrgImagePath">原始图片路径</param>
        /// <param name="ResultImagePath">结果物理路径</param>
        /// <param name="WaterText">水印文字</param>
        /// <param name="pos">添加位置</param>
        /// <param name="x">x轴位移[缺省20]</param>
        /// <param name="y">y轴位移[缺省20]</param>
        /// <param name="font">字体</param>
        /// <param name="brush">笔刷</param>
        public static void MakeWaterImage_Text(string OrgImagePath, string ResultImagePath, string WaterText, AlvorioEnum.ImagePosition pos, int x, int y,

                                               Font font, System.Drawing.Brush brush)
        {
			// ResultImagePath must differ from OrgImagePath, because OrgImage keeps its file
			// locked until it is disposed after Save. Graphics.FromImage throws for images with an
			// indexed pixel format.
			Image OrgImage = Image.FromFile(OrgImagePath);
			Graphics g = Graphics.FromImage(OrgImage);
            g.DrawImage(OrgImage, 0, 0, OrgImage.Width, OrgImage.Height);

			int Height = (int)font.Size;
			// The text box size is estimated, not measured. Height is the font size, and width is
			// half the value from StringOperate.GetLength times the font size plus one. A
			// GetLength of 8 at size 60 gives 8 / 2 * 61 = 244.
			int Width = (int)(StringOperate.GetLength(WaterText) / 2f * (font.Size + 1));

			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// x and y are offsets from the chosen corner. BottomLeft and BottomRight measure y up
			// from the bottom edge, TopRigth and BottomRight measure x in from the right edge, and
			// any other position uses them as top-left coordinates. An 800x600 image with size 60
			// and y = 20 at BottomLeft gives y = 600 - 60 - 20 = 520.
			switch (pos)
			{
				case AlvorioEnum.ImagePosition.BottomLeft:
					y = OrgImage.Height - Height - y;
					break;
				case AlvorioEnum.ImagePosition.TopRigth:
					x = OrgImage.Width - Width - x;
					break;
				case AlvorioEnum.ImagePosition.BottomRight:
					y = OrgImage.Height - Height - y;
					x = OrgImage.Width - Width - x;
					break;
			}

			g.DrawString(WaterText, font, brush, x, y);
            g.Dispose();
            // No format is passed, so the encoder follows the loaded image's own format rather
            // than the extension of ResultImagePath.
            OrgImage.Save(ResultImagePath);
            OrgImage.Dispose();
        }

        /// <summary>
        /// 给图片加水印[文字水印]
        /// </summary>
        /// <param name="OrgImagePath">原始图片路径</param>
        /// <param name="ResultImagePath">结果物理路径</param>
        /// <param name="WaterText">水印文字</param>
        /// <param name="pos">添加位置</param>
        /// <param name="x">x轴位移</param>
        /// <param name="y">y轴位移</param>
        public static void MakeWaterImage_Text(string OrgImagePath, string ResultImagePath, string WaterText, AlvorioEnum.ImagePosition pos, int x, int y)
        {
            // Verdana at size 60 with a solid green brush, using the caller's offsets.
            System.Drawing.Font font = new System.Drawing.Font("Verdana", 60);
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.Green);
            MakeWaterImage_Text(OrgImagePath, ResultImagePath, WaterText, pos, x, y, font, brush);
        }

        /// <summary>
        /// 给图片加水印[文字水印]
        /// </summary>
        /// <param name="OrgImagePath">原始图片路径</param>
        /// <param name="ResultImagePath">结果物理路径</param>
        /// <param name="WaterText">水印文字</param>
        /// <param name="pos">添加位置</param> 
        public static void MakeWaterImage_Text(string OrgImagePath, string ResultImagePath, string WaterText, AlvorioEnum.ImagePosition pos)
        {
            // Offsets default to 20 from the chosen corner. The font family differs from the
            // overload above, while the size and green brush are the same.
            System.Drawing.Font font = new System.Drawing.Font("宋体", 60);
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(Color.Green);
            MakeWaterImage_Text(OrgImagePath, ResultImagePath, WaterText, pos, 20, 20, font, brush);
        }
        #endregion

        #region 图片水印
        /// <summary>
        /// 给图片加水印[图片水印]
        /// </summary>
        /// <param name="OrgImagePath">原始图片路径</param>
        /// <param name="ResultImagePath">结果物理路径</param>
        /// <param name="WaterImagePath">水印物理路径</param>
        /// <param name="pos">添加位置</param>
        /// <param name="x">x轴位移[缺省20]</param>
        /// <param name="y">y轴位移[缺省20]</param>
        public static void MakeWaterImage_Img(string OrgImagePath, string ResultImagePath, string WaterImagePath,
                                              AlvorioEnum.ImagePosition pos, int x, int y)
        {
			Image OrgImage = Image.FromFile(OrgImagePath);
			Image WaterImage = Image.FromFile(WaterImagePath);
			Graphics g = Graphics.FromImage(OrgImage);
			// The corner rule is the same as for text, but it uses the watermark's real pixel
			// size. A watermark larger than the source gives negative coordinates, and the part
			// outside the canvas is clipped.
			switch (pos)
			{
				case AlvorioEnum.ImagePosition.BottomLeft:
					y = OrgImage.Height - WaterImage.Height - y;
					break;
				case AlvorioEnum.ImagePosition.TopRigth:
					x = OrgImage.Width - WaterImage.Width - x;
					break;
				case AlvorioEnum.ImagePosition.BottomRight:
					y = OrgImage.Height - WaterImage.Height - y;
					x = OrgImage.Width - WaterImage.Width - x;
					break;
			}
			// The watermark is drawn at its own pixel size with no scaling. WaterImage is
			// disposed once it has been drawn.
			g.DrawImage(WaterImage, new Rectangle(x, y, WaterImage.Width, WaterImage.Height), 0, 0, WaterImage.Width, WaterImage.Height, GraphicsUnit.Pixel);
            g.Dispose();
            WaterImage.Dispose();
            // The same locking rule holds here: ResultImagePath must not be OrgImagePath.
            OrgImage.Save(ResultImagePath);
            OrgImage.Dispose();
        }

        /// <summary>
        /// 给图片加水印[图片水印]
        /// </summary>
        /// <param name="OrgImagePath">原始图片路径</param>
        /// <param name="ResultImagePath">结果物理路径</param>
        /// <param name="WaterImagePath">水印物理路径</param>
        /// <param name="pos">添加位置</param> 
        public static void MakeWaterImage_Img(string OrgImagePath, string ResultImagePath, string WaterImagePath,
                                              AlvorioEnum.ImagePosition pos)
        {
            // Both offsets default to 20.
            MakeWaterImage_Img(OrgImagePath, ResultImagePath, WaterImagePath, pos, 20, 20);
        }
        #endregion
        #endregion
    }
	#endregion
}
