namespace ClassLibrary1
{
	public static class ForTesting
	{
		/// <summary>
		/// Ends with a backslash, because callers append "Examples\..." to it.
		/// </summary>
		public static string GetWriteableDirectory()
		{
			return @"c:\writeable\";
		}
	}
}
