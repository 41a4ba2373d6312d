/*
 * Computes an in-place radix-2 fast Fourier transform over an array of interleaved complex values,
 * with real parts at even indices and imaginary parts at odd ones. It handles sample_rate complex
 * points, which should be a power of two, using n = 2 × sample_rate entries. A first pass puts the
 * points in bit-reversed order, then butterfly passes of doubling span combine them with a twiddle
 * factor advanced by a recurrence, and sign picks the transform direction. An optional final step
 * overwrites chosen entries with 128.
 */
using System;

namespace SignalAnalysis
{
	internal class FFT
	{
		#region Local variables ...
		/// <summary>
		/// All working variables are instance fields, so two calls running at once on the same FFT
		/// instance overwrite each other's state.
		/// </summary>
		private int temp;
		private double tempFloat;
		private long n;
		private long mmax;
		private long m;
		private long imag;
		private long realStep;
		private long real;
		private double wtemp;
		private double wr;
		private double wpr;
		private double wpi;
		private double wi;
		private double theta;
		private double tempr;
		private double tempi;
	    private long limit;
		#endregion

		private void swap(ref int val1, ref int val2)
		{
			temp = val1;
			val1 = val2;
			val2 = temp;
		}

		private void swap(ref double val1, ref double val2)
		{
			tempFloat = val1;
			val1 = val2;
			val2 = tempFloat;
		}

		/// <summary>
		/// FFT for the 'integer' vector. Use for the interpolation to reduce the pnead to convert back and forth to float type.
		/// </summary>
		public void FFTonSignal(ref int[] vector, uint sample_rate, uint number_of_samples, int sign, ref int speed, bool applyFilter, int LowPassCutOff, int HighPassCutOff)
		{
			// Example with sample_rate 4, so n = 8: the loop swaps complex points 1 and 2 (entries
			// 2, 3 with 4, 5), the bit reversal of 01 and 10. imag holds the reversed counter, and
			// the inner while carries from its top bit down.
			n = sample_rate << 1;
			imag = 0;

		    real = 0;
			while (real < (n >> 1))
			{

				if (imag > real)
				{
					swap(ref vector[imag], ref vector[real]);
					swap(ref vector[imag + 1], ref vector[real + 1]);
					// When imag lies in the lower half, the mirrored pair near the top of the
					// array is swapped too.
					if ((imag >> 1) < (n >> 2))
					{
						swap(ref vector[((n - (real + 2)))], ref vector[((n - (imag + 2)))]);
						swap(ref vector[((n - (real + 2)) + 1)], ref vector[((n - (imag + 2)) + 1)]);
					}
				}

				m = n >> 1; /* Divides m by 2 */

				while (m >= 2 && imag >= m)
				{
					imag = imag - m; /* Subtract m from v */
					m = m >> 1;
				}

				imag = imag + m; /* Add m to v */

				real = real + 2;
			}

			// mmax is the span, in array entries, of the sub-transforms being merged: 2, 4 and so
			// on up to n / 2, doubling each pass.
			mmax = 2;
		    limit = n;
			while (limit > mmax)
			{
				realStep = mmax << 1;
				// For mmax 2, theta is sign × π, so wpr = −2 and wpi ≈ 0, and the first pass uses
				// twiddle 1 only. The angle and sines are narrowed to float precision.
				theta = (float)(sign * (2.0 * Math.PI /(mmax)) );
				wtemp = (float)Math.Sin(0.5 * theta);
				wpr = -2 * wtemp * wtemp;
				wpi = (float)Math.Sin(theta);
				wr = 1;
				wi = 0;

				m = 1;
				while (m < mmax)
				{
					// real walks 1-based odd positions, so vector[real − 1] and vector[real] are
					// one point's real and imaginary parts. imag = real + mmax is its butterfly
					// partner.
					real = m;
					while (real <= n)
					{
						imag = real + mmax;
						tempr = ( wr * vector[imag - 1] - wi * vector[imag]);
						tempi = ( wr * vector[imag] + wi * vector[imag - 1]);

						// Products are truncated to int before adding, so every pass rounds toward
						// zero.
						vector[imag - 1] = vector[real - 1] - (int)tempr;
						vector[imag] = vector[real] - (int)tempi;
						vector[real - 1] = vector[real - 1] + (int)tempr;
						vector[real] = vector[real] + (int)tempi;
						real = real + realStep;
					}
					// Advances the twiddle w by w × (wpr + i·wpi), rotating it by theta without
					// calling sin or cos again.
					wr = (wtemp = wr) * wpr - wi * wpi + wr;
					wi = wi * wpr + wtemp * wpi + wi;
					m += 2;
				}
				mmax = realStep;
			}

	#region apply a lazy low pass then high pass filter.
			if (applyFilter)
			{

				// Every entry from LowPassCutOff to n − 1 becomes 128, then entries HighPassCutOff
				// down to 1, while entry 0 keeps its value. A negative LowPassCutOff throws
				// IndexOutOfRangeException.
				real = LowPassCutOff;
				while (real < n)
				{
					vector[real] = 128;
					real++;
				}
				if (HighPassCutOff != 0)
				{
					real = HighPassCutOff;
					while (real > 0)
					{
						vector[real] = 128;
						real--;
					}
				}

			}
	#endregion

		}


		public void FFTonSignal(ref double[] vector, uint sample_rate, uint number_of_samples, int sign, bool applyFilter, int LowPassCutOff, int HighPassCutOff)
		{
            // Any exception is passed on to the caller; the vector may be left partly transformed.
            try
            {
                // Same transform on doubles, without truncation. Its reordering loop also runs at
                // real = n / 2 and does self-swaps when imag equals real; for n = 8 it gives the
                // same order as the int overload.
                n = sample_rate << 1;
                imag = 0;
                real = 0;
                while (real <= (n >> 1))
                {

                    if (imag >= real)
                    {
                        swap(ref vector[imag], ref vector[real]);                   //Swap values
                        swap(ref vector[imag + 1], ref vector[real + 1]);

                        if ((imag >> 1) < (n >> 2))
                        {
                            swap(ref vector[((n - (real + 2)))], ref vector[((n - (imag + 2)))]);
                            swap(ref vector[((n - (real + 2)) + 1)], ref vector[((n - (imag + 2)) + 1)]);
                        }
                    }

                    m = n >> 1; /* Divides m by 2 */

                    while (m >= 2 && imag >= m)
                    {
                        imag = imag - m; /* Subtract m from v */
                        m = m >> 1;
                    }

                    imag = imag + m; /* Add m to v */

                    real = real + 2;
                }

            
                mmax = 2;
                limit = n;
           
                while (limit > mmax)
                {
                  
                    realStep = mmax << 1;
                    theta = (float)(sign * (2.0 * Math.PI / (mmax)));
                    wtemp = (float)Math.Sin(0.5 * theta);
                    wpr = -2 * wtemp * wtemp;
                    wpi = (float)Math.Sin(theta);
                    wr = 1;
                    wi = 0;

                    m = 1;
                    while (m < mmax)
                    {
                        real = m;
                        while (real <= n)
                        {
                            imag = real + mmax;

                            tempr = (wr * vector[imag - 1] - wi * vector[imag]);
                            tempi = (wr * vector[imag] + wi * vector[imag - 1]);

                            vector[imag - 1] = vector[real - 1] - tempr;
                            vector[imag] = vector[real] - tempi;
                            vector[real - 1] = vector[real - 1] + tempr;
                            vector[real] = vector[real] + tempi;

                            real = real + realStep;
                        }
                        wr = (wtemp = wr) * wpr - wi * wpi + wr;
                        wi = wi * wpr + wtemp * wpi + wi;
                        m += 2;
                    }
                    mmax = realStep;
                }

                #region apply a lazy low pass then high pass filter.

                if (applyFilter)
                {
                  
                    // Unlike the int overload, the low-pass step writes 128 only into every other
                    // entry from LowPassCutOff, and the high-pass step includes entry 0.
                    real = LowPassCutOff;
                    while (real < n)
                    {
                        vector[real] = 128;
                        real += 2;

                    }
                    if (HighPassCutOff != 0)
                    {
                        real = HighPassCutOff;
                        while (real >= 0)
                        {
                            vector[real] = 128;
                            real--;
                        }
                    }

                }
                #endregion
            }
            catch(Exception)
            {
                throw;
            }
			
			
		}


	}
}
