/*
 * Holds a version as major, minor, qualifier, revision, private and maintenance flags, build and
 * CI build, and converts it to and from text and XML. Text goes through the TextVersionParser
 * regex in Set(string), numbers go straight to the eight-argument Set, and XML values are read
 * into that same Set, so its flag rules apply on every path. Text the regex rejects is kept in
 * m_BackupVersion and returned unchanged by ToString, while the numeric fields fall back to
 * defaults. Equals, GetHashCode and CompareTo then work from these fields.
 */
using System;
using System.Diagnostics;
using System.Xml;

namespace Selrodex.Core
{
	public struct SelrodexVersion : IXmlSerialization, IComparable
	{
		#region Private Unsubclasses

		private enum CodeType
		{
			VersionQualifierCode = 0,

			IsPrivateOrMaintenanceBuildCode
		}

		#endregion

		#region Private Static Fields

		/// <summary>
		/// Accepts two shapes, anchored at both ends. The first is Major.Minor, a qualifier letter
		/// D, B, Q or R, Revision, then T or a dot and a Build, as in 1.2D3T4. The second is
		/// Major.Minor, a qualifier B, Q or R and Revision with an optional dot and Build, as in
		/// 2.0R1. A D qualifier therefore needs the T or dot part, so 1.2D3 does not match. There
		/// is no IgnoreCase, so lower-case letters fail.
		/// </summary>
		private static readonly System.Text.RegularExpressions.Regex TextVersionParser = new System.Text.RegularExpressions.Regex( @"(?:\A(?:(?:(?<Major>\d{1,3})\.(?<Minor>\d{1,3})(?<VersionQualifierCode>[DBQR])(?<Revision>\d{1,3})(?<PrivateBuildCode>[.T])(?<Build>\d{1,3}))|(?:(?<Major>\d{1,3})\.(?<Minor>\d{1,3})(?<VersionQualifierCode>[BQR])(?<Revision>\d{1,3})(?:\.(?<Build>\d{1,3}))?))\z)", System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant );

		#endregion

		#region Fields

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private byte m_Major;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private byte m_Minor;
		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private SelrodexVersionQualifier m_VersionQualifier;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private byte m_Revision;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool m_IsPrivateBuild;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool m_IsMaintenanceBuild;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int m_Build;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int m_CIBuild;

		/// <summary>
		/// Holds the space-stripped input when it did not match TextVersionParser, and stays null
		/// otherwise. A non-empty value overrides every numeric field in ToString and takes part in
		/// Equals.
		/// </summary>
		private string m_BackupVersion;

		#endregion

		#region Constructors & Destructor

		/// <exception cref="System.ArgumentNullException">_version is null.</exception>
		public SelrodexVersion( string _version )
			: this()
		{
			// Unmatched text still builds a value instead of throwing; it keeps the text as backup
			// and takes default numbers.
			this.Set( _version );
		}

		public SelrodexVersion( byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision )
			: this()
		{
			// Build and CIBuild become 0 and both flags false, except that a Development qualifier
			// makes Set force IsPrivateBuild to true.
			this.Set( _major, _minor, _versionQualifier, _revision );
		}

		public SelrodexVersion( byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision, bool _isPrivateBuild, bool _isMaintenanceBuild, int _build, int _ciBuild )
			: this()
		{
			this.Set( _major, _minor, _versionQualifier, _revision, _isPrivateBuild, _isMaintenanceBuild, _build, _ciBuild );
		}

		public SelrodexVersion( XmlElement _objectData, XmlSerializationContext _context ) : this()
		{
			// The lookups pass 1, 0, Released, 0, false, false, 0 and 0 as third arguments, in the
			// order of the element names. Both flags true, or Development with IsMaintenanceBuild
			// true, makes Set throw ArgumentException. No backup text is read, so only the numeric
			// fields come back from XML.
			this.Set( XmlGetUtilities.GetValueAs( _objectData, "Major", ( byte ) 1 ), XmlGetUtilities.GetValueAs( _objectData, "Minor", ( byte ) 0 ), XmlGetUtilities.GetValueAs( _objectData, "VersionQualifier", SelrodexVersionQualifier.Released ), XmlGetUtilities.GetValueAs( _objectData, "Revision", ( byte ) 0 ), XmlGetUtilities.GetValueAs( _objectData, "IsPrivateBuild", false ), XmlGetUtilities.GetValueAs( _objectData, "IsMaintenanceBuild", false ), XmlGetUtilities.GetValueAs( _objectData, "Build", 0 ), XmlGetUtilities.GetValueAs( _objectData, "CIBuild", 0 ) );
		}

		#endregion

		#region Public Static Methods

		/// <exception cref="System.NotSupportedException">The version qualifier code is not supported.</exception>
		public static SelrodexVersionQualifier GetVersionQualifier( char _versionQualifierCode )
		{
			// The match is case-sensitive: only the four upper-case letters map, and any other
			// character, including a lower-case one, throws.
			if ( _versionQualifierCode == 'D' )
			{
				return SelrodexVersionQualifier.Development;
			}
			else if ( _versionQualifierCode == 'B' )
			{
				return SelrodexVersionQualifier.Beta;
			}
			else if ( _versionQualifierCode == 'Q' )
			{
				return SelrodexVersionQualifier.Qualified;
			}
			else if ( _versionQualifierCode == 'R' )
			{
				return SelrodexVersionQualifier.Released;
			}
			else
			{
				throw new NotSupportedException( "The version qualifier code is not supported." );
			}
		}

		/// <exception cref="System.NotSupportedException">The version qualifier code is not supported.</exception>
		public static SelrodexVersionQualifier GetVersionQualifier( string _versionQualifierCode )
		{
			// Works like the char overload; a longer string or null also throws
			// NotSupportedException.
			if ( _versionQualifierCode == "D" )
			{
				return SelrodexVersionQualifier.Development;
			}
			else if ( _versionQualifierCode == "B" )
			{
				return SelrodexVersionQualifier.Beta;
			}
			else if ( _versionQualifierCode == "Q" )
			{
				return SelrodexVersionQualifier.Qualified;
			}
			else if ( _versionQualifierCode == "R" )
			{
				return SelrodexVersionQualifier.Released;
			}
			else
			{
				throw new NotSupportedException( "The version qualifier code is not supported." );
			}
		}

		/// <exception cref="System.NotSupportedException">The version qualifier cannot be converted to a string representation.</exception>
		public static char GetVersionQualifierCodeAsChar( SelrodexVersionQualifier _versionQualifier )
		{
			// Reverses GetVersionQualifier. An enum value outside the four cases, such as one cast
			// from an integer, throws.
			switch ( _versionQualifier )
			{
				case SelrodexVersionQualifier.Development:
					return 'D';

				case SelrodexVersionQualifier.Beta:
					return 'B';

				case SelrodexVersionQualifier.Qualified:
					return 'Q';

				case SelrodexVersionQualifier.Released:
					return 'R';

				default:
					throw new NotSupportedException( "The version qualifier cannot be converted to a string representation." );
			}
		}

		/// <exception cref="System.NotSupportedException">The version qualifier cannot be converted to a string representation.</exception>
		public static string GetVersionQualifierCodeAsString( SelrodexVersionQualifier _versionQualifier )
		{
			// Used by ToString; gives the same mapping as GetVersionQualifierCodeAsChar, returned
			// as a one-character string.
			switch ( _versionQualifier )
			{
				case SelrodexVersionQualifier.Development:
					return "D";

				case SelrodexVersionQualifier.Beta:
					return "B";

				case SelrodexVersionQualifier.Qualified:
					return "Q";

				case SelrodexVersionQualifier.Released:
					return "R";

				default:
					throw new NotSupportedException( "The version qualifier cannot be converted to a string representation." );
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The setters are private, so only Set assigns the fields; code outside the struct can
		/// read a version but not change it.
		/// </summary>
		public byte Major
		{
			get { return this.m_Major; }

			private set { this.m_Major = value; }
		}

		public byte Minor
		{
			get { return this.m_Minor; }

			private set { this.m_Minor = value; }
		}

		public SelrodexVersionQualifier VersionQualifier
		{
			get { return this.m_VersionQualifier; }

			private set { this.m_VersionQualifier = value; }
		}

		public byte Revision
		{
			get { return this.m_Revision; }

			private set { this.m_Revision = value; }
		}

		public bool IsPrivateBuild
		{
			get { return this.m_IsPrivateBuild; }

			private set { this.m_IsPrivateBuild = value; }
		}

		public bool IsMaintenanceBuild
		{
			get { return this.m_IsMaintenanceBuild; }

			private set { this.m_IsMaintenanceBuild = value; }
		}

		public int Build
		{
			get { return this.m_Build; }

			private set { this.m_Build = value; }
		}

		public int CIBuild
		{
			get { return this.m_CIBuild; }

			private set { this.m_CIBuild = value; }
		}

		#endregion

		#region Public Methods

		#region IXmlSerialization

		public void GetObjectData( XmlElement _objectData, XmlSerializationContext _context )
		{
			XmlDocument t_Document = _objectData.OwnerDocument;

			// Writes under the same element names the XML constructor reads, so these eight values
			// round-trip; m_BackupVersion is not written.
			XmlSetUtilities.SetValueAs( _objectData, "Major", this.Major );
			XmlSetUtilities.SetValueAs( _objectData, "Minor", this.Minor );
			XmlSetUtilities.SetValueAs( _objectData, "VersionQualifier", this.VersionQualifier );
			XmlSetUtilities.SetValueAs( _objectData, "Revision", this.Revision );
			XmlSetUtilities.SetValueAs( _objectData, "IsPrivateBuild", this.IsPrivateBuild );
			XmlSetUtilities.SetValueAs( _objectData, "IsMaintenanceBuild", this.IsMaintenanceBuild );
			XmlSetUtilities.SetValueAs( _objectData, "Build", this.Build );
			XmlSetUtilities.SetValueAs( _objectData, "CIBuild", this.CIBuild );
		}

		#endregion

		/// <exception cref="System.NotSupportedException">The version qualifier cannot be converted to a string representation.</exception>
		public override string ToString()
		{
			return this.ToString( false );
		}

		/// <exception cref="System.NotSupportedException">The version qualifier cannot be converted to a string representation.</exception>
		public string ToString( bool _onlyMajorMinor )
		{
			// Backup text wins over everything, including _onlyMajorMinor. Otherwise, for 1, 2,
			// Released, 3, the plain form gives 1.2R3, private build 4 gives 1.2R3T4, maintenance
			// build 5 gives 1.2R3.5, and _onlyMajorMinor gives 1.2. CIBuild is never printed.
			if ( String.IsNullOrEmpty( this.m_BackupVersion ) )
			{
				if ( !_onlyMajorMinor )
				{
					// Private is tested first; Set rules out having both flags. A Development
					// version is always private, so the numbers 1, 2, Development, 3 print as
					// 1.2D3T0.
					if ( this.IsPrivateBuild )
					{
						return String.Format( "{0:d}.{1:d}{2}{3:d}T{4:d}", this.Major, this.Minor, GetVersionQualifierCodeAsString( this.VersionQualifier ), this.Revision, this.Build );
					}
					else if ( this.IsMaintenanceBuild )
					{
						return String.Format( "{0:d}.{1:d}{2}{3:d}.{4:d}", this.Major, this.Minor, GetVersionQualifierCodeAsString( this.VersionQualifier ), this.Revision, this.Build );
					}
					else
					{
						return String.Format( "{0:d}.{1:d}{2}{3:d}", this.Major, this.Minor, GetVersionQualifierCodeAsString( this.VersionQualifier ), this.Revision );
					}
				}
				else
				{
					return String.Format( "{0:d}.{1:d}", this.Major, this.Minor );
				}
			}
			else
			{
				return this.m_BackupVersion;
			}
		}

		public override bool Equals( object _version )
		{
			SelrodexVersion t_Version;

			// Accepts another SelrodexVersion or a string, which is parsed through the string
			// constructor; null and any other type give false.
			if ( _version is SelrodexVersion )
			{
				t_Version = ( SelrodexVersion ) _version;
			}
			else if ( _version is String )
			{
				t_Version = new SelrodexVersion( ( string ) _version );
			}
			else
			{
				return false;
			}

			// Compares every field except CIBuild, plus the backup text, with null backup treated
			// like empty.
			if ( this.Major == t_Version.Major && this.Minor == t_Version.Minor && this.VersionQualifier == t_Version.VersionQualifier && this.Revision == t_Version.Revision && this.IsPrivateBuild == t_Version.IsPrivateBuild && this.IsMaintenanceBuild == t_Version.IsMaintenanceBuild && this.Build == t_Version.Build && String.Equals( this.m_BackupVersion ?? "", t_Version.m_BackupVersion ?? "" ) )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public override int GetHashCode()
		{
			// Equal values give the same ToString text, so they hash alike. An undefined qualifier
			// makes this throw NotSupportedException.
			return this.ToString().GetHashCode();
		}

		/// <exception cref="System.Exception">_version compare failed !!</exception>
		public int CompareTo( object _other )
		{
			// The cast throws InvalidCastException for any other type, including a string, and
			// NullReferenceException for null.
			SelrodexVersion t_Other = ( SelrodexVersion ) _other;

			// Orders by major, then minor, then qualifier (development, beta, qualified, released),
			// then revision. A private build sorts before a non-private one. Build decides last.
			if ( this.Major == t_Other.Major )
			{
				if ( this.Minor == t_Other.Minor )
				{
					if ( this.VersionQualifier != t_Other.VersionQualifier )
					{
						return this.VersionQualifier.CompareTo( t_Other.VersionQualifier );
					}

					if ( this.Revision == t_Other.Revision )
					{
						if ( this.IsPrivateBuild == t_Other.IsPrivateBuild )
						{
							// IsMaintenanceBuild, CIBuild and backup text are not consulted, so 1,
							// 2, Released, 3 compares as 0 with the same version flagged
							// maintenance, though Equals returns false.
							if ( this.Build == t_Other.Build )
							{
								return 0;
							}
							else if ( this.Build < t_Other.Build )
							{
								return -1;
							}
							else if ( this.Build > t_Other.Build )
							{
								return 1;
							}
						}
						else
						{
							// For 1.2R3T4 against 1.2R3.4, only the first is private, so it
							// returns -1 and sorts first even though the builds match.
							if ( this.IsPrivateBuild && !t_Other.IsPrivateBuild )
							{
								return -1;
							}
							else
							{
								return 1;
							}
						}
					}
					else
					{
						if ( this.Revision < t_Other.Revision )
						{
							return -1;
						}
						else if ( this.Revision > t_Other.Revision )
						{
							return 1;
						}
					}
				}
				else
				{
					if ( this.Minor < t_Other.Minor )
					{
						return -1;
					}
					else if ( this.Minor > t_Other.Minor )
					{
						return 1;
					}
				}
			}
			else
			{
				if ( this.Major < t_Other.Major )
				{
					return -1;
				}
				else if ( this.Major > t_Other.Major )
				{
					return 1;
				}
			}

			throw new Exception( "SelrodexVersion compare failed !!" );
		}

		#endregion

		#region Private Methods

		/// <exception cref="System.ArgumentNullException">_versionRaw is null.</exception>
		private void Set( string _versionRaw )
		{
			if ( _versionRaw == null )
			{
				throw new ArgumentNullException( "_versionRaw" );
			}

			// Only spaces are stripped, so "1.2 R3" parses like "1.2R3", while a tab makes the
			// match fail and the text becomes backup.
			string t_VersionTrimmed = _versionRaw.Replace( " ", "" );

			// These defaults apply when the text does not match or a part is absent. Build starts
			// at 1 here, unlike the 0 the four-part constructor uses.
			byte t_Major = 1;
			byte t_Minor = 0;
			SelrodexVersionQualifier t_VersionQualifier = SelrodexVersionQualifier.Released;
			byte t_Revision = 0;
			bool t_IsPrivateBuild = false;
			bool t_IsMaintenanceBuild = false;
			int t_Build = 1;
			int t_CIBuild = 0;

			System.Text.RegularExpressions.Match t_VersionParser = SelrodexVersion.TextVersionParser.Match( t_VersionTrimmed );

			if ( !t_VersionParser.Success )
			{
				// Unmatched text is kept as it is for ToString and Equals, and the defaults above
				// still fill the numeric fields.
				this.m_BackupVersion = t_VersionTrimmed;
			}
			else
			{
				// Named groups are repeated across the two alternatives, and only the alternative
				// that matched has captures; for 1.2R3 there is no Build capture, so Build stays
				// 1.
				if ( t_VersionParser.Groups[ "Major" ].Captures.Count > 0 )
				{
					// A three-digit value above 255 passes the regex, but Byte.Parse then throws
					// OverflowException.
					t_Major = Byte.Parse( t_VersionParser.Groups[ "Major" ].Captures[ 0 ].Value, System.Globalization.CultureInfo.InvariantCulture.GetFormat( typeof( byte ) ) as IFormatProvider );
				}

				if ( t_VersionParser.Groups[ "Minor" ].Captures.Count > 0 )
				{
					t_Minor = Byte.Parse( t_VersionParser.Groups[ "Minor" ].Captures[ 0 ].Value, System.Globalization.CultureInfo.InvariantCulture.GetFormat( typeof( byte ) ) as IFormatProvider );
				}

				if ( t_VersionParser.Groups[ "Revision" ].Captures.Count > 0 )
				{
					t_Revision = Byte.Parse( t_VersionParser.Groups[ "Revision" ].Captures[ 0 ].Value, System.Globalization.CultureInfo.InvariantCulture.GetFormat( typeof( byte ) ) as IFormatProvider );
				}

				if ( t_VersionParser.Groups[ "Build" ].Captures.Count > 0 )
				{
					t_Build = Int32.Parse( t_VersionParser.Groups[ "Build" ].Captures[ 0 ].Value, System.Globalization.CultureInfo.InvariantCulture.GetFormat( typeof( int ) ) as IFormatProvider );
				}

				if ( t_VersionParser.Groups[ "CIBuild" ].Captures.Count > 0 )
				{
					t_CIBuild = Int32.Parse( t_VersionParser.Groups[ "CIBuild" ].Captures[ 0 ].Value, System.Globalization.CultureInfo.InvariantCulture.GetFormat( typeof( int ) ) as IFormatProvider );
				}

				if ( t_VersionParser.Groups[ "VersionQualifierCode" ].Captures.Count > 0 )
				{
					// The regex lets only D, B, Q or R through, so this lookup does not throw.
					t_VersionQualifier = GetVersionQualifier( t_VersionParser.Groups[ "VersionQualifierCode" ].Captures[ 0 ].Value );
				}

				if ( t_VersionParser.Groups[ "PrivateBuildCode" ].Captures.Count > 0 )
				{
					// T marks a private build and a dot marks a maintenance build; this group
					// exists only in the first regex alternative.
					if ( t_VersionParser.Groups[ "PrivateBuildCode" ].Captures[ 0 ].Value == "T" )
					{
						t_IsPrivateBuild = true;
					}
					else if ( t_VersionParser.Groups[ "PrivateBuildCode" ].Captures[ 0 ].Value == "." )
					{
						t_IsMaintenanceBuild = true;
					}
				}
			}

			// Parsed text ends in the full Set, so its flag rules apply here too. For example,
			// 1.2D3.4 parses as a maintenance build with a Development qualifier, and the
			// constructor throws ArgumentException.
			this.Set( t_Major, t_Minor, t_VersionQualifier, t_Revision, t_IsPrivateBuild, t_IsMaintenanceBuild, t_Build, t_CIBuild );
		}

		/// <exception cref="System.ArgumentException">Cannot be both a private build and a maintenance build.</exception>
		private void Set( byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision )
		{
			this.Set( _major, _minor, _versionQualifier, _revision, false, false, 0, 0 );
		}

		/// <exception cref="System.ArgumentException">Cannot be both a private build and a maintenance build.</exception>
		private void Set( byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision, bool _isPrivateBuild, bool _isMaintenanceBuild, int _build, int _ciBuild )
		{
			this.Major = _major;
			this.Minor = _minor;
			this.VersionQualifier = _versionQualifier;
			// Development always forces IsPrivateBuild, which is why a Development version with
			// the maintenance flag is rejected below.
			if ( this.VersionQualifier == SelrodexVersionQualifier.Development )
			{
				_isPrivateBuild = true;
			}
			this.Revision = _revision;

			if ( _isPrivateBuild && _isMaintenanceBuild )
			{
				throw new ArgumentException( "Cannot be both a private build and a maintenance build.", "_isPrivateBuild, _isMaintenanceBuild" );
			}
			this.IsPrivateBuild = _isPrivateBuild;
			this.IsMaintenanceBuild = _isMaintenanceBuild;
			this.Build = _build;
			this.CIBuild = _ciBuild;
		}

		/// <exception cref="System.FormatException">Could not find the given Code Type.</exception>
		private static int FindCode( string _value, CodeType _codeType )
		{
			int t_CodeIndex = -1;

			CodeType t_CurrentCodeType = CodeType.VersionQualifierCode;
			for ( int i = 0 ; i < _value.Length && ( t_CodeIndex == -1 ) ; i++ )
			{
				if ( Char.IsLetter( _value[ i ] ) || _value[ i ] == '.' )
				{
					switch ( t_CurrentCodeType )
					{
						case CodeType.VersionQualifierCode:
							if ( _value[ i ] != 'D' && _value[ i ] != 'B' && _value[ i ] != 'R' && _value[ i ] != 'Q' )
							{
								throw new FormatException();
							}
							else if ( t_CurrentCodeType == _codeType )
							{
								t_CodeIndex = i;
							}
							else
							{
								t_CurrentCodeType = CodeType.IsPrivateOrMaintenanceBuildCode;
							}
							break;

						case CodeType.IsPrivateOrMaintenanceBuildCode:
							if ( _value[ i ] != 'T' && _value[ i ] != '.' )
							{
								throw new FormatException();
							}
							else if ( t_CurrentCodeType == _codeType )
							{
								t_CodeIndex = i;
							}
							break;
					}
				}
				else if ( !Char.IsDigit( _value[ i ] ) )
				{
					throw new FormatException();
				}
			}

			return t_CodeIndex;
		}

		#endregion
	}
}
