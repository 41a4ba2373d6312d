/*
 * Parses the process's command-line arguments into a map from lowercased switch name to its regex
 * match; a non-switch argument is stored under StartupFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Selrodex.Core
{
	/// <summary>
	///	Command Line Utility functions.
	///  
	///	Note: This version does NOT accept "-switch="" format (blank assignment.) 
	///	It will instead interpret "-switch=" as "-switch" alone.
	/// </summary>
	public static class CommandLineUtils
	{
		public static Dictionary<string, Match> Arguments
		{
			get
			{
				// Parsed on the first read, then cached for the rest of the run.
				if( m_ArgumentParameters == null )
				{
					m_ArgumentParameters = DecodeArguments();
				}

				return m_ArgumentParameters;
			}
		}

		/// <summary>
		/// True only if every given name is present, and true for an empty list; names must be
		/// lowercase to match a switch.
		/// </summary>
		public static bool ContainsArguments( params string[] _arguments ) => _arguments.All( Arguments.ContainsKey );
		public static bool ContainsArgument( string _argument ) => Arguments.ContainsKey( _argument );

		private static Dictionary<string, Match> DecodeArguments()
		{

			// A switch is one or two dashes or a slash, then an alphanumeric name, then an
			// optional =value; anything else matches the startupfile branch.
			var argumentRegex = new Regex( @"
 ^ (?:
	 (?<id>-{1,2}|^/)
	 (?<param>[a-zA-Z0-9]+)
	   (?:
	      =
	      (?<paramvalue>.+)
	    )? )
 |
 (?: (?<startupfile>[\S ]+))", RegexOptions.IgnorePatternWhitespace | RegexOptions.IgnoreCase );
			var argumentParameters = new Dictionary<string, Match>();

			string[] args = Environment.GetCommandLineArgs();

			// Index 0 is the executable path, so parsing starts at 1.
			for( int i = 1; i < args.Length; i++ )
			{
				Match match = argumentRegex.Match( args[i] );

				if( match.Success )
				{
					if( match.Groups["id"].Success )
					{
						// Only single-dash and slash switches are kept; a double-dash argument
						// such as --verbose matches with id "--" and is dropped.
						if( match.Groups["id"].Value == "-" || match.Groups["id"].Value == "/" )
						{
							argumentParameters[match.Groups["param"].Value.ToLower()] = match;
						}
					}
					else if( match.Groups["startupfile"].Success )
					{
						// Later entries overwrite earlier ones, so the last non-switch argument
						// wins; the same holds for a repeated switch name.
						argumentParameters["StartupFile"] = match;
					}
				}
			}
			return argumentParameters;
		}

		private static Dictionary<string, Match> m_ArgumentParameters;
	}
}
