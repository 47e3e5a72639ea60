using System.Collections.Generic;
using Alvorio.QingBiao;
using DataBaseInterFace.Model;
using Xunit;

namespace QingBiaoPlugins.Tests
{
    /// <summary>The fee bases QB_Initial works out for the bid's checks (one per configured FixedMc).</summary>
    public class QbInitialTests
    {
        static QingBiaoData Measure(int cslb, string xmlb, string hj)
        {
            return new QingBiaoData(EnumDataType.Cs) { Cslb = cslb, DicData = new Dictionary<string, string> { { "Xmlb", xmlb }, { "Hj", hj } } };
        }

        [Fact]
        public void SafetyFeeBasis_SumsTheLumpSumMeasuresOfExactlyTheConfiguredCategory()
        {
            XmData xm = new XmData();
            Dwgc gc = new Dwgc(3);
            gc.ListCsxm.AddRange(new[] { Measure(1, "2", "100"), Measure(1, "2", "20"), Measure(1, "12", "7"), Measure(2, "2", "5") });
            xm.gGcList.Add(gc);
            ConfigData_QingBiao config = new ConfigData_QingBiao();
            config.DicEleName = new Dictionary<string, string> { { "FixedMc", "安全文明施工费" }, { "Xmlb", "2" }, { "Mc", "AQWMF" } };

            Assert.True(new QB_Initial().InitialQfblb(xm, new List<ConfigData_QingBiao> { config }));
            Assert.Equal(120m, gc.Qfblb["AQWMF"]);
        }
    }
}
