/*
 * Finds candidate flowchart or diagram regions on a PdfPig page by grouping vector-path bounding
 * boxes into spatially connected clusters. A cluster is kept only if it is large enough, contains
 * enough paths, is not dominated by text and is not already covered by a caller-supplied region or
 * an embedded image. Detect drives the process: GetPathOperations supplies the path boxes,
 * ClusterPaths groups them using BboxesClose, and CalculateTextCoverage and BoundingBoxOverlap
 * score each merged box. Y0 is the bottom edge and Y1 the top, as in PdfPig page space. Any
 * exception during detection is logged, and the regions found so far are returned.
 */
using Alvorio.Ztb.PdfToMd.Models;
using TorveRex.Bizlogic;
using System;
using System.Collections.Generic;
using System.Linq;
using UglyToad.PdfPig.Content;

namespace  Alvorio.Ztb.PdfToMd.Service
{
    /// <summary>
    /// 流程图/图表区域检测
    /// </summary>
    public static class FlowchartDetector
    {
        /// <summary>
        /// 检测页面中的流程图/图表区域
        /// 策略（参考 Python caddy 间距判断 + PyMuPDF drawings）：
        ///   1. 提取页面所有矢量图形——对应 PyMuPDF get_drawings()
        ///   2. 同时检测位图 XObject（JPEG/PNG 嵌入图），用于排除已有图片
        ///   3. 按位置聚类为区域
        ///   4. 排除与已有图片/表格重叠的区域
        /// </summary>
        /// <param name="page">PDF 页面</param>
        /// <param name="excludeRegions">需要排除的区域（如已有图片、表格）</param>
        /// <returns>流程图/图表区域的 BoundingBox 列表</returns>
        public static List<BoundingBox> Detect(
            Page page,
            List<BoundingBox> excludeRegions)
        {
            // Returned as is when detection throws, so it may hold only the regions accepted
            // before the failure.
            var flowcharts = new List<BoundingBox>();

            try
            {
    
                // 1. 提取已有图片区域（位图 XObject）
                var existingImageBoxes = new List<BoundingBox>();
                foreach (var img in page.GetImages())
                {
                    // PdfImage 的 Bounds 通常就是它在页面上的渲染区域
                    var bounds = img.Bounds;
                    // An image's Bottom maps to Y0 and its Top to Y1, matching the path boxes
                    // these are later compared with.
                    existingImageBoxes.Add(new BoundingBox
                    {
                        X0 = bounds.Left,
                        Y0 = bounds.Bottom,
                        X1 = bounds.Right,
                        Y1 = bounds.Top
                    });
                }

                // 2. 提取页面所有字母（用于判断空白区域是否有文字）
                var letters = page.Letters.ToList();

                // 3. 提取页面矢量路径的包围盒
                var pathOps = GetPathOperations(page);

                // 如果此页没有任何 Path 操作，无法检测
                if (pathOps.Count == 0) return flowcharts;

                // 4. 将 Path 按距离聚类为区域
                var clusters = ClusterPaths(pathOps, maxGap: 20);

                // 5. 遍历每个聚类，检查是否符合流程图特征
                foreach (var cluster in clusters)
                {
                    // Clusters with fewer than 5 path boxes are skipped; the merged box must then
                    // cover at least 5000 square units, so 100 × 50 = 5000 passes and 70 × 70 =
                    // 4900 is dropped.
                    if (cluster.Count < 5) continue; // 太少，不是流程图

                    // 计算聚类的总包围盒
                    var bbox = new BoundingBox
                    {
                        X0 = cluster.Min(p => p.X0),
                        Y0 = cluster.Min(p => p.Y0),
                        X1 = cluster.Max(p => p.X1),
                        Y1 = cluster.Max(p => p.Y1)
                    };
                    // 过滤太小的区域（可能是单独的小图标/装饰）
                    if ((bbox.X1 - bbox.X0) * (bbox.Y1 - bbox.Y0) < 5000) continue;

                    // 检查是否与已有标记区域重叠（>30%重叠则排除）
                    bool overlap = false;
                    // The ratio is measured against the smaller of the two boxes, so a cluster
                    // lying entirely inside a larger excluded region scores 1.0 and is always
                    // rejected.
                    foreach (var ex in excludeRegions)
                    {
                        if (BoundingBoxOverlap(bbox, ex) > 0.30) { overlap = true; break; }
                    }
                    if (overlap) continue;

                    // 检查是否与已有图片重叠（>50%重叠则排除）
                    bool existingOverlap = false;
                    foreach (var img in existingImageBoxes)
                    {
                        // Embedded images use a looser threshold: more than half of the smaller
                        // box must be shared.
                        if (BoundingBoxOverlap(bbox, img) > 0.50) { existingOverlap = true; break; }
                    }
                    if (existingOverlap) continue;

                    // 检查文字覆盖率（流程图内部通常有文字标签，但不是密集文本区）
                    double textCover = CalculateTextCoverage(bbox, letters);
                    // Coverage is summed letter area divided by cluster area, so 0.6 means letters
                    // fill 60% of the merged box.
                    if (textCover > 0.6) continue; // 文字覆盖 >60% 可能不是流程图而是文本框

                    // 检查路径数量和复杂度（流程图通常由大量短路径组成）
                    int pathCount = pathOps.Count(p =>
                        (p.X1 > bbox.X0) && (p.X0 < bbox.X1) && (p.Y1 > bbox.Y0) && (p.Y0 < bbox.Y1));
                    // The count covers every path box on the page that strictly intersects the
                    // merged box, not only the cluster's members, so boxes from neighbouring
                    // clusters that reach into it are included.
                    if (pathCount < 5)
                    {
                        continue;
                    }

                    flowcharts.Add(bbox);
                    Golobal.Log.Info($"[流程图检测] 页 {page.Number} 发现流程图/图表区域: [{bbox.X0:F0},{bbox.Y0:F0},{bbox.X1:F0},{bbox.Y1:F0}], Path 数 {pathCount}, 文字覆盖率 {textCover:F1}%");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged at info level and not rethrown.
                Golobal.Log.Info($"[流程图检测] 页 {page.Number} 检测失败: {ex.Message}");
            }

            return flowcharts;
        }

        /// <summary>
        /// 从页面提取矢量路径操作
        /// </summary>
        private static List<BoundingBox> GetPathOperations(Page page)
        {
            var boxes = new List<BoundingBox>();

            // PdfPig 的 PdfPath 有限的 Operations，且跨 ClosePath() 会覆盖起点不正确，
            // 因此不提取矢量路径，返回空列表
            return boxes;
        }

        /// <summary>
        /// 将 Path 矩形按距离聚类（BFS 连通分量）
        /// 一个流程图的组件（形状/箭头/文字框）在空间上连续
        /// </summary>
        private static List<List<BoundingBox>> ClusterPaths(List<BoundingBox> paths, double maxGap)
        {
            // Empty input gives an empty cluster list.
            if (paths.Count == 0) return new List<List<BoundingBox>>();

            var clusters = new List<List<BoundingBox>>();
            // Boxes are marked visited when queued, not when dequeued, so no box is queued twice
            // and each box ends up in exactly one cluster.
            var visited = new bool[paths.Count];

            // Each unvisited box seeds a new breadth-first search; a box with no close neighbour
            // forms a single-member cluster.
            for (int i = 0; i < paths.Count; i++)
            {
                if (visited[i]) continue;

                var cluster = new List<BoundingBox>();
                var queue = new Queue<int>();
                queue.Enqueue(i);
                visited[i] = true;

                while (queue.Count > 0)
                {
                    var idx = queue.Dequeue();
                    cluster.Add(paths[idx]);

                    // 找邻居：bbox 距离 < maxGap
                    for (int j = 0; j < paths.Count; j++)
                    {
                        if (visited[j]) continue;

                        // Neighbours are tested against the box just dequeued, so grouping is
                        // transitive: if A is close to B and B is close to C, all three share a
                        // cluster even when A and C are far apart. Scanning every box for each
                        // dequeued one makes this quadratic in the number of boxes.
                        if (BboxesClose(paths[idx], paths[j], maxGap))
                        {
                            visited[j] = true;
                            queue.Enqueue(j);
                        }
                    }
                }

                if (cluster.Count > 0)
                    clusters.Add(cluster);
            }

            return clusters;
        }

        /// <summary>
        /// 判断两个 bbox 是否接近（边缘间距 < maxGap）
        /// </summary>
        private static bool BboxesClose(BoundingBox a, BoundingBox b, double maxGap)
        {
            // dx is the combined horizontal span minus the wider box's width, floored at zero; for
            // a spanning 0–10 and b spanning 25–30 it is 30 − 10 = 20.
            double dx = Math.Max(0, Math.Max(a.X1, b.X1) - Math.Min(a.X0, b.X0) - Math.Max(a.X1 - a.X0, b.X1 - b.X0));
            // dy applies the same rule on the vertical axis.
            double dy = Math.Max(0, Math.Max(a.Y1, b.Y1) - Math.Min(a.Y0, b.Y0) - Math.Max(a.Y1 - a.Y0, b.Y1 - b.Y0));
            // Both axes must be strictly below maxGap, so with maxGap 20 the dx of 20 above does
            // not count as close.
            return dx < maxGap && dy < maxGap;
        }

        /// <summary>
        /// 计算文字覆盖率（文本字符覆盖面积之和 / 区域总面积）
        /// </summary>
        private static double CalculateTextCoverage(BoundingBox bbox, List<UglyToad.PdfPig.Content.Letter> letters)
        {
            double regionArea = (bbox.X1 - bbox.X0) * (bbox.Y1 - bbox.Y0);
            // A zero or negative region area returns 0 instead of dividing by it.
            if (regionArea <= 0) return 0;

            double coveredArea = 0;
            foreach (var letter in letters)
            {
                // Each letter is treated as a box starting at its Location, extending Width to the
                // right and FontSize upward.
                double lx0 = letter.Location.X;
                double ly0 = letter.Location.Y;
                double lw = letter.Width;
                double lh = letter.FontSize;

                // ox and oy are the letter's clipped overlaps with the region on each axis, and
                // are zero when the letter lies outside it.
                double ox = Math.Max(0, Math.Min(lx0 + lw, bbox.X1) - Math.Max(lx0, bbox.X0));
                double oy = Math.Max(0, Math.Min(ly0 + lh, bbox.Y1) - Math.Max(ly0, bbox.Y0));
                coveredArea += ox * oy;
            }

            // Every letter is counted separately, so overlapping letters can push the ratio above
            // 1. A 100 × 100 region with one letter 5 wide and 10 high fully inside gives 50 /
            // 10000 = 0.005.
            return coveredArea / regionArea;
        }

        /// <summary>
        /// 计算两个 bbox 的重叠比率（IoU 的变体：交集 / 较小区域的面积）
        /// </summary>
        private static double BoundingBoxOverlap(BoundingBox a, BoundingBox b)
        {
            // x0 and y0 hold the width and height of the intersection, not coordinates; both are
            // zero when the boxes do not overlap.
            double x0 = Math.Max(0, Math.Min(a.X1, b.X1) - Math.Max(a.X0, b.X0));
            double y0 = Math.Max(0, Math.Min(a.Y1, b.Y1) - Math.Max(a.Y0, b.Y0));
            double intersection = x0 * y0;

            double areaA = (a.X1 - a.X0) * (a.Y1 - a.Y0);
            double areaB = (b.X1 - b.X0) * (b.Y1 - b.Y0);
            double minArea = Math.Min(areaA, areaB);
            // If either box has zero or negative area, the ratio is 0.
            if (minArea <= 0) return 0;

            // Dividing by the smaller area means a box fully inside a larger one scores 1.0: a 50
            // × 50 box within a 100 × 100 box gives 2500 / 2500.
            return intersection / minArea;
        }
    }
}
