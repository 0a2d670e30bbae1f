using System.IO;
using System.Windows;
using System.Windows.Controls;
using ClassLibrary1;

namespace ZenraraFileManager {
    /// <summary>
    /// The file manager window, built in code: it lists the files of the examples folder that the
    /// process variables name. The constructor returns when the window closes.
    /// </summary>
    public class FileManager {
        public FileManager() {
            string folder = GetPaths.Examples();
            ListBox files = new ListBox();
            foreach (string file in Directory.GetFiles(folder)) {
                files.Items.Add(Path.GetFileName(file));
            }
            Window window = new Window { Title = "Zenrara File Manager - " + folder, Content = files, Width = 600, Height = 400 };
            window.ShowDialog();
        }
    }
}
