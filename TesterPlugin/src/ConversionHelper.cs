using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Tester
{
	/// <summary>
	/// The program's command line as a collection, as Module1.Unused_Main reads it.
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
