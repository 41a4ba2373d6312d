/*
 * Holds a calibration factor and a pulses-per-revolution value, which are loaded from and saved to
 * a small XML file. Both directions use the invariant culture, so a file saved on one machine
 * parses back on another whatever its locale.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Milabex.Devices.ScorpionMono
{
	public class ScorpionCalibrationSettings
	{
		private double m_calibrationFactor;
		private double m_pulsesPerRev;

		public double CalibrationFactor
		{
			get
			{
				return this.m_calibrationFactor;
			}
			set
			{
				this.m_calibrationFactor = value;
			}
		}

		public double PulsesPerRev
		{
			get
			{
				return this.m_pulsesPerRev;
			}
			set
			{
				this.m_pulsesPerRev = value;
			}
		}

		/// <summary>
		/// Reads the first Scorpion_Calibration_Settings element found anywhere in the document. A
		/// missing file sets both values to 0 and returns false. A file that exists but lacks that
		/// element or either child element throws instead.
		/// </summary>
		public bool Load( string _path )
		{
			bool result;
			if( File.Exists( _path ) )
			{
				var source = 
					( from s in XDocument.Load( _path ).Descendants( "Scorpion_Calibration_Settings" )
					  select new
					  {
						  CalibrationFactor = XmlUtil.ParseDouble( s.Element( "CalibrationFactor" ).Value ),
						  PulsesPerRev = XmlUtil.ParseDouble( s.Element( "PulsesPerRev" ).Value )
					  } ).ToList();
				this.CalibrationFactor = source[ 0 ].CalibrationFactor;
				this.PulsesPerRev = source[ 0 ].PulsesPerRev;
				result = true;
			}
			else
			{
				this.CalibrationFactor = 0.0;
				this.PulsesPerRev = 0.0;
				result = false;
			}
			
			return result;
		}

		public void Save( string _path )
		{
			// Overwrites any existing file. The XML is built as plain text, with each double
			// written in invariant form such as 1440.5.
			using( StreamWriter streamWriter = new StreamWriter( _path ) )
			{
				streamWriter.WriteLine( "<?xml version=\"1.0\" standalone=\"yes\"?>" );
				streamWriter.WriteLine( "<Scorpion_Calibration_Settings>" );
				streamWriter.WriteLine( string.Format( CultureInfo.InvariantCulture, "<CalibrationFactor>{0}</CalibrationFactor>", new object[]
				{
					this.CalibrationFactor
				} ) );
				streamWriter.WriteLine( string.Format( CultureInfo.InvariantCulture, "<PulsesPerRev>{0}</PulsesPerRev>", new object[]
				{
					this.PulsesPerRev
				} ) );
				streamWriter.WriteLine( "</Scorpion_Calibration_Settings>" );
				streamWriter.Flush();
			}
		}
	}
}
