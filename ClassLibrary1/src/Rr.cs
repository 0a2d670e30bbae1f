namespace ClassLibrary1
{
	/// <summary>
	/// The application's resources; Init records the application's name for titles and captions.
	/// </summary>
	public static class Rr
	{
		public static string AppName { get; private set; } = "";

		public static void Init(string appName)
		{
			AppName = appName;
		}
	}
}
