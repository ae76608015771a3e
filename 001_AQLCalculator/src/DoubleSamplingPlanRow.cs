/*
 * Represents one letter-code row of a double-sampling table: its sample sizes and one
 * DoubleCellValue per listed AQL. The constructor pairs the i-th cell code with the i-th entry of
 * AQLValues, so codes must come in ascending AQL order and number no more than 26. GetAQLData
 * finds the cell whose AQL equals the request exactly and copies the row sizes plus either the
 * special code or the four numbers into a new DoubleAQLData.
 */
using System;
using System.Collections.Generic;

namespace AQLCalculator
{
    class DoubleSamplingPlanRow
    {
        private String _letter;
        private int _firstSamplingSize;
        private int _firstCumulativeSize;
        private int _secondSamplingSize;
        private int _secondCumulativeSize;
        /// <summary>
        /// Must stay in the same order as the cell codes given to the constructor; lookup compares
        /// doubles with ==, so a requested value must equal one of these literals exactly.
        /// </summary>
        private double[] AQLValues = { 0.01, 0.015, 0.025, 0.04, 0.065, 0.1, 0.15, 0.25, 0.4, 0.65, 1, 1.5, 2.5, 4, 6.5, 10, 15, 25, 40, 65, 100, 150, 250, 400, 650, 1000 };
        private List<DoubleCellValue> _cells;

        #region Properties
        public String LetterCode
        {
            get { return _letter; }
        }
        #endregion

        public DoubleSamplingPlanRow(String letterCode, Int16 firstSamplingSize, String[] cellValuesCodes)
        {
            _letter = letterCode;
            SetSizes(firstSamplingSize);
            _cells = new List<DoubleCellValue>();
            // More than 26 codes throws IndexOutOfRangeException on AQLValues; fewer leaves the
            // highest AQLs without cells, and GetAQLData returns null for them.
            for (int i = 0; i < cellValuesCodes.Length; i++)
            {
                _cells.Add(new DoubleCellValue(AQLValues[i], cellValuesCodes[i]));
            }
        }

        public DoubleAQLData GetAQLData(double aqlValue)
        {
            DoubleCellValue foundCell = GetCellByAQLValue(aqlValue);
            if (foundCell != null)
            {
                DoubleAQLData resultData = new DoubleAQLData();
                resultData.FirstSampleSize = _firstSamplingSize;
                resultData.FirstCumulativeSampleSize = _firstCumulativeSize;
                resultData.SecondSampleSize = _secondSamplingSize;
                resultData.SecondCumulativeSampleSize = _secondCumulativeSize;

                if (!String.IsNullOrEmpty(foundCell.SpecialCharCode))
                    resultData.SpecialCharCode = foundCell.SpecialCharCode;
                else
                {
                    resultData.FirstAc = foundCell.FirstAc.ToString();
                    resultData.FirstRe = foundCell.FirstRe.ToString();
                    resultData.SecondAc = foundCell.SecondAc.ToString();
                    resultData.SecondRe = foundCell.SecondRe.ToString();
                }

                return resultData;
            }

            // Reached when the requested AQL has no cell in this row.
            return null;
        }

        /// <summary>
        /// Derives every size from the first: the second sample equals the first, and the second
        /// cumulative size is their sum, e.g. 13 gives 13, 13, 13 and 26. The first field must be
        /// assigned before the last line reads it.
        /// </summary>
        private void SetSizes(Int16 firstSamplingSize)
        {
            _firstSamplingSize = firstSamplingSize;
            _firstCumulativeSize = firstSamplingSize;
            _secondSamplingSize = firstSamplingSize;
            _secondCumulativeSize = _firstSamplingSize + _secondSamplingSize;
        }

        /// <summary>
        /// Linear scan that returns the first cell with an exactly equal AQL, or null if none
        /// matches.
        /// </summary>
        private DoubleCellValue GetCellByAQLValue(double aqlValue)
        {
            foreach (DoubleCellValue cell in _cells)
            {
                if (cell.AqlValue == aqlValue)
                    return cell;
            }

            return null;
        }
    }
}
