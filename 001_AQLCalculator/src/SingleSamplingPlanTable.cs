using System;
using System.Collections.Generic;

namespace AQLCalculator
{
    /// <summary>
    /// Subclasses fill tableData with, per letter, the sample size at index 0 followed by one
    /// acceptance number per AQL.
    /// </summary>
    abstract class SingleSamplingPlanTable
    {
        protected Dictionary<String, Int16[]> tableData;
        private double[] AQLValues = { 0.01, 0.015, 0.025, 0.04, 0.065, 0.1, 0.15, 0.25, 0.4, 0.65, 1, 1.5, 2.5, 4, 6.5, 10, 15, 25, 40, 65, 100, 150, 250, 400, 650, 1000 };
        protected SingleSamplingPlanTable() { }

        public SingleAQLData GetAQLData(String letterCode, double aqlValue)
        {
            int index = SearchIndexOfAQLValue(aqlValue);
            // An unknown letter makes the indexer throw KeyNotFoundException; a letter mapped to
            // null or an unlisted AQL gives null.
            Int16[] data = tableData[letterCode];
            if (data != null && index != -1)
            {
                // The +1 skips the sample size at index 0.
                Int16 ac = data[index + 1];
                // Single sampling rejects at one above the acceptance number, e.g. Ac 2 gives Re
                // 3.
                Int16 re = (Int16)(ac + 1);
                Int16 n = data[0];
                return new SingleAQLData(aqlValue, n, ac, re);
            }
            
            return null;
        }
        private int SearchIndexOfAQLValue(double aqlValue)
        {
            for (int i = 0; i < AQLValues.Length; i++)
            {
                if (AQLValues[i] == aqlValue)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
