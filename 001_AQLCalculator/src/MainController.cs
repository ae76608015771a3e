/*
 * Serves as the public entry point that validates input and answers sampling-plan queries. Each
 * method checks its arguments with ValidateInput and throws a plain Exception carrying the
 * validator's message on the first failure. The lot-size overloads first map inspection level and
 * lot size to a code letter through SampleSizeLettersTable, then delegate to the letter-code
 * overload. That overload queries the single-sampling table (2A) or the double-sampling table (3A)
 * built once in the constructor.
 */
using System;
using System.Collections.Generic;

namespace AQLCalculator
{
    public class MainController
    {
        #region Class Fields
        private List<SingleSamplingPlanTable> _sspTables;

        // Only Normal.
        private SSPTable_Normal _sspTable_normal;

        // Only Normal.
        private DoubleSamplingPlanTable _dspTable_normal;
        #endregion

        #region Constructor

        public MainController()
        {
            // Each controller builds its own tables here and reuses them for every query.
            _sspTables = new List<SingleSamplingPlanTable>();
         
            _sspTable_normal = new SSPTable_Normal();
            _sspTables.Add(_sspTable_normal);

            _dspTable_normal = DoubleSamplingPlanTable.CreateTableForNormalInspection();
        }
        #endregion

        #region Class Methods

        public String GetSampleSizeLetterCode(String inspectionLevel, Int32 lotSize)
        {
            String errorText;
            // The check order only decides which message is thrown when several inputs are bad.
            if (!ValidateInput.CheckInspectionLevel(inspectionLevel, out errorText))
                throw new Exception(errorText);
            if (!ValidateInput.CheckLotSize(lotSize, out errorText))
                throw new Exception(errorText);

            // SampleSizeLettersTable returns String.Empty instead of throwing when it finds no
            // matching level or lot-size row.
            return SampleSizeLettersTable.GetCodeLetter(inspectionLevel, lotSize);
        }
        public SingleAQLData CalcAQLForTable2A(String inspectionLevel, Int32 lotSize, double aqlValue)
        {
            String errorText;
            if (!ValidateInput.CheckInspectionLevel(inspectionLevel, out errorText))
                throw new Exception(errorText);
            if (!ValidateInput.CheckAQLValue(aqlValue, out errorText))
                throw new Exception(errorText);
            if (!ValidateInput.CheckLotSize(lotSize, out errorText))
                throw new Exception(errorText);

            String letterCode = SampleSizeLettersTable.GetCodeLetter(inspectionLevel, lotSize);
            // The derived letter is checked again by CheckLetterCode in the letter-code overload,
            // along with a repeated AQL check.
            return CalcAQLForTable2A(letterCode, aqlValue);
        }
        public SingleAQLData CalcAQLForTable2A(String letterCode, double aqlValue)
        {
            String errorText;
            if(!ValidateInput.CheckLetterCode(letterCode, out errorText))
                throw new Exception(errorText);
            if (!ValidateInput.CheckAQLValue(aqlValue, out errorText))
                throw new Exception(errorText);

            // Returns null when the AQL is not listed or the letter maps to null, and throws
            // KeyNotFoundException for a letter missing from the table; neither case is caught
            // here.
            return _sspTable_normal.GetAQLData(letterCode, aqlValue);
        }

        public DoubleAQLData CalcAQLForTable3A(String inspectionLevel, Int32 lotSize, double aqlValue)
        {
            String errorText;
            if (!ValidateInput.CheckInspectionLevel(inspectionLevel, out errorText))
                throw new Exception(errorText);
            if (!ValidateInput.CheckAQLValue(aqlValue, out errorText))
                throw new Exception(errorText);
            if(!ValidateInput.CheckLotSize(lotSize, out errorText))
                throw new Exception(errorText);

            String letterCode = SampleSizeLettersTable.GetCodeLetter(inspectionLevel, lotSize);
            return CalcAQLForTable3A(letterCode, aqlValue);
        }
        /// <summary>
        /// Skips the level and lot-size checks, so callers that already know the letter can query
        /// the double-sampling table directly.
        /// </summary>
        public DoubleAQLData CalcAQLForTable3A(String letterCode, double aqlValue)
        {
            String errorText;
            if (!ValidateInput.CheckLetterCode(letterCode, out errorText))
                throw new Exception(errorText);
            if (!ValidateInput.CheckAQLValue(aqlValue, out errorText))
                throw new Exception(errorText);

            return _dspTable_normal.GetAQLData(letterCode, aqlValue);
        }
        #endregion
    }
}
