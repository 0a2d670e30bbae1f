using System.Globalization;

namespace ClassLibrary1
{
	public static class MRegional
	{
		/// <summary>
		/// The low byte of the LCID is the primary language, 0x11 for every Japanese variant.
		/// </summary>
		public static bool CurrentCultureIsJapanese()
		{
			return (CultureInfo.CurrentCulture.LCID & 0xFF) == 0x11;
		}
	}
}
