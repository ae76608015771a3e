using System;
using System.Globalization;

namespace AQLCalculator
{
    /// <summary>
    /// Checks MainController's inputs; each check returns false with a message that names the bad
    /// value and what is allowed.
    /// </summary>
    static class ValidateInput
    {
        #region Private Members
        // Matched exactly, as SampleSizeLettersTable matches them.
        private static String[] _inspectionLevels = { "S-1", "S-2", "S-3", "S-4", "I", "II", "III" };
        private static double[] AQLValues = { 0.01, 0.015, 0.025, 0.04, 0.065, 0.1, 0.15, 0.25, 0.4, 0.65, 1, 1.5, 2.5, 4, 6.5, 10, 15, 25, 40, 65, 100, 150, 250, 400, 650, 1000 };
        // The rows of both sampling plan tables.
        private static String[] _letterCodes = { "A", "B", "C", "D", "E", "F", "G", "H", "J", "K", "L", "M", "N", "P", "Q", "R" };
        // The first band of SampleSizeLettersTable; lots past the last band are served by it.
        private const Int32 MinLotSize = 2;
        #endregion

        #region Class Methods
        public static bool CheckInspectionLevel(String inspectionLevel, out String errorText)
        {
            errorText = String.Empty;
            if (Array.IndexOf(_inspectionLevels, inspectionLevel) != -1)
                return true;

            errorText = String.Format("Inspection level '{0}' is not valid; allowed: {1}.", inspectionLevel, String.Join(", ", _inspectionLevels));
            return false;
        }

        public static bool CheckAQLValue(double aqlValue, out String errorText)
        {
            errorText = String.Empty;
            if (Array.IndexOf(AQLValues, aqlValue) != -1)
                return true;

            String[] allowed = Array.ConvertAll(AQLValues, value => value.ToString(CultureInfo.InvariantCulture));
            errorText = String.Format("AQL value {0} is not valid; allowed: {1}.", aqlValue.ToString(CultureInfo.InvariantCulture), String.Join(", ", allowed));
            return false;
        }

        public static bool CheckLotSize(Int32 lotSize, out String errorText)
        {
            errorText = String.Empty;
            if (lotSize >= MinLotSize)
                return true;

            errorText = String.Format("Lot size {0} is not valid; it must be at least {1}.", lotSize, MinLotSize);
            return false;
        }

        public static bool CheckLetterCode(String letterCode, out String errorText)
        {
            errorText = String.Empty;
            if (Array.IndexOf(_letterCodes, letterCode) != -1)
                return true;

            errorText = String.Format("Code letter '{0}' is not valid; allowed: {1}.", letterCode, String.Join(", ", _letterCodes));
            return false;
        }
        #endregion
    }
}
