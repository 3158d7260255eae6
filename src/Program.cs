using System;
using System.IO;
using System.Windows.Forms;

namespace SansaImageConverter
{
    /// <summary>
    /// Starts the conversion of the folders given as arguments.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Settings loaded at start from Settings.xml beside the program.
        /// </summary>
        public static XmlSettings Settings { get; set; }

        [STAThread]
        public static void Main(string[] args)
        {
            Settings = XmlSettings.Load(Path.Combine(Application.StartupPath, "Settings.xml"));

            ProgressForm form = new ProgressForm();
            form.DirectoriesToConvert.AddRange(args);

            // The form ends the program itself, with Close when done or Application.Exit on cancel.
            Application.Run(form);
        }
    }
}
