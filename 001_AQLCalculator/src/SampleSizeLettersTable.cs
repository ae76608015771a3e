/*
 * Maps an inspection level and lot size to a sample-size code letter. One lazily created instance
 * holds fifteen rows of lot-size ranges. GetCodeLetter finds the column for the level in
 * _inspectionLevels and the row whose range contains the lot size, then returns the letter at that
 * position. It returns String.Empty rather than throwing when the level is unknown or no row
 * applies.
 */
using System;
using System.Collections.Generic;

namespace AQLCalculator
{
    class SampleSizeLettersTable
    {
        // SAMPLE SIZE CODE LETTERS - ANSI/ASQ Z1.4-2008 page 10

        private static SampleSizeLettersTable _instance;
        private List<SampleSizeLettersRow> _rows;

        #region Class Methods
        public static String GetCodeLetter(String inspectionLevel, Int32 lotSize)
        {
            String result = String.Empty;

            // Built on first use and kept in the static field for later calls.
            if (_instance == null)
                _instance = new SampleSizeLettersTable();

            int inspectionLevelIndex = _instance.GetInspectionLevelIndex(inspectionLevel);
            if (inspectionLevelIndex != -1)
            {
                String[] rowLetters = _instance.GetLettersRow(lotSize);
                if (rowLetters != null)
                {
                    // Example: level "II" is index 5, and lot size 100 falls in 91-150, giving
                    // "F".
                    result = rowLetters[inspectionLevelIndex];
                }
            }

            return result;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Every row's letter array must follow this column order; matching is exact and
        /// case-sensitive, so "ii" gives -1.
        /// </summary>
        private String[] _inspectionLevels = { "S-1", "S-2", "S-3", "S-4", "I", "II", "III" };
        private SampleSizeLettersTable()
        {
            _rows = new List<SampleSizeLettersRow>();
            // Ranges run without gaps from 2 to 1000000 in ascending order; a lot size of 0 or 1
            // fits no row.
            _rows.Add(new SampleSizeLettersRow(2, 8, new String[] { "A", "A", "A", "A", "A", "A", "B" }));
            _rows.Add(new SampleSizeLettersRow(9, 15, new String[] { "A", "A", "A", "A", "A", "B", "C" }));
            _rows.Add(new SampleSizeLettersRow(16, 25, new String[] { "A", "A", "B", "B", "B", "C", "D" }));
            _rows.Add(new SampleSizeLettersRow(26, 50, new String[] { "A", "B", "B", "C", "C", "D", "E" }));
            _rows.Add(new SampleSizeLettersRow(51, 90, new String[] { "B", "B", "C", "C", "C", "E", "F" }));
            _rows.Add(new SampleSizeLettersRow(91, 150, new String[] { "B", "B", "C", "D", "D", "F", "G" }));
            _rows.Add(new SampleSizeLettersRow(151, 280, new String[] { "B", "C", "D", "E", "E", "G", "H" }));
            _rows.Add(new SampleSizeLettersRow(281, 500, new String[] { "B", "C", "D", "E", "F", "H", "J" }));
            _rows.Add(new SampleSizeLettersRow(501, 1200, new String[] { "C", "C", "E", "F", "G", "J", "K" }));
            _rows.Add(new SampleSizeLettersRow(1201, 3200, new String[] { "C", "D", "E", "G", "H", "K", "L" }));
            _rows.Add(new SampleSizeLettersRow(3201, 10000, new String[] { "C", "D", "F", "G", "J", "L", "M" }));
            _rows.Add(new SampleSizeLettersRow(10001, 35000, new String[] { "C", "D", "F", "H", "K", "M", "N" }));
            _rows.Add(new SampleSizeLettersRow(35001, 150000, new String[] { "D", "E", "G", "J", "L", "N", "P" }));
            _rows.Add(new SampleSizeLettersRow(150001, 500000, new String[] { "D", "E", "G", "J", "M", "P", "Q" }));
            _rows.Add(new SampleSizeLettersRow(500001, 1000000, new String[] { "D", "E", "H", "K", "N", "Q", "R" }));
        }

        private String[] GetLettersRow(int lotSize)
        {
            foreach (SampleSizeLettersRow row in _rows)
            {
                if (lotSize >= row.MinLotSize && lotSize <= row.MaxLotSize)
                {
                    return row.Letters;
                }
            }
            // Any lot size above the last range reuses the last row, e.g. 2000000 at level "II"
            // gives "Q".
            if (lotSize >= _rows[_rows.Count-1].MinLotSize)
            {
                return _rows[_rows.Count-1].Letters;
            }

            // Only reached for lot sizes below 2, negatives included.
            return null;
        }

        private int GetInspectionLevelIndex(String inspectionLevel)
        {
            for (int i = 0; i < _inspectionLevels.Length; i++)
            {
                if (_inspectionLevels[i] == inspectionLevel)
                {
                    return i;
                }
            }
            // Makes GetCodeLetter skip the row lookup and return String.Empty.
            return -1;
        }
        #endregion
    }
}
