using System.Collections.Generic;
using System.Linq;
using TorveRex.UI.IxriRen.NewMockCalScore;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>061 (lorvenia): the mock bid-scoring calculator, formulas picked by code through MockFactory.</summary>
    public class Part061Tests
    {
        static List<ScoreInfo> Bids(params decimal[] prices)
        {
            return prices.Select((p, i) => new ScoreInfo { Xh = i + 1, Name = "单位" + (i + 1), Price = p }).ToList();
        }

        [Fact]
        public void Avg3Js_reference_and_if_deduct_score_the_bids()
        {
            BaseReference reference = MockFactory.CreateReference("avg3_js([num1],[num2])");
            reference.ParseFormulaParam("[num1]:20,[num2]:20,系数K:96");
            string msg;
            Assert.True(reference.CheckParam(out msg));

            var bids = Bids(900m, 950m, 1000m, 1050m, 1100m);
            decimal referenceValue;
            Assert.True(reference.CalReferenceValue(bids, out referenceValue));
            // the highest and lowest 20% (one bid each) are dropped: avg(950,1000,1050) = 1000, x 96%
            Assert.Equal(960.00m, referenceValue);

            BaseDeduct deduct = MockFactory.CreateDeduct("if([A1],[A2])");
            deduct.ParseFormulaParam("[A1]:0.5,[A2]:1");
            deduct.CalScore(bids, referenceValue);

            // 1000: +4.1667% over the reference, 1 point per 1% higher
            Assert.Equal(95.83m, bids[2].Score);
            Assert.Equal("4.1667 %", bids[2].DeviationRate);
            // 950: -1.0417% under the reference, 0.5 point per 1% lower
            Assert.Equal(99.48m, bids[1].Score);
        }

        [Fact]
        public void Reference_formulas_handle_few_bids()
        {
            decimal value;
            // two bids trimmed 40% from each end leave none: no value, and no exception
            BaseReference avg3 = MockFactory.CreateReference("avg3_js([num1],[num2])");
            avg3.ParseFormulaParam("[num1]:40,[num2]:40,系数K:96");
            Assert.False(avg3.CalReferenceValue(Bids(900m, 1000m), out value));
            // one bid has no second-lowest price
            Assert.True(MockFactory.CreateReference("avg4_SQ").CalReferenceValue(Bids(1000m), out value));
            Assert.Equal(0m, value);
            // A = 900, C = 800; 820 is the only bid between C and 95% of A, so it is B
            BaseReference abc = MockFactory.CreateReference("avg_ABC");
            abc.ParseFormulaParam("下浮率△:10,最高投标限价:1000,下浮系数K:90");
            Assert.True(abc.CalReferenceValue(Bids(800m, 820m, 900m, 950m), out value));
            Assert.Equal(770.40m, value); // (450 + 246 + 160) x 90%
        }

        [Fact]
        public void Missing_coefficient_fails_the_parameter_check()
        {
            BaseReference reference = MockFactory.CreateReference("avg3_js([num1],[num2])");
            reference.ParseFormulaParam("[num1]:20,[num2]:oops");
            string msg;
            Assert.False(reference.CheckParam(out msg));
            Assert.Contains("AK系数基准值公式", msg);
        }
    }
}

namespace RegionalPlugins.Tests
{
    /// <summary>061 (RaldaRio): unpacking an imported water-conservancy bill package.</summary>
    public class Part061BillPackageTests
    {
        [Fact]
        public void Bill_package_is_unpacked_and_its_files_listed()
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p061_" + System.Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(dir);
            string package = System.IO.Path.Combine(dir, "bill.zip");
            using (var zip = System.IO.Compression.ZipFile.Open(package, System.IO.Compression.ZipArchiveMode.Create))
            using (var w = new System.IO.StreamWriter(zip.CreateEntry("清单.xml").Open()))
                w.Write("<QD/>");

            var unzip = new TorveRex.UI.RaldaRio.UnZipCYNONEX();
            string target = System.IO.Path.Combine(dir, "out");
            Assert.Equal("", unzip.UnzipCYNONEX(package, target));
            Assert.True(unzip.Parmas.ContainsKey("清单.xml"));
            Assert.Equal(".xml", unzip.Parmas["清单.xml"][1]);

            // a damaged package gives the message, not an exception
            System.IO.File.WriteAllText(package, "not a zip");
            Assert.Equal("投标清单有误，请尝试重新导入水利清单！", unzip.UnzipCYNONEX(package, target));
        }
    }
}
