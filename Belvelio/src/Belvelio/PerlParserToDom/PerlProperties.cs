using System;
using System.Configuration;

namespace Belvelio.PerlParserToDom
{
	/// <summary>Behaviours of the Perl resolve passes that a setting can turn off.</summary>
	public enum CxProperty
	{
		PerlImproveComputingMethodStatementAfterResolve
	}

	/// <summary>
	/// The settings of CxProperty: each is on unless the application's appSettings set its name to
	/// "false" (as Belvelio.Configuration reads the engine's settings).
	/// </summary>
	public static class CxProperties
	{
		public static bool IsDisabled(CxProperty property)
		{
			return string.Equals(ConfigurationManager.AppSettings[property.ToString()], "false", StringComparison.OrdinalIgnoreCase);
		}
	}
}
