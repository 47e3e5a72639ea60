namespace Alvorio.Ztb.PdfToMd.Models
{
    /// <summary>
    /// Page coordinates in points, with X0 ≤ X1 and Y0 ≤ Y1 expected by the width and height
    /// arithmetic.
    /// </summary>
    public class BoundingBox
    {
        // PDF 坐标系统 X 轴指向右方，Y 轴指向上方
        // 坐标基准点：左下角 (0, 0)，右上角 (X1, Y1)
        public double X0 { get; set; }  // 左坐标（靠近页面左边缘）
        public double Y0 { get; set; }  // 下坐标（靠近页面下边缘）
        public double X1 { get; set; }  // 右坐标（靠近页面右边缘）
        public double Y1 { get; set; }  // 上坐标（靠近页面上边缘）
    }
}
