/*
 * Shows a dialog that, once loaded, converts every image in each listed directory to BMP on a
 * background worker. Output goes either under the player's PHOTO folder or under the export path.
 * The worker reports a one-based file number and file name, and the UI-thread handler draws these
 * on the bar and caption. The directory and count properties are written by the worker and read by
 * that handler. On success the form beeps and closes; on error it stays open showing the message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SansaImageConverter
{
    public partial class ProgressForm : Form
    {
        public ProgressForm()
        {
            InitializeComponent();
            // Starts empty, so with no directories added the worker finishes at once, then beeps
            // and closes.
            DirectoriesToConvert = new List<string>();
        }

        public List<string> DirectoriesToConvert { get; set; }
        private String CurrentDirectory { get; set; }
        private int CurrentCount { get; set; }

        /// <summary>
        /// While converting, a confirmed cancel requests cancellation and exits; once finished, the
        /// button reads Close and exits with OK.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (bwConverter.IsBusy)
            {
                if (MessageBox.Show("Are you sure you want to cancel?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bwConverter.CancelAsync();
                    DialogResult = DialogResult.Cancel;
                    Hide();
                    Application.Exit();
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
                Hide();
                Application.Exit();
            }
        }

        private void bwConverter_DoWork(object sender, DoWorkEventArgs e)
        {
            XmlSettings settings = (XmlSettings)e.Argument;

            foreach (string path in DirectoriesToConvert)
            {

                CurrentDirectory = path;

                DirectoryInfo di = new DirectoryInfo(CurrentDirectory);

                // Prepare exportpath.
                string folderName = di.Name;
                string exportFileDir = "";

                if (settings.CopyToPlayer)
                {
                    // For example, player path "E:\" and folder "Holiday" give "E:\PHOTO\Holiday".
                    exportFileDir = Path.Combine(Path.Combine(settings.PlayerPath, "PHOTO"), folderName);
                }
                else
                {
                    exportFileDir = Path.Combine(settings.ExportPath, folderName);
                }

                if (!Directory.Exists(exportFileDir)) Directory.CreateDirectory(exportFileDir);

                string[] fileList = Tools.GetImageList(path);

                CurrentCount = fileList.Length;

                for (int i = 0; i < fileList.Length; i++)
                {
                    string file = fileList[i];
                    string photoFileName = Path.GetFileName(file);
                    // Only the extension changes, so "a.jpg" and "a.png" both write "a.bmp" and
                    // the later file in the list replaces the earlier one.
                    string exportFileName = Path.Combine(exportFileDir, Path.GetFileNameWithoutExtension(photoFileName) + ".bmp");

                    // Reported before converting, so the bar shows the file in progress; the value
                    // is a count, not a percent.
                    bwConverter.ReportProgress(i + 1, photoFileName);

                    using (Bitmap bitmap = Tools.ConvertImage(file, settings.RotateImages, settings.Sizing, settings.Quality))
                    {
                        bitmap.Save(exportFileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    }
                }
            }
        }

        private void bwConverter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lblStatus.Text = e.UserState.ToString();
            pbProgress.Value = e.ProgressPercentage;
            // The maximum is the current directory's file count, so the bar restarts for each
            // directory.
            pbProgress.Maximum = CurrentCount;
            var name = Path.GetFileName(CurrentDirectory);
            // For example: Converting "Holiday" - (3/12).
            this.Text = String.Format("Converting \"{0}\" - ({1}/{2})", name, pbProgress.Value, pbProgress.Maximum);
        }

        private void bwConverter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lblStatus.Text = e.Error == null ? "Conversion Done." : "Conversion failed: " + e.Error.Message;
            btnCancel.Text = "Close";

            // A picture that fails stops the run, and the dialog stays open to show why.
            if (e.Error != null)
                return;

            // Beep at the end.
            Tools.Beep();
            this.Close();
        }

        private void ProgressForm_Load(object sender, EventArgs e)
        {
            // DirectoriesToConvert must be filled before the form is shown, since loading starts
            // the work.
            bwConverter.RunWorkerAsync(Program.Settings);
        }
    }
}
