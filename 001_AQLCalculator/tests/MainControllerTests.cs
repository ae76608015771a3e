using System;
using AQLCalculator;
using Xunit;

namespace AQLCalculator.Tests
{
    public class MainControllerTests
    {
        private MainController _controller = new MainController();

        #region The three lookups
        [Fact]
        public void Table1_GivesCodeLetterForLevelAndLot()
        {
            Assert.Equal("J", _controller.GetSampleSizeLetterCode("II", 1000));
        }

        [Fact]
        public void Table2A_GivesSinglePlan()
        {
            SingleAQLData data = _controller.CalcAQLForTable2A("II", 1000, 2.5);
            Assert.Equal(new Int32[] { 80, 5, 6 }, new Int32[] { data.SampleSize, data.AcceptanceValue, data.RejectionValue });
        }

        [Fact]
        public void Table3A_GivesDoublePlan()
        {
            DoubleAQLData data = _controller.CalcAQLForTable3A("II", 1000, 2.5);
            Assert.Equal(new Int32[] { 50, 50, 50, 100 }, new Int32[] { data.FirstSampleSize, data.FirstCumulativeSampleSize, data.SecondSampleSize, data.SecondCumulativeSampleSize });
            Assert.Equal(new String[] { "2", "5", "6", "7" }, new String[] { data.FirstAc, data.FirstRe, data.SecondAc, data.SecondRe });
        }
        #endregion

        #region Rules the lookups rest on
        [Fact]
        public void Table1_LotsPastTheLastBandTakeItsLetters()
        {
            Assert.Equal("Q", _controller.GetSampleSizeLetterCode("II", 2000000));
        }

        [Fact]
        public void Table2A_ArrowCellKeepsTheLettersSampleSize()
        {
            SingleAQLData data = _controller.CalcAQLForTable2A("J", 40);
            Assert.Equal(new Int32[] { 80, 21, 22 }, new Int32[] { data.SampleSize, data.AcceptanceValue, data.RejectionValue });
        }

        [Fact]
        public void Table3A_MarkerCellsAndCellsPastTheRow()
        {
            DoubleAQLData useSingle = _controller.CalcAQLForTable3A("J", 0.15);
            Assert.Equal(new String[] { "*", "*", "*", "*" }, new String[] { useSingle.FirstAc, useSingle.FirstRe, useSingle.SecondAc, useSingle.SecondRe });
            Assert.Equal("+", _controller.CalcAQLForTable3A("J", 0.01).SpecialCharCode);
            Assert.Null(_controller.CalcAQLForTable3A("J", 1000));
        }

        [Fact]
        public void EveryCheckRefusesBadInputNamingIt()
        {
            Assert.Contains("'ii'", Assert.Throws<Exception>(() => _controller.GetSampleSizeLetterCode("ii", 1000)).Message);
            Assert.Contains("Lot size 1 ", Assert.Throws<Exception>(() => _controller.GetSampleSizeLetterCode("II", 1)).Message);
            Assert.Contains("AQL value 3 ", Assert.Throws<Exception>(() => _controller.CalcAQLForTable2A("J", 3.0)).Message);
            Assert.Contains("AQL value 3 ", Assert.Throws<Exception>(() => _controller.CalcAQLForTable3A("J", 3.0)).Message);
            Assert.Contains("'I'", Assert.Throws<Exception>(() => _controller.CalcAQLForTable2A("I", 2.5)).Message);
        }
        #endregion
    }
}
