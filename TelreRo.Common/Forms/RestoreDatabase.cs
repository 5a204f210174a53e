/*
 * Lets the user pick a backup file and restores the application database from it on a background
 * thread. Clicking Restore asks for confirmation, locks the controls, and passes the temp
 * directory and chosen path to the worker in a RestoreDatabaseArgs. The worker calls
 * FirebirdDatabase.RestoreViaGbak, and its boolean result flows to the completion handler. That
 * handler unlocks the form, logs and reports success or shows a failure warning, and raises
 * RestoreCompleted only on success. DefaultDirectory and the extension given at construction set
 * up the Browse dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using TelreRo.Common.BLL;
using TelreRo.Common.Forms.Controls;
using TelreRo.Common.Properties;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.BLL;

namespace TelreRo.Common.Forms
{
    public class RestoreDatabase : ThreePanelFormBase
    {

        /// <summary>
        /// Raised only after a successful restore, with a null sender and null arguments.
        /// </summary>
        public event EventHandler RestoreCompleted;

        /// <summary>
        /// Handed to the restore through RestoreDatabaseArgs; only the non-embedded restore branch
        /// uses it.
        /// </summary>
        private string tempdirectory;
        /// <summary>
        /// Backing field for DefaultDirectory; null or empty means fall back to the Personal
        /// folder.
        /// </summary>
        private string defaultDirectory;
        /// <summary>
        /// Used both as the dialog's DefaultExt and, after an asterisk, as the filter pattern.
        /// </summary>
        private string defaultExtension;

		#region UIComponents
        private IContainer components;
        private KryptonPanel kryptonPanel;
        private KryptonButton kryptonButtonBrowse;
        private KryptonPanel kryptonPanel1;
        private KryptonBorderEdge kryptonBorderEdge1;
        private ProgressBar progressBarBackup;
        private KryptonButton kryptonButtonCancel;
        private KryptonButton kryptonButtonRestore;
        private KryptonLabel kryptonLabel2;
        private TextBox textBoxBackupFile;
        private KryptonButton buttonBrowse;
        private Label labelWarning;
        private BackgroundWorker backgroundWorker1;
        private KZLabel kzLabel1;
        private KryptonButton kryptonButtonHelp;
		#endregion //UIComponents

        #region ContructorsAndDestructors
        /// <summary>
        /// Text is set after InitializeComponent so the product name replaces the designer's
        /// placeholder title.
        /// </summary>
        public RestoreDatabase(string tempDirectory, string defaultExt)
        {
            this.InitializeComponent();
            tempdirectory = tempDirectory;
            this.defaultExtension = defaultExt;
            this.Text = Application.ProductName;
        }
		#endregion

        #region EventHandlers
        /// <summary>
        /// Starts a restore after confirmation; answering No returns before any state changes.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            string message = "This process will overwrite your existing database with the data in the backup file. Do you want to continue?";
            string caption = "Overwite database?";
            if (MessageBoxYesNoQuestion.Show(message, caption) == DialogResult.No)
                return;

            // Forces an immediate repaint before the form is locked and the work begins.
            Invalidate();
            Update();
            enableForm(false);

            Cursor = Cursors.WaitCursor;
            // The path is read here on the UI thread, so the worker never touches the text box.
            RestoreDatabaseArgs rda = new RestoreDatabaseArgs(this.tempdirectory, textBoxBackupFile.Text);
            backgroundWorker1.RunWorkerAsync(rda);
        }

        /// <summary>
        /// False locks the inputs and shows the in-progress label; true reverses both.
        /// </summary>
        private void enableForm(bool EnableChanges)
        {
            buttonOk.Enabled = EnableChanges;
            buttonBrowse.Enabled = EnableChanges;
            buttonCancel.Enabled = EnableChanges;
            textBoxBackupFile.Enabled = EnableChanges;
            kzLabel1.Visible = !EnableChanges;
        }

        /// <summary>
        /// Runs on a worker thread. Result starts as false, so when a listed exception is caught
        /// below, its warning is followed by the failure message in RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = false;

            try {

                RestoreDatabaseArgs arg = (RestoreDatabaseArgs)e.Argument;
                // Embedded databases are restored with only the backup and database paths; other
                // types also pass the database name and the temp directory.
                if (TelreRoDatabase.dbType == DatabaseType.FirebirdEmbedded)
                {
                    e.Result = FirebirdDatabase.RestoreViaGbak(arg.BackupFilePath, TelreRoDatabase.DatabasePath);
                }
                else
                {
                    e.Result = FirebirdDatabase.RestoreViaGbak(arg.BackupFilePath,
                        TelreRoDatabase.DatabasePath,
                        TelreRoDatabase.DatabaseName,
                        arg.TempDirectory);
                }
            }
            catch (FileNotFoundException)
            {
                MessageBoxWarning.Show("The file name was not found. Please enter a valid file name.", "Invalid file name");
            }
            catch (UnauthorizedAccessException)
            {
                MessageBoxWarning.Show("Windows has reported that access to this file name is denied.", "Unauthorized access");
            }
            catch (System.Security.SecurityException)
            {
                MessageBoxWarning.Show("Windows has reported that the caller does not have the required permission to this resource.", "Security exception");
            }
            catch (PathTooLongException)
            {
                MessageBoxWarning.Show("The file path is too long. Please enter a valid file name.", "Invalid file name");
            }
            catch (NotSupportedException)
            {
                MessageBoxWarning.Show("Please enter a valid file name. Ensure the path does not contain a colon in the middle of the file name.", "Invalid file name");
            }
            catch (ArgumentException)
            {
                MessageBoxWarning.Show("The file name is empty, contains only white spaces, or contains invalid characters. Please enter a valid file name.", "Invalid file name");
            }
            catch (DirectoryNotFoundException) { MessageBoxWarning.Show("Please enter a valid directory.", "Invalid directory"); }
        }

        /// <summary>
        /// Runs after DoWork ends. Because &amp;&amp; short-circuits, Result is read only when
        /// DoWork let no exception escape; reading Result after an uncaught exception would throw.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.TopMost = false;
            Cursor = Cursors.Default;
            enableForm(true);
            if (e.Error == null && (bool)e.Result)
            {
                //write to log
                SystemLog.LogMessage("Database Change", "The database has been restored from a backup.");
                MessageBox.Show("Restore succeeded. Restart " + Application.ProductName + " to reconnect to the database.");
                // The null check stops the raise from throwing when no handler is attached.
                if( RestoreCompleted != null)
                    RestoreCompleted(null, null); 
            }
            else
            {
                MessageBoxWarning.Show("Restore failed", "Restore failed");
            }
        }

        /// <summary>
        /// Fills the text box only when the user confirms a file; cancelling leaves the current
        /// text unchanged.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                try
                {
                    // An ArgumentException here is ignored, which leaves the dialog at its own
                    // starting folder.
                    openFileDialog.InitialDirectory = this.DefaultDirectory;
                }
                catch (ArgumentException) { }
                openFileDialog.DefaultExt = this.defaultExtension;
                // For example, an extension of ".bak" gives the filter "Backup files
                // (*.bak)|*.bak".
                openFileDialog.Filter = "Backup files (*" + this.defaultExtension + ")|*" + this.defaultExtension;
                openFileDialog.Title = "Restore database from...";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                    textBoxBackupFile.Text = openFileDialog.FileName;
            }
            
        }

        /// <summary>
        /// Routes the Help button to the form's help handling at the current mouse position.
        /// </summary>
        private void kryptonButtonHelp_Click(object sender, EventArgs e)
        {
            this.OnHelpRequested(new HelpEventArgs(Control.MousePosition));
        }
		#endregion

        #region Methods
        /// <summary>
        /// Shows or hides the red warning about other connected users and about interrupting the
        /// restore.
        /// </summary>
        public bool DisplayWarning
        {
            get
            {
                return this.labelWarning.Visible;
            }
            set
            {
                this.labelWarning.Visible = value;
            }
        }

        /// <summary>
        /// The getter stores the Personal folder path when the field is null or empty, so setting
        /// an empty string brings the fallback back on the next read.
        /// </summary>
        public string DefaultDirectory
        {
            get
            {
                if (String.IsNullOrEmpty(defaultDirectory))
                    defaultDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                return defaultDirectory;
            }
            set
            {
                defaultDirectory = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout inside suspended layout blocks. buttonOk's DialogResult is None, so
        /// clicking Restore does not close the form before the confirmation and the background
        /// restore run.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonButtonCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonButtonRestore = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
            this.kryptonButtonBrowse = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.progressBarBackup = new System.Windows.Forms.ProgressBar();
            this.kryptonLabel2 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.textBoxBackupFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.labelWarning = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.kzLabel1 = new TelreRo.Common.Forms.Controls.KZLabel();
            this.kryptonButtonHelp = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).BeginInit();
            this.panelBottomLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Size = new System.Drawing.Size(384, 50);
            this.labelTitle.Values.Text = "This is a long text title in the example.  This is a long text title in the example" +
    ".  ";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Values.Text = "Cancel";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOk.Values.Text = "Restore";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // kryptonHeader1
            // 
            this.kryptonHeader1.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
            this.kryptonHeader1.Size = new System.Drawing.Size(384, 50);
            this.kryptonHeader1.Values.Description = " ";
            this.kryptonHeader1.Values.Heading = "Restore from backup file";
            this.kryptonHeader1.Values.Image = global::TelreRo.Common.Properties.Resources.restore32;
            // 
            // panelMiddle
            // 
            this.panelMiddle.Controls.Add(this.labelWarning);
            this.panelMiddle.Controls.Add(this.kryptonLabel2);
            this.panelMiddle.Controls.Add(this.textBoxBackupFile);
            this.panelMiddle.Controls.Add(this.buttonBrowse);
            this.panelMiddle.Size = new System.Drawing.Size(384, 123);
            // 
            // panelBottomLeft
            // 
            this.panelBottomLeft.Controls.Add(this.kryptonButtonHelp);
            this.panelBottomLeft.Controls.Add(this.kzLabel1);
            this.panelBottomLeft.Size = new System.Drawing.Size(206, 48);
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(206, 2);
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.kryptonPanel1);
            this.kryptonPanel.Controls.Add(this.kryptonButtonBrowse);
            this.kryptonPanel.Controls.Add(this.progressBarBackup);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 50);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(384, 123);
            this.kryptonPanel.TabIndex = 0;
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.kryptonButtonCancel);
            this.kryptonPanel1.Controls.Add(this.kryptonButtonRestore);
            this.kryptonPanel1.Controls.Add(this.kryptonBorderEdge1);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 75);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(384, 48);
            this.kryptonPanel1.TabIndex = 4;
            // 
            // kryptonButtonCancel
            // 
            this.kryptonButtonCancel.AutoSize = true;
            this.kryptonButtonCancel.Location = new System.Drawing.Point(302, 13);
            this.kryptonButtonCancel.Name = "kryptonButtonCancel";
            this.kryptonButtonCancel.Size = new System.Drawing.Size(69, 23);
            this.kryptonButtonCancel.TabIndex = 6;
            this.kryptonButtonCancel.Values.Text = "Cancel";
            // 
            // kryptonButtonRestore
            // 
            this.kryptonButtonRestore.AutoSize = true;
            this.kryptonButtonRestore.Location = new System.Drawing.Point(227, 13);
            this.kryptonButtonRestore.Name = "kryptonButtonRestore";
            this.kryptonButtonRestore.Size = new System.Drawing.Size(69, 23);
            this.kryptonButtonRestore.TabIndex = 5;
            this.kryptonButtonRestore.Values.Text = "Restore";
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonBorderEdge1.Location = new System.Drawing.Point(0, 0);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new System.Drawing.Size(384, 1);
            this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
            // 
            // kryptonButtonBrowse
            // 
            this.kryptonButtonBrowse.AutoSize = true;
            this.kryptonButtonBrowse.Location = new System.Drawing.Point(302, 52);
            this.kryptonButtonBrowse.Name = "kryptonButtonBrowse";
            this.kryptonButtonBrowse.Size = new System.Drawing.Size(69, 23);
            this.kryptonButtonBrowse.TabIndex = 1;
            this.kryptonButtonBrowse.Values.Text = "Browse...";
            // 
            // progressBarBackup
            // 
            this.progressBarBackup.Location = new System.Drawing.Point(13, 52);
            this.progressBarBackup.Name = "progressBarBackup";
            this.progressBarBackup.Size = new System.Drawing.Size(358, 23);
            this.progressBarBackup.TabIndex = 5;
            this.progressBarBackup.Visible = false;
            // 
            // kryptonLabel2
            // 
            this.kryptonLabel2.Location = new System.Drawing.Point(15, 26);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(121, 16);
            this.kryptonLabel2.TabIndex = 5;
            this.kryptonLabel2.Values.Text = "Select the backup file:";
            // 
            // textBoxBackupFile
            // 
            this.textBoxBackupFile.Location = new System.Drawing.Point(18, 49);
            this.textBoxBackupFile.Name = "textBoxBackupFile";
            this.textBoxBackupFile.Size = new System.Drawing.Size(274, 20);
            this.textBoxBackupFile.TabIndex = 4;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.AutoSize = true;
            this.buttonBrowse.Location = new System.Drawing.Point(298, 46);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 3;
            this.buttonBrowse.Values.Text = "Browse...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.BackColor = System.Drawing.Color.Transparent;
            this.labelWarning.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Location = new System.Drawing.Point(15, 78);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(356, 42);
            this.labelWarning.TabIndex = 6;
            this.labelWarning.Text = "Warning: To prevent database corruption, ensure that no other users are connected" +
    " to the database, and do not interrupt the process before it is completed.";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // kzLabel1
            // 
            this.kzLabel1.BackColor = System.Drawing.Color.Transparent;
            this.kzLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.kzLabel1.Location = new System.Drawing.Point(15, 7);
            this.kzLabel1.Name = "kzLabel1";
            this.kzLabel1.Size = new System.Drawing.Size(188, 32);
            this.kzLabel1.TabIndex = 0;
            this.kzLabel1.Text = "Restore in progress";
            this.kzLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.kzLabel1.UseAlternateForeColor = false;
            this.kzLabel1.Visible = false;
            // 
            // kryptonButtonHelp
            // 
            this.kryptonButtonHelp.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.kryptonButtonHelp.Location = new System.Drawing.Point(8, 12);
            this.kryptonButtonHelp.Name = "kryptonButtonHelp";
            this.kryptonButtonHelp.Size = new System.Drawing.Size(34, 25);
            this.kryptonButtonHelp.TabIndex = 6;
            this.kryptonButtonHelp.Values.Image = global::TelreRo.Common.Properties.Resources.help16;
            this.kryptonButtonHelp.Values.Text = "";
            this.kryptonButtonHelp.Click += new System.EventHandler(this.kryptonButtonHelp_Click);
            // 
            // RestoreDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 223);
            this.ControlBox = false;
            this.Controls.Add(this.kryptonPanel);
            this.Name = "RestoreDatabase";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.Controls.SetChildIndex(this.kryptonPanel, 0);
            this.Controls.SetChildIndex(this.panelMiddle, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            this.panelMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottomLeft)).EndInit();
            this.panelBottomLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
