using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Tester
{
	/// <summary>
	/// Stands where the converter's helper stood: the command line as a collection.
	/// </summary>
	static class ConversionHelper
	{
		/// <summary>
		/// The arguments after the program's name.
		/// </summary>
		public static ReadOnlyCollection<string> CommandLineArgs
		{
			get { return Environment.GetCommandLineArgs().Skip(1).ToList().AsReadOnly(); }
		}
	}
}
