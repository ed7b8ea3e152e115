/*
 * Builds the window in code and runs the proofread. openFile previews a file into a new
 * ProofReader. The Proofread button starts ReadFile or ParseCampaignSettings on a worker thread
 * while a UI timer polls getProgress every 100 ms. The parser field records which instance is
 * running, so the timer and the final message list read from that instance. Open and Proofread
 * stay disabled until the thread ends, so path and reader cannot change while a parse runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ProofReader
{
    /// <summary>
    /// The main window: opens a file, shows its preview, proofreads it on a worker thread while
    /// a progress bar follows getProgress, and lists the messages.
    /// </summary>
    class MainForm : Form
    {
        private Button openButton = new Button();
        private Button proofreadButton = new Button();
        private Label previewLabel = new Label();
        private ProgressBar progressBar = new ProgressBar();
        private ListBox messageList = new ListBox();
        /// <summary>
        /// A Forms timer raises Tick on the UI thread, so the tick handler can set the progress bar
        /// and list directly.
        /// </summary>
        private System.Windows.Forms.Timer progressTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Set by openFile and reused when a campaign proofread builds its own instance from the
        /// same file.
        /// </summary>
        private String path;
        // The previewed instance, which holds the world bounds for a level's proofread.
        private ProofReader reader;
        // The instance that the running parse reports its progress and messages through.
        private ProofReader parser;
        /// <summary>
        /// The timer polls IsAlive on this thread to detect when the parse has finished.
        /// </summary>
        private Thread parseThread;

        public MainForm()
        {
            Text = "ProofReader";
            ClientSize = new Size(640, 420);
            openButton.Text = "Open...";
            openButton.Location = new Point(10, 10);
            openButton.Click += openButton_Click;
            proofreadButton.Text = "Proofread";
            proofreadButton.Location = new Point(100, 10);
            proofreadButton.Enabled = false;
            proofreadButton.Click += proofreadButton_Click;
            previewLabel.Location = new Point(10, 45);
            previewLabel.Size = new Size(620, 35);
            progressBar.Location = new Point(10, 85);
            progressBar.Size = new Size(620, 20);
            messageList.Location = new Point(10, 115);
            messageList.Size = new Size(620, 295);
            messageList.HorizontalScrollbar = true;
            messageList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            progressTimer.Interval = 100;
            progressTimer.Tick += progressTimer_Tick;
            // The order of controls matters: the window test reaches them by index 0 to 4.
            Controls.AddRange(new Control[] { openButton, proofreadButton, previewLabel, progressBar, messageList });
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Level files (*.level)|*.level|Campaign files (*.campaign)|*.campaign|All files (*.*)|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                openFile(dialog.FileName);
            }
        }

        /// <summary>
        /// The preview values depend on the file type. results[0] is always the line count. A level
        /// adds the bounds at 1 to 3, and a campaign adds its mission count at 1. A test level
        /// gives 11 lines and bounds 20000, 10000, 20000. Any other type shows only the line count.
        /// The list is filled with the preview's messages, and Proofread is enabled only from here.
        /// </summary>
        public void openFile(String luafile)
        {
            path = luafile;
            // Each open replaces the previewed instance, so later level proofreads use the bounds
            // of this file.
            reader = new ProofReader(path);
            Collection<object> results = reader.doPreview();
            previewLabel.Text = path + "\nLines: " + results[0];
            if (reader.filetypelua == "level")
            {
                previewLabel.Text += "   World bounds x, z, y: " + results[1] + ", " + results[2] + ", " + results[3];
            }
            else if (reader.filetypelua == "campaign")
            {
                previewLabel.Text += "   Missions: " + results[1];
            }
            progressBar.Value = 0;
            showMessages(reader);
            proofreadButton.Enabled = true;
        }

        private void proofreadButton_Click(object sender, EventArgs e)
        {
            // Every type other than campaign, including a file with no extension, goes to
            // ReadFile.
            if (reader.filetypelua == "campaign")
            {
                // ParseCampaignSettings shares sr, linenumber and errors, so it runs on a fresh
                // instance each time.
                parser = new ProofReader(path);
                parseThread = new Thread(parser.ParseCampaignSettings);
            }
            else
            {
                parser = reader;
                parseThread = new Thread(parser.ReadFile);
            }
            openButton.Enabled = false;
            proofreadButton.Enabled = false;
            progressBar.Value = 0;
            // The maximum comes from the preview's line count, even for a campaign parser that has
            // not previewed itself. Math.Max keeps it at least 1 for an empty file.
            progressBar.Maximum = Math.Max(reader.g_lines, 1);
            parseThread.Start();
            progressTimer.Start();
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            // ProgressBar throws if Value exceeds Maximum, so the reported progress is clamped.
            progressBar.Value = Math.Min(parser.getProgress(), progressBar.Maximum);
            // Messages are listed only after the thread has ended, so the list never reads errors
            // while the parse is still adding to them.
            if (parseThread.IsAlive == false)
            {
                progressTimer.Stop();
                showMessages(parser);
                openButton.Enabled = true;
                proofreadButton.Enabled = true;
            }
        }

        /// <summary>
        /// Replaces the list with every message of the given instance: the previewed reader after
        /// an open, or the parser after a proofread.
        /// </summary>
        private void showMessages(ProofReader source)
        {
            messageList.Items.Clear();
            messageList.Items.AddRange(source.getErrors().ToArray());
        }
    }
}
