/*
 * Collects a source and a target language code from two text boxes and a translation-memory file
 * path from a file dialog, holding them in three public fields. Activation passes them to
 * okapiTikal, which runs a batch file with the cleaned codes and quoted path as arguments, waits
 * for it to exit, and then the window closes. An .sdlxliff input is copied beside itself with an
 * .xlf extension for the run, and that copy is deleted afterwards.
 */
namespace Okapi {
    public partial class MainWindow : System.Windows.Window {
        public string tmxFn = "";
        public string sourceLg = "";
        public string targetLg = "";

        public MainWindow() {
            InitializeComponent();
        }

        private void TextBox_TextChanged1(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            System.Windows.Controls.TextBox box = sender as System.Windows.Controls.TextBox;
            if (box != null) {
                sourceLg = box.Text;
            }
        }

        private void TextBox_TextChanged2(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            System.Windows.Controls.TextBox box = sender as System.Windows.Controls.TextBox;
            if (box != null) {
                targetLg = box.Text;
            }
        }

        private void tmxUpload_Click(object sender, System.Windows.RoutedEventArgs e) {
            tmxFn = readFile("TM");
        }

        public void activate_Okapi(object sender, System.Windows.RoutedEventArgs e) {
            okapiTikal(tmxFn, sourceLg, targetLg);
            Close();
        }

        public static string readFile(string type) {
            string fileName = "";
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Title = "Please select your " + type + " file.";
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog leaves the empty
            // string to be returned.
            if (dialog.ShowDialog() == true) {
                fileName = dialog.FileName;
            }
            return fileName;
        }

        public static void okapiTikal(string fn, string source, string target) {
            string extension = System.IO.Path.GetExtension(fn);
            string nameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(fn);
            string name = System.IO.Path.GetFileName(fn);
            string copyFn = "";
            if (extension == ".sdlxliff") {
                copyFn = fn.Replace(name, nameWithoutExtension + ".xlf");
                // File.Copy is called without overwrite, so it throws if an .xlf of that name
                // already exists.
                System.IO.File.Copy(fn, copyFn);
                fn = copyFn;
            }
            // Quoting keeps a path containing spaces together as one batch argument.
            fn = "\"" + fn + "\"";
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "startTikalPrompt.bat";
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = true;
            startInfo.Arguments = string.Format("{0} {1} {2}", CleanLanguage(source), CleanLanguage(target), fn);
            // Waiting for exit keeps the temporary .xlf until the batch finishes, and it blocks
            // the UI thread meanwhile.
            System.Diagnostics.Process.Start(startInfo).WaitForExit();
            if (extension == ".sdlxliff") {
                System.IO.File.Delete(copyFn);
            }
        }

        /// <summary>
        /// Keeps only letters, digits, hyphens and underscores, so "en US;" becomes "enUS" and
        /// "pt-BR" stays unchanged; null or empty input is returned as it is.
        /// </summary>
        private static string CleanLanguage(string language) {
            if (string.IsNullOrEmpty(language)) {
                return language;
            }
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            foreach (char ch in language) {
                if (char.IsLetterOrDigit(ch) || ch == '-' || ch == '_') {
                    result.Append(ch);
                }
            }
            return result.ToString();
        }
    }
}
