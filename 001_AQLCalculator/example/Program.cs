using System;
using System.Globalization;
using AQLCalculator;

namespace AQLCalculator.Example
{
    /// <summary>
    /// Prints the sample-size code letter, the single plan (Table II-A) and the double plan
    /// (Table III-A) for "LEVEL LOTSIZE AQL" or "LETTER AQL".
    /// </summary>
    class Program
    {
        static Int32 Main(String[] args)
        {
            if (args.Length != 2 && args.Length != 3)
            {
                Console.Error.WriteLine("Usage: LEVEL LOTSIZE AQL (e.g. II 1000 2.5) or LETTER AQL (e.g. J 2.5)");
                return 2;
            }

            try
            {
                MainController controller = new MainController();
                double aqlValue = Double.Parse(args[args.Length - 1], CultureInfo.InvariantCulture);
                SingleAQLData single;
                DoubleAQLData doubleData;
                if (args.Length == 3)
                {
                    Int32 lotSize = Int32.Parse(args[1], CultureInfo.InvariantCulture);
                    Console.WriteLine("Code letter: " + controller.GetSampleSizeLetterCode(args[0], lotSize));
                    single = controller.CalcAQLForTable2A(args[0], lotSize, aqlValue);
                    doubleData = controller.CalcAQLForTable3A(args[0], lotSize, aqlValue);
                }
                else
                {
                    single = controller.CalcAQLForTable2A(args[0], aqlValue);
                    doubleData = controller.CalcAQLForTable3A(args[0], aqlValue);
                }

                Console.WriteLine("Single plan: sample size {0}, Ac {1}, Re {2}", single.SampleSize, single.AcceptanceValue, single.RejectionValue);
                if (doubleData == null)
                    Console.WriteLine("Double plan: no plan");
                else if (doubleData.SpecialCharCode != String.Empty)
                    Console.WriteLine("Double plan: " + doubleData.SpecialCharCode);
                else
                {
                    Console.WriteLine("Double plan: first sample {0} (cumulative {1}), Ac {2}, Re {3}", doubleData.FirstSampleSize, doubleData.FirstCumulativeSampleSize, doubleData.FirstAc, doubleData.FirstRe);
                    Console.WriteLine("             second sample {0} (cumulative {1}), Ac {2}, Re {3}", doubleData.SecondSampleSize, doubleData.SecondCumulativeSampleSize, doubleData.SecondAc, doubleData.SecondRe);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}
