/*
 * Holds the immutable result of a single-sampling lookup: sample size, acceptance number and
 * rejection number. Only code in this assembly can create one, through the internal constructor,
 * and the stored AQL has no public getter.
 */
using System;

namespace AQLCalculator
{
    public class SingleAQLData
    {
        private Int16 _sampleSize;
        private double _aqlValue;
        private Int16 _acceptanceValue;
        private Int16 _rejectionValue;

        public Int16 SampleSize
        {
            get { return _sampleSize; }
        }
        public Int16 AcceptanceValue
        {
            get { return _acceptanceValue; }
        }
        public Int16 RejectionValue
        {
            get { return _rejectionValue; }
        }

        /// <summary>
        /// SingleSamplingPlanTable passes the rejection number as the acceptance number plus one.
        /// </summary>
        internal SingleAQLData(double aqlValue, Int16 sampleSize, Int16 acceptanceValue, Int16 rejectionValue)
        {
            _aqlValue = aqlValue;
            _sampleSize = sampleSize;
            _acceptanceValue = acceptanceValue;
            _rejectionValue = rejectionValue;
        }

    }
}
