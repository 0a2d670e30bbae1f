using System;

namespace ClassLibrary1
{
	public static class GetPaths
	{
		/// <summary>
		/// The examples folder of the current language, as Su.CreateProcessEnvironmentVariables sets it.
		/// </summary>
		public static string Examples()
		{
			return Environment.GetEnvironmentVariable("amosexamples");
		}
	}
}
