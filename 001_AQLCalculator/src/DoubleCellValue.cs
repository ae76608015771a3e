/*
 * Turns one cell code from a double-sampling table into first-stage and second-stage accept and
 * reject numbers at a given AQL. The codes "+" and "*" are kept as a special code, and a numeric
 * code from 1 to 10 selects a fixed group of four numbers through Set. Values are fixed at
 * construction and exposed read-only.
 */
using System;

namespace AQLCalculator
{
    class DoubleCellValue
    {
        private double _aqlValue;
        private Int16 _firstAc;
        private Int16 _firstRe;
        private Int16 _secondAc;
        private Int16 _secondRe;
        /// <summary>
        /// Stays null unless the code was "+" or "*"; DoubleSamplingPlanRow tests it with
        /// String.IsNullOrEmpty to choose between the symbol and the numbers.
        /// </summary>
        private String _specialCharCode;

        #region Properties
        public double AqlValue
        {
            get { return _aqlValue; }
        }
        public Int16 FirstAc
        {
            get { return _firstAc; }
        }
        public Int16 FirstRe
        {
            get { return _firstRe; }
        }
        public Int16 SecondAc
        {
            get { return _secondAc; }
        }
        public Int16 SecondRe
        {
            get { return _secondRe; }
        }
        public String SpecialCharCode
        {
            get { return _specialCharCode; }
        }
        #endregion

        public DoubleCellValue(double aqlValue, String cellValueCode)
        {
            _aqlValue = aqlValue;

            // Symbols are checked before parsing because they are not numbers, and they leave all
            // four numbers at zero.
            if ((cellValueCode == "+") || (cellValueCode == "*"))
            {
                _specialCharCode = cellValueCode;
            }
            else
            {
                Int32 codeValue;
                // A code that does not parse, or parses outside 1..10, matches no case and leaves
                // all four numbers at zero with no special code, so the cell reads as accept 0,
                // reject 0 at both stages.
                if (Int32.TryParse(cellValueCode, out codeValue))
                {
                    switch (codeValue)
                    {
                        // Each case supplies first accept, first reject, second accept, second
                        // reject; e.g. code 3 gives accept 1 and reject 4 for the first stage,
                        // then accept 4 and reject 5 for the second.
                        case 1:
                            Set(0, 2, 1, 2);
                            break;
                        case 2:
                            Set(0, 3, 3, 4);
                            break;
                        case 3:
                            Set(1, 4, 4, 5);
                            break;
                        case 4:
                            Set(2, 5, 6, 7);
                            break;
                        case 5:
                            Set(3, 7, 8, 9);
                            break;
                        case 6:
                            Set(5, 9, 12, 13);
                            break;
                        case 7:
                            Set(7, 11, 18, 19);
                            break;
                        case 8:
                            Set(11, 16, 26, 27);
                            break;
                        case 9:
                            Set(17, 22, 37, 38);
                            break;
                        case 10:
                            Set(25, 31, 56, 57);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The argument order is first accept, first reject, second accept, second reject, matching
        /// every call above.
        /// </summary>
        private void Set(Int16 firstAc, Int16 firstRe, Int16 secondAc, Int16 secondRe)
        {
            _firstAc = firstAc;
            _firstRe = firstRe;
            _secondAc = secondAc;
            _secondRe = secondRe;
        }
    }
}
