// Stand-in for the ultrasonic board's driver library (class UT.UT), with only the members that the
// program calls: the store of the board's acquisition settings, the per-probe filter tables and the
// conversions between trackbar positions and gain, pulse width, frequency and pulse voltage. The
// stand-in board acquires nothing, so it holds no data to clear. Defaults lie inside the ranges of the
// UT settings panel's trackbars.
using System;

namespace UT
{
	/// <summary>
	/// A-scan smoothing. The UT settings panel lists the names in this order and selects index 4 by
	/// default; the types other than None and the envelopes use a window.
	/// </summary>
	public enum SmoothingType
	{
		None,
		Envelope,
		Envelope_With_Smoothing,
		Moving_Average,
		Moving_Average_Weighted
	}

	public enum EnvelopeType
	{
		EnvelopeOff,
		EnvelopeOn
	}

	public class UT
	{
		#region Probe frequencies and their filters
		public enum ProbeFrequencEnum
		{
			_1MHz,
			_2_25MHz,
			_3_5MHz,
			_5MHz,
			_7_5MHz,
			_10MHz,
			_15MHz
		}

		private static readonly double[] s_ProbeFrequencyMHz = { 1, 2.25, 3.5, 5, 7.5, 10, 15 };

		public static string[] ProbeFreqText = Array.ConvertAll(s_ProbeFrequencyMHz, f => f + " MHz");
		/// <summary>
		/// Low-pass corner in kHz for each probe frequency: twice the probe frequency.
		/// </summary>
		public static int[] LowPassFreq = Array.ConvertAll(s_ProbeFrequencyMHz, f => (int)(f * 2000));
		/// <summary>
		/// High-pass corner in kHz for each probe frequency: half the probe frequency.
		/// </summary>
		public static int[] HighPassFreq = Array.ConvertAll(s_ProbeFrequencyMHz, f => (int)(f * 500));
		#endregion

		#region Board-wide values
		/// <summary>
		/// Amplitude resolution in levels (2 to the bits chosen, 64 to 4096).
		/// </summary>
		public static uint Resolution = 4096;
		public static float CurrentGain = 40;

		public static uint Resolution_Display
		{
			get { return Resolution; }
		}
		#endregion

		#region Settings
		public ProbeFrequencEnum ProbeFrequencyIndex = ProbeFrequencEnum._5MHz;
		/// <summary>
		/// Samples per A-scan.
		/// </summary>
		public int setBufferSizeTEMP = 2000;
		/// <summary>
		/// 0 full, 1 positive half, 2 negative half, 3 RF.
		/// </summary>
		public int setRectifier = 0;
		/// <summary>
		/// Gain in dB.
		/// </summary>
		public float setGain = 40;
		/// <summary>
		/// Low-pass and high-pass corners in kHz.
		/// </summary>
		public int set_f_H = LowPassFreq[(int)ProbeFrequencEnum._5MHz];
		public int set_f_L = HighPassFreq[(int)ProbeFrequencEnum._5MHz];
		/// <summary>
		/// 0 to 3: 50, 25, 12.5 or 6.25 MHz.
		/// </summary>
		public int setSamplingRate = 0;
		public int setTriggerDelay = 2;
		/// <summary>
		/// Pulse width as its trackbar position (1 to 25).
		/// </summary>
		public int setPulseWidth = 3;
		public int setAveraging = 1;
		public int setPulseRepetitiveFrequency = 100;
		/// <summary>
		/// Pulse voltage in V.
		/// </summary>
		public double setPulseVoltage = 100;
		/// <summary>
		/// Sound velocity of the material in m/s.
		/// </summary>
		public float setMaterialVelocity = 5920;
		public int setFlankErrorFactor = 0;
		public int setWindowing_size = 2;
		public int setSoftwareFilterOn = 1;
		public int setHardware_HPF = 0;
		public SmoothingType setSmoothingType = SmoothingType.None;
		public EnvelopeType setEnvelopeUTSignal = EnvelopeType.EnvelopeOff;
		/// <summary>
		/// 0 single crystal, otherwise dual.
		/// </summary>
		public int UTCrystalType = 0;
		#endregion

		#region Conversions
		/// <summary>
		/// Gain steps are 0.1 dB: position 400 is 40 dB.
		/// </summary>
		public float calcIndextoGain(int index)
		{
			return index / 10f;
		}

		public int calcGainToIndex(float gain)
		{
			return (int)Math.Round(gain * 10);
		}

		/// <summary>
		/// Pulse width in ns: 50 ns at position 1, 20 ns more per position, 530 ns at 25.
		/// </summary>
		public double calcIndextoPulseWidth(int index)
		{
			return 50 + (index - 1) * 20;
		}

		public int calcPulseWidthToIndex(double width)
		{
			return (int)Math.Round((width - 50) / 20) + 1;
		}

		/// <summary>
		/// The pulse is half a period of the frequency it suits: width in ns to frequency in Hz.
		/// </summary>
		public double calcPulseWidthToFrequency(double width)
		{
			return 1e9 / (2 * width);
		}

		public double calcFrequencyToPulseWidth(double frequency)
		{
			return 1e9 / (2 * frequency);
		}

		/// <summary>
		/// Pulse voltage steps are 1 V.
		/// </summary>
		public double calcIndextoPulseVoltage(int index)
		{
			return index;
		}

		public int calcPulseVoltageToIndex(double voltage)
		{
			return (int)Math.Round(voltage);
		}

		public void clearUTData()
		{
		}
		#endregion
	}
}
