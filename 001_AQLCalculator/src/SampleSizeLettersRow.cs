/*
 * Holds one lot-size range, inclusive at both ends, and the code letter for each inspection level
 * in that range, in the column order SampleSizeLettersTable uses.
 */
using System;

namespace AQLCalculator
{
    class SampleSizeLettersRow
    {
        private int _minLotSize;
        private int _maxLotSize;
        private String[] _letters;

        #region Properties
        public int MinLotSize
        {
            get { return _minLotSize; }
        }
        public int MaxLotSize
        {
            get { return _maxLotSize; }
        }
        public String[] Letters
        {
            get { return _letters; }
        }
        #endregion

        public SampleSizeLettersRow(int minLotSize, int maxLotSize, String[] letters)
        {
            _minLotSize = minLotSize;
            _maxLotSize = maxLotSize;
            // The array is stored by reference, so the Letters property hands callers the same
            // array the table holds.
            _letters = letters;
        }
    }
}
