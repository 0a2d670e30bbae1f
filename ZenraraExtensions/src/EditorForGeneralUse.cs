namespace ZenraraExtensions
{
	/// <summary>
	/// A program editor: TheForm shows the program text of the file given and an output pane.
	/// </summary>
	public class EditorForGeneralUse
	{
		public EditorForm TheForm { get; }

		/// <summary>
		/// An empty path opens no file.
		/// </summary>
		public EditorForGeneralUse(string pathToOpen)
		{
			TheForm = new EditorForm(pathToOpen);
		}
	}
}
