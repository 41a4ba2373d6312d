namespace Selrodex.Core
{
	/// <summary>
	/// The release stage of a SelrodexVersion, written as the code D, B, Q or R in the version
	/// text. The XML form stores the name.
	/// </summary>
	public enum SelrodexVersionQualifier
	{
		/// <summary>
		/// Development version (code D), always a private build.
		/// </summary>
		Development,
		/// <summary>
		/// Beta version (code B).
		/// </summary>
		Beta,
		/// <summary>
		/// Qualified version (code Q).
		/// </summary>
		Qualified,
		/// <summary>
		/// Released version (code R).
		/// </summary>
		Released,
	}
}
