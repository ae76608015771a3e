using System;
using System.Collections.Generic;

namespace AQLCalculator
{
    /// <summary>
    /// Double sampling plans, one row per code letter; the normal-inspection table is Table III-A
    /// (ANSI/ASQ Z1.4-2008).
    /// </summary>
    class DoubleSamplingPlanTable
    {
        private List<DoubleSamplingPlanRow> _rows;

        #region Constructor
        private DoubleSamplingPlanTable()
        {
            _rows = new List<DoubleSamplingPlanRow>();
        }
        #endregion

        #region Class Methods
        /// <summary>
        /// Codes 1 to 10 are the plans DoubleCellValue expands, "*" means use the single sampling
        /// plan, "+" means no double plan at that AQL; a row ends at its last plan, so AQLs past
        /// it have no cell.
        /// </summary>
        public static DoubleSamplingPlanTable CreateTableForNormalInspection()
        {
            DoubleSamplingPlanTable table = new DoubleSamplingPlanTable();
            table._rows.Add(new DoubleSamplingPlanRow("A", 0, new String[] { "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*", "*" }));
            table._rows.Add(new DoubleSamplingPlanRow("B", 2, new String[] { "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }));
            table._rows.Add(new DoubleSamplingPlanRow("C", 3, new String[] { "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }));
            table._rows.Add(new DoubleSamplingPlanRow("D", 5, new String[] { "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }));
            table._rows.Add(new DoubleSamplingPlanRow("E", 8, new String[] { "+", "+", "+", "+", "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }));
            table._rows.Add(new DoubleSamplingPlanRow("F", 13, new String[] { "+", "+", "+", "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }));
            table._rows.Add(new DoubleSamplingPlanRow("G", 20, new String[] { "+", "+", "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("H", 32, new String[] { "+", "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("J", 50, new String[] { "+", "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("K", 80, new String[] { "+", "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("L", 125, new String[] { "+", "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("M", 200, new String[] { "+", "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("N", 315, new String[] { "+", "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("P", 500, new String[] { "+", "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("Q", 800, new String[] { "*", "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));
            table._rows.Add(new DoubleSamplingPlanRow("R", 1250, new String[] { "+", "+", "1", "2", "3", "4", "5", "6", "7", "8" }));

            return table;
        }

        /// <summary>
        /// Returns null when no row has the letter or the row has no cell for this AQL.
        /// </summary>
        public DoubleAQLData GetAQLData(String letterCode, double aqlValue)
        {
            foreach (DoubleSamplingPlanRow row in _rows)
            {
                if (row.LetterCode == letterCode)
                    return row.GetAQLData(aqlValue);
            }

            return null;
        }
        #endregion
    }
}
