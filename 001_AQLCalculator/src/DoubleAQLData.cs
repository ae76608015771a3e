/*
 * Holds the result of a double-sampling lookup: the two sample sizes, their cumulative sizes and
 * the accept and reject numbers for each stage, kept as strings. When SpecialCharCode is
 * non-empty, all four accept and reject getters return that code instead of the stored number.
 * DoubleSamplingPlanRow.GetAQLData fills an instance with either the code or the four numbers,
 * never both.
 */
using System;

namespace AQLCalculator
{
    public class DoubleAQLData
    {
        private int _firstSampleSize;
        private int _firstCumulativeSampleSize;
        private int _secondSampleSize;
        private int _secondCumulativeSampleSize;

        /// <summary>
        /// These stay null when only SpecialCharCode is set, and the getters then never expose
        /// them.
        /// </summary>
        private string _firstAc;
        private string _firstRe;
        private string _secondAc;
        private string _secondRe;

        #region Properties
        public int FirstSampleSize
        {
            get { return _firstSampleSize; }
            set { _firstSampleSize = value; }
        }
        public int FirstCumulativeSampleSize
        {
            get { return _firstCumulativeSampleSize; }
            set { _firstCumulativeSampleSize = value; }
        }
        public int SecondSampleSize
        {
            get { return _secondSampleSize; }
            set { _secondSampleSize = value; }
        }
        public int SecondCumulativeSampleSize
        {
            get { return _secondCumulativeSampleSize; }
            set { _secondCumulativeSampleSize = value; }
        }
        public string FirstAc
        {
            get
            {
                // A non-empty code overrides any stored number, e.g. code "*" makes FirstAc return
                // "*" even if _firstAc holds "2".
                if (SpecialCharCode != String.Empty)
                    return SpecialCharCode;
                else
                    return _firstAc;
            }
            set { _firstAc = value; }
        }
        public string FirstRe
        {
            get
            {
                if (SpecialCharCode != String.Empty)
                    return SpecialCharCode;
                else
                    return _firstRe;
            }
            set { _firstRe = value; }
        }
        public string SecondAc
        {
            get
            {
                if (SpecialCharCode != String.Empty)
                    return SpecialCharCode;
                else
                    return _secondAc;
            }
            set { _secondAc = value; }
        }
        public string SecondRe
        {
            get
            {
                if (SpecialCharCode != String.Empty)
                    return SpecialCharCode;
                else
                    return _secondRe;
            }
            set { _secondRe = value; }
        }

        public string SpecialCharCode
        {
            get { return _specialCharCode; }
            set { _specialCharCode = value; }
        }
        /// <summary>
        /// Starts empty so a fresh instance reports its stored numbers; any non-empty value
        /// switches all four accept and reject getters to return it.
        /// </summary>
        private string _specialCharCode = String.Empty;
        #endregion
    }
}
