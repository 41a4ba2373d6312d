/*
 * Attribute that adds a release date to a version. Each constructor hands the version, as text or
 * as parts, to the base SelrodexVersionAttribute and builds ReleaseDate from the year, month and
 * day.
 */
using System;

namespace Selrodex.Core
{
	public class SelrodexApplicationVersionAttribute : SelrodexVersionAttribute
	{
		#region Constructors & Destructor

		public SelrodexApplicationVersionAttribute( string _version, int _year, int _month, int _day ) : base( _version )
		{
			// The DateTime constructor throws ArgumentOutOfRangeException for an impossible date,
			// such as month 13 or February 30.
			this.ReleaseDate = new DateTime( _year, _month, _day );
		}

		public SelrodexApplicationVersionAttribute( byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision, int _year, int _month, int _day ) : base( _major, _minor, _versionQualifier, _revision )
		{
			this.ReleaseDate = new DateTime( _year, _month, _day );
		}

		public SelrodexApplicationVersionAttribute( byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision, bool _isPrivateBuild, bool _isMaintenanceBuild, int _build, int _ciBuild, int _year, int _month, int _day ) : base( _major, _minor, _versionQualifier, _revision, _isPrivateBuild, _isMaintenanceBuild, _build, _ciBuild )
		{
			this.ReleaseDate = new DateTime( _year, _month, _day );
		}

		#endregion

		#region Public Properties

		public DateTime ReleaseDate
		{
			get;
			private set;
		}

		#endregion
	}
}
