/*
 * Computes the mean and the sample standard deviation of a float array. The deviation reuses the
 * mean and divides the squared differences by n-1.
 */
namespace SFC5xxx_GuiComponents
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    
    /// <summary>
    /// Contains math operations that are not part of .NET.
    /// </summary>
    public sealed class MathHelper
    {
        

        public static float GetMeanValue ( float[] aSamples )
        {
            float vSum = 0.0f;

            foreach ( float vSampleValue in aSamples )
            {
                vSum += vSampleValue;
            }

            // An empty array gives 0/0, which is NaN for float. Example: {1,2,3} sums to 6, giving
            // a mean of 2.
            return vSum / aSamples.Length;
        }



        public static float GetStandardDeviation ( float[] aSamples )
        {
            // Fewer than two samples return 0 because the n-1 divisor would be zero. For {1,2,3}
            // the squared differences sum to 2, 2/2 = 1, and sqrt gives 1.
            if ( aSamples.Length > 1 )
            {
                float vMean = GetMeanValue ( aSamples );

                float vTmpSum = 0.0f;

                foreach ( float vSampleValue in aSamples )
                {
                    vTmpSum += ( vSampleValue - vMean ) * ( vSampleValue - vMean );
                }

                return ( float ) Math.Sqrt ( vTmpSum / ( aSamples.Length - 1 ) );
            }
            else
            {
                return 0.0f;
            }
        }
    }


}
