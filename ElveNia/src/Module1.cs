/*
 * Starts the program by running a setup call, then constructing a FileManager; any exception
 * thrown while constructing it is shown in an error message box.
 */
using System;
using System.Windows;
using ZenraraFileManager;
using ClassLibrary1;

namespace ElveNia {
    internal static class Module1 {
        /// <summary>
        /// WPF UI, including MessageBox, must run on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static void Main() {
            Su.CreateProcessEnvironmentVariables();
            RunClient();
        }

        public static void RunClient() {
            try {
                new FileManager();
            }
            catch (Exception) {
                MessageBox.Show("Unable to start the Zenrara File Manager.", "Zenrara", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
