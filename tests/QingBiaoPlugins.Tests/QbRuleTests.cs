using System.Collections.Generic;
using Alvorio.QingBiao;
using DataBaseInterFace.Model;
using Xunit;

namespace QingBiaoPlugins.Tests
{
    /// <summary>Pieces the bill check runs beside its rules: the formula engine and the bill codes of QB_Welrimex.</summary>
    public class QbRuleTests
    {
        [Fact]
        public void Formula_IifAndNotEvaluateAComparison()
        {
            CalcEngine ce = new CalcEngine();
            ce.ReSetDicValue(new Dictionary<string, object> { { "F1", 150m } });
            Assert.Equal(15m, ce.Evaluate("IIF(F1>100,F1*0.1,0)"));
            Assert.Equal(0m, ce.Evaluate("NOT(F1>100)"));
        }

        class Codes : QB_Welrimex
        {
            public bool Run(Dwgc zb, Dwgc tb) { return Initial_Qdbm(zb, tb); }
        }

        static QingBiaoData Row(EnumDataType type, int level, string bh, QingBiaoData parent)
        {
            QingBiaoData row = new QingBiaoData(type) { Level = level, DicData = new Dictionary<string, string> { { "Bh", bh } } };
            if (parent != null)
            {
                parent.Children.Add(row);
            }
            return row;
        }

        static Dwgc Unit()
        {
            Dwgc gc = new Dwgc(3);
            QingBiaoData fb = Row(EnumDataType.FenBu, 1, "F", null);
            QingBiaoData qd = Row(EnumDataType.QingDan, 2, "Q", fb);
            gc.ListFbfx.AddRange(new[] { fb, qd, Row(EnumDataType.De, 3, "D", qd) });
            return gc;
        }

        [Fact]
        public void BillCodes_ABranchBelowASectionGetsItsCodeBeforeItsChildren()
        {
            Dwgc zb = Unit();
            Assert.True(new Codes().Run(zb, Unit()));
            Assert.Equal("~Q~D", zb.ListFbfx[2].DicData["Parent_QDBM"]);
        }
    }
}
