/*
 * Assembly-level attribute that names a product by ID and Name along with its version. The version
 * text or parts go to the base SelrodexVersionAttribute constructor, and ID and Name are stored
 * unchanged.
 */
using System;

namespace Selrodex.Core
{
	/// <summary>
	/// AllowMultiple lets one assembly carry several of these attributes, each with its own ID,
	/// Name and version.
	/// </summary>
	[System.AttributeUsage( AttributeTargets.Assembly, Inherited = true, AllowMultiple = true )]
	public class SelrodexProductVersionAttribute : SelrodexVersionAttribute
	{
		#region Constructors & Destructor

		public SelrodexProductVersionAttribute( string _iD, string _name, string _version ) : base( _version )
		{
			this.ID = _iD;
			this.Name = _name;
		}

		public SelrodexProductVersionAttribute( string _iD, string _name, byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision ) : base( _major, _minor, _versionQualifier, _revision )
		{
			this.ID = _iD;
			this.Name = _name;
		}

		public SelrodexProductVersionAttribute( string _iD, string _name, byte _major, byte _minor, SelrodexVersionQualifier _versionQualifier, byte _revision, bool _isPrivateBuild, bool _isMaintenanceBuild, int _build, int _ciBuild ) : base( _major, _minor, _versionQualifier, _revision, _isPrivateBuild, _isMaintenanceBuild, _build, _ciBuild )
		{
			this.ID = _iD;
			this.Name = _name;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Set only by the constructors; neither ID nor Name is checked for null or empty.
		/// </summary>
		public string ID
		{
			get;
			private set;
		}

		public string Name
		{
			get;
			private set;
		}

		#endregion
	}
}
