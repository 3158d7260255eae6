/*
 * Drives ProgressForm end to end through Application.Run, as Main does, over pictures generated in
 * a fresh temporary folder, with Program.Settings set directly before each form is built.
 * RunDialog bounds each run with a one-minute guard and reports whether the form closed by itself.
 * WinForms timers tick on the UI thread inside the message loop, so Tick handlers are where the
 * tests click the button, answer the question and read controls while a run is under way.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SansaImageConverter;
using Xunit;

namespace SansaImageConverter.Tests
{
    public class ConversionTest
    {
        /// <summary>
        /// Runs the dialog as Main does and tells whether it closed by itself; one still open after a
        /// minute is closed, so that a failure ends the test.
        /// </summary>
        private static bool RunDialog(ProgressForm form)
        {
            // Only the guard's handler clears this, so true means the form ended the loop before
            // the minute was up.
            bool closedByItself = true;
            Timer guard = new Timer { Interval = 60000 };
            guard.Tick += (sender, e) => { closedByItself = false; form.Close(); };
            guard.Start();
            Application.Run(form);
            // Disposing stops the guard, so it cannot fire and clear the flag during a later
            // Application.Run in the same test.
            guard.Dispose();
            return closedByItself;
        }

        [Fact]
        public void ConvertsEveryFolderIntoExportOrPlayerAndClosesByItself()
        {
            // Each pass builds its own root, so the second destination never sees files from the
            // first.
            foreach (bool copyToPlayer in new[] { false, true })
            {
                string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                string beach = Directory.CreateDirectory(Path.Combine(root, "Beach")).FullName;
                string snow = Directory.CreateDirectory(Path.Combine(root, "Snow")).FullName;
                // A landscape, a portrait and a square source in three formats; all must come out
                // as 176x220 BMPs.
                new Bitmap(640, 480).Save(Path.Combine(beach, "one.jpg"), ImageFormat.Jpeg);
                new Bitmap(480, 640).Save(Path.Combine(beach, "two.png"), ImageFormat.Png);
                new Bitmap(100, 100).Save(Path.Combine(snow, "three.bmp"), ImageFormat.Bmp);
                // An empty 100x50 WMF: a placeable header, a header and the end record.
                File.WriteAllBytes(Path.Combine(snow, "four.wmf"), new byte[] { 0xD7, 0xCD, 0xC6, 0x9A, 0, 0, 0, 0, 0, 0, 0x64, 0, 0x32, 0, 0x60, 0,
                    0, 0, 0, 0, 0x27, 0x57, 1, 0, 9, 0, 0, 3, 0x0C, 0, 0, 0, 0, 0, 3, 0, 0, 0, 0, 0, 3, 0, 0, 0, 0, 0 });
                // Must be skipped: the Snow folder is expected to hold only four.bmp and
                // three.bmp.
                File.WriteAllText(Path.Combine(snow, "notes.txt"), "not a picture");
                string settingsFile = Path.Combine(root, "Settings.xml");
                // Element names match the property names; XmlSerializer reads booleans only in
                // lower case, hence ToLower, and reads Quality by its enum name.
                File.WriteAllText(settingsFile, "<XmlSettings><CopyToPlayer>" + copyToPlayer.ToString().ToLower()
                    + "</CopyToPlayer><PlayerPath>" + Path.Combine(root, "Player") + "</PlayerPath><ExportPath>"
                    + Path.Combine(root, "Export") + "</ExportPath><RotateImages>true</RotateImages><Sizing>2</Sizing>"
                    + "<Quality>HighQualityBicubic</Quality></XmlSettings>");

                Program.Settings = XmlSettings.Load(settingsFile);
                ProgressForm form = new ProgressForm();
                form.DirectoriesToConvert.AddRange(new[] { beach, snow });
                // Single also checks that the form holds exactly one button; its text turning to
                // "Close" marks the end of the run.
                Button button = form.Controls.OfType<Button>().Single();

                Assert.True(RunDialog(form));
                Assert.Equal("Close", button.Text);
                string written = Path.Combine(root, copyToPlayer ? "Player/PHOTO" : "Export");
                // Only the chosen destination may be created.
                Assert.False(Directory.Exists(Path.Combine(root, copyToPlayer ? "Export" : "Player")));
                // Each input folder gets a subfolder of the same name, and each picture keeps its
                // base name with a .bmp extension.
                Assert.Equal(new[] { "one.bmp", "two.bmp" }, Directory.GetFiles(Path.Combine(written, "Beach")).Select(Path.GetFileName).OrderBy(n => n));
                Assert.Equal(new[] { "four.bmp", "three.bmp" }, Directory.GetFiles(Path.Combine(written, "Snow")).Select(Path.GetFileName).OrderBy(n => n));
                foreach (string file in Directory.GetFiles(written, "*.bmp", SearchOption.AllDirectories))
                {
                    using (Image bmp = Image.FromFile(file))
                    {
                        Assert.Equal(new Size(176, 220), bmp.Size);
                    }
                }
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void CancelAsksFirstThenYesQuitsAndNoCarriesOn()
        {
            // The No pass must let the run finish; the Yes pass must stop it early.
            foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                string big = Directory.CreateDirectory(Path.Combine(root, "Big")).FullName;
                for (int i = 0; i < 5; i++)
                    new Bitmap(1600, 1200).Save(Path.Combine(big, i + ".png"), ImageFormat.Png);
                // High quality scaling keeps the pictures in work until the question is answered.
                Program.Settings = new XmlSettings { ExportPath = Path.Combine(root, "Export"), Sizing = 2, Quality = InterpolationMode.HighQualityBicubic };
                ProgressForm form = new ProgressForm();
                form.DirectoriesToConvert.Add(big);
                Button button = form.Controls.OfType<Button>().Single();

                // Clicks Cancel while the first picture converts, then gives the answer to the question.
                bool asked = false;
                Timer click = new Timer { Interval = 10 };
                Timer reply = new Timer { Interval = 100 };
                click.Tick += (sender, e) =>
                {
                    // The reply timer is started before PerformClick, because if the click shows a
                    // modal question it does not return until that question is answered; the reply
                    // then ticks inside the modal loop.
                    click.Stop();
                    reply.Start();
                    button.PerformClick();
                };
                reply.Tick += (sender, e) =>
                {
                    // Any open form other than the progress form is taken to be the question.
                    Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    reply.Stop();
                    asked = question != null;
                    if (asked)
                        question.DialogResult = answer;
                };
                click.Start();
                bool closedByItself = RunDialog(form);

                Assert.True(asked);
                int written = Directory.GetFiles(Path.Combine(root, "Export/Big")).Length;
                // After No all five pictures are written and the form closes by itself; after Yes
                // fewer are written and how the form closed is not checked.
                if (answer == DialogResult.No)
                    Assert.True(closedByItself && written == 5);
                else
                    Assert.True(written < 5);
            }
        }

        [Fact]
        public void AFailedPictureStopsTheRunAndStaysShownInsteadOfDone()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string broken = Directory.CreateDirectory(Path.Combine(root, "Broken")).FullName;
            File.WriteAllText(Path.Combine(broken, "broken.jpg"), "not a picture");
            Program.Settings = new XmlSettings { ExportPath = Path.Combine(root, "Export"), Sizing = 2 };
            ProgressForm form = new ProgressForm();
            form.DirectoriesToConvert.Add(broken);
            Button button = form.Controls.OfType<Button>().Single();
            // The single label carries the status text read after the run.
            Label status = form.Controls.OfType<Label>().Single();

            // Reads the status once the run is over, then closes the dialog.
            string shown = null;
            Timer poll = new Timer { Interval = 50 };
            poll.Tick += (sender, e) =>
            {
                // Polls until the button reads "Close", so the status is read only once the run
                // has stopped.
                if (button.Text != "Close")
                    return;
                poll.Stop();
                shown = status.Text;
                form.Close();
            };
            poll.Start();
            RunDialog(form);

            Assert.StartsWith("Conversion failed: ", shown);
        }
    }
}
