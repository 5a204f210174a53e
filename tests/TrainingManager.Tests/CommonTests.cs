/*
 * Covers shared infrastructure: license files, the stored company logo, database backup and
 * restore, message dialogs and the category tree view. License tests point LicenseManager's static
 * settings at a fresh temporary file each time. Restore tests take a gbak backup and then add one
 * more person, so the Personnel row count (3 before a restore, 2 after) shows whether a restore
 * happened. Forms are shown for real. Their controls are found by name and driven with
 * PerformClick, with a timer, or by calling protected handlers. The opener stub on PATH again
 * records any URL the code opens.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelreRo.Common;
using TelreRo.Common.BLL;
using TelreRo.Common.DAL;
using TelreRo.Common.Forms;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TelreRo.TrainingManager.Tests
{
    // J24 licence, J25 company logo, J26 database restore, J27 message dialogs, J28 tree view; forms shown under Xvfb.
    public class CommonTests
    {
        /// <summary>
        /// Each call uses a new temporary file. A non-null key is saved as a license for product 7;
        /// a null key leaves the file absent so the trial and uninitialized paths can run.
        /// </summary>
        static string NewLicenseFile(string key)
        {
            LicenseManager.LicenseFilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            LicenseManager.ProductId = 7;
            LicenseManager.ProductName = "TrainingManager";
            LicenseManager.EncryptionKey = "test-key";
            if (key != null) LicenseManager.SaveLicense(new License(key, 7));
            return LicenseManager.LicenseFilePath;
        }

        /// <summary>
        /// Searches all descendants; Single fails unless exactly one control has the name.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true).Single(); }

        static int PersonnelCount() { Personnel p = new Personnel(); p.LoadAll(); return p.RowCount; }

        // A gbak backup holding the administrator and "Before"; "After" is added to the database after it.
        static string BackupWithOneMoreRowAfter(TestDatabase db)
        {
            TestDatabase.NewPerson("Bea", "Before", null).Save();
            string backup = Path.Combine(db.Folder, Guid.NewGuid().ToString("N") + ".fbk");
            // Backs up through the server connection, passing the password in ISC_PASSWORD and not
            // on the command line; a non-zero exit code fails the test.
            ProcessStartInfo psi = new ProcessStartInfo("gbak", "-b -user SYSDBA localhost:" + db.FilePath + " " + backup) { UseShellExecute = false };
            psi.EnvironmentVariables["ISC_PASSWORD"] = TelreRoDatabase.Password;
            using (Process p = Process.Start(psi)) { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }
            TestDatabase.NewPerson("Al", "After", null).Save();
            // Three rows: the administrator, Before and After. A restore of this backup brings the
            // count back to 2.
            Assert.Equal(3, PersonnelCount());
            return backup;
        }

        [Fact]
        public void LicenseManagerMakesTheTrialSavesAKeyAndWarnsThatItIsNotGenuine()
        {
            string file = NewLicenseFile(null);
            // With no file, the current license is the genuine DEMO trial, and the check opens no
            // warning.
            Assert.Equal("DEMO", LicenseManager.CurrentLicense.KeyValue);
            Assert.True(LicenseManager.CurrentLicense.IsGenuine);
            LicenseManager.CheckIfLicenseIsGenuine();
            Assert.Empty(Application.OpenForms.OfType<KZMessageForm>());

            int updated = 0;
            EventHandler onUpdated = (s, e) => { updated++; Assert.Equal("ABCD-1234", ((License)s).KeyValue); };
            LicenseManager.Updated += onUpdated;
            LicenseManager.SaveLicense(new License("ABCD-1234", 7));
            // Saving the same key a second time does not raise Updated again, so the count stays
            // 1.
            LicenseManager.SaveLicense(new License("ABCD-1234", 7));
            LicenseManager.Updated -= onUpdated;
            Assert.Equal(1, updated);
            // The key is not stored in plain text in the file.
            Assert.DoesNotContain("ABCD", File.ReadAllText(file));
            Assert.Equal("ABCD-1234", LicenseManager.CurrentLicense.KeyValue);
            Assert.False(LicenseManager.CurrentLicense.IsGenuine);

            LicenseManager.CheckIfLicenseIsGenuine();
            // The failed check opens exactly one message form, whose caption names the key.
            KZMessageForm warning = Application.OpenForms.OfType<KZMessageForm>().Single();
            Assert.Equal("Non Genuine License Key Detected: ABCD-1234", warning.Text);
            warning.HeaderText = "The key is not genuine.";
            Assert.Equal("The key is not genuine.", warning.HeaderText);
            warning.Close();

            File.Delete(file);
            file = NewLicenseFile(null);
            // On the fresh, absent file, saving null and initializing the trial both throw. Once
            // GenerateUninitializedLicense has run, the trial initializes to DEMO.
            Assert.Throws<ArgumentNullException>(() => LicenseManager.SaveLicense(null));
            Assert.Throws<FileNotFoundException>(() => LicenseManager.InitializeTrialLicense());
            LicenseManager.GenerateUninitializedLicense();
            Assert.Equal("Uninitialized", LicenseManager.CurrentLicense.KeyValue);
            Assert.True(LicenseManager.CurrentLicense.IsGenuine);
            LicenseManager.InitializeTrialLicense();
            Assert.Equal("DEMO", LicenseManager.CurrentLicense.KeyValue);
            File.Delete(file);
        }

        [Fact]
        public void CompanyLogoIsStoredInFileAttachmentsAndLoadedBack()
        {
            new TestDatabase();
            CompanyLogo.Image = new Bitmap(2, 2);
            // The first save stores a 2×2 image; the second replaces it, so only one attachment
            // row exists afterwards.
            CompanyLogo.Save();
            Bitmap logo = new Bitmap(30, 15);
            logo.SetPixel(3, 4, Color.FromArgb(255, 200, 10, 20));
            CompanyLogo.Image = logo;
            CompanyLogo.LogoName = "logo.png";
            CompanyLogo.Save();

            FileAttachments rows = new FileAttachments(TelreRoDatabase.ConnectionString);
            rows.Query.Load();
            Assert.Equal(1, rows.RowCount);
            // The logo is stored under record type Logo with record ID -1.
            Assert.Equal(new object[] { "Logo", -1, "logo.png" }, new object[] { rows.RecordType, rows.Record_ID, rows.FileName });

            // Clearing both values makes the next reads load them back from the attachment row.
            CompanyLogo.Image = null;
            CompanyLogo.LogoName = null;
            Bitmap loaded = (Bitmap)CompanyLogo.Image;
            Assert.Equal("logo.png", CompanyLogo.LogoName);
            Assert.Equal(new Size(30, 15), loaded.Size);
            Assert.Equal(logo.GetPixel(3, 4), loaded.GetPixel(3, 4));

            // No image: no picture stored, none loaded.
            CompanyLogo.Image = null;
            CompanyLogo.LogoName = "none";
            CompanyLogo.Save();
            CompanyLogo.LogoName = null;
            Assert.Null(CompanyLogo.Image);
            Assert.Equal("none", CompanyLogo.LogoName);
        }

        [Fact]
        public void RestoreDatabaseDialogOpensAndItsRestoreBringsBackTheBackup()
        {
            TestDatabase db = new TestDatabase();
            string backup = BackupWithOneMoreRowAfter(db);

            RestoreDatabase dialog = new RestoreDatabase(Path.GetTempPath(), ".fbk");
            dialog.Show();
            Assert.Equal("Restore", Find<Control>(dialog, "buttonOk").Text);
            Assert.Equal("Restore from backup file", Find<Control>(dialog, "kryptonHeader1").Text);
            // A restore that ended in an error its worker did not catch is reported as failed.
            string shown = "";
            // Every 200 ms the timer closes each open form other than the dialog and appends its
            // caption to shown.
            Timer closeBoxes = new Timer { Interval = 200 };
            closeBoxes.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToArray()) { shown += box.Text; box.Close(); } };
            closeBoxes.Start();
            // The private completion handler is invoked by reflection with args carrying an
            // IOException and no cancellation.
            typeof(RestoreDatabase).GetMethod("backgroundWorker1_RunWorkerCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(dialog, new object[] { null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, new IOException("Disk full"), false) });
            closeBoxes.Stop();
            Assert.Equal("Restore failed", shown);
            dialog.Close();

            // What the OK button runs after its confirmation box (server form), then its log entry.
            Assert.True(FirebirdDatabase.RestoreViaGbak(backup, TelreRoDatabase.DatabasePath, TelreRoDatabase.DatabaseName, Path.GetTempPath()));
            // After is gone, so the database matches the backup.
            Assert.Equal(2, PersonnelCount());
            SystemLog.LogMessage("Database Change", "The database has been restored from a backup.");
            SystemLog log = new SystemLog();
            log.LoadAll();
            Assert.Equal("Database Change", log.Category);
        }

        [Fact]
        public void RestoreViaGbakEmbeddedFormReplacesTheDatabaseFile()
        {
            TestDatabase db = new TestDatabase();
            string backup = BackupWithOneMoreRowAfter(db);
            // The two-argument overload runs with the embedded type; the server type is set back
            // so later calls connect normally.
            TelreRoDatabase.dbType = DatabaseType.FirebirdEmbedded;
            Assert.True(FirebirdDatabase.RestoreViaGbak(backup, db.Folder));
            TelreRoDatabase.dbType = DatabaseType.FirebirdServer;

            // Read back by an embedded isql in its own process.
            string sql = Path.Combine(db.Folder, Guid.NewGuid().ToString("N") + ".sql");
            // The 'N=' prefix makes the count easy to find in isql's output.
            File.WriteAllText(sql, "SELECT 'N=' || COUNT(*) FROM \"Personnel\";\n");
            Assert.Contains("N=2", TestDatabase.Run("isql-fb", "-q -user SYSDBA -i " + sql + " " + db.FilePath));
        }

        [Fact]
        public void RestoreViaGbakErrorPathsLeaveTheDatabaseAlone()
        {
            TestDatabase db = new TestDatabase();
            string backup = BackupWithOneMoreRowAfter(db);
            string folder = db.Folder, name = db.Name;
            // A missing backup, a blank path, an empty name and a missing folder each throw.
            Assert.Throws<FileNotFoundException>(() => FirebirdDatabase.RestoreViaGbak(backup + ".missing", folder, name, null));
            Assert.Throws<ArgumentException>(() => FirebirdDatabase.RestoreViaGbak(" ", folder, name, null));
            Assert.Throws<ArgumentException>(() => FirebirdDatabase.RestoreViaGbak(backup, folder, "", null));
            Assert.Throws<DirectoryNotFoundException>(() => FirebirdDatabase.RestoreViaGbak(backup, Path.Combine(folder, "missing"), name, null));

            string password = TelreRoDatabase.Password;
            TelreRoDatabase.Password = "wrong";
            // With a wrong password the restore returns false; the real password is put back
            // before the asserts.
            bool restored = FirebirdDatabase.RestoreViaGbak(backup, folder, name, null);
            TelreRoDatabase.Password = password;
            Assert.False(restored);
            // Still three rows, so nothing was restored.
            Assert.Equal(3, PersonnelCount());
        }

        [Fact]
        public void MessageFormShowsEachDialogTypeButtonSetHelpButtonAndTexts()
        {
            foreach (KZDialogType type in new[] { KZDialogType.Information, KZDialogType.InformationAlert, KZDialogType.CriticalWarning })
            {
                KZMessageForm form = new KZMessageForm(type);
                form.HeaderSummaryText = "Summary";
                form.HeaderText = "Body text";
                form.ShowHelpButton = true;
                int help = 0;
                form.HelpRequested += (s, e) => help++;
                form.Show();
                Control header = Find<Control>(form, "kryptonHeader1");
                Assert.Equal("Summary", header.Text);
                // The header holds a single PictureBox, and each dialog type gives it an image.
                Assert.NotNull(header.Controls.OfType<PictureBox>().Single().Image);
                Assert.Equal("Body text", Find<Control>(form, "kzLabelText").Text);
                // The help button raises HelpRequested once per click.
                Find<Button>(form, "kryptonButtonHelp").PerformClick();
                Assert.Equal(1, help);

                Button ok = Find<Button>(form, "buttonOk"), cancel = Find<Button>(form, "buttonCancel");
                // ResultType sets both the text and the DialogResult of both buttons.
                form.ResultType = KZDialogResultType.YesNo;
                Assert.Equal(new object[] { "Yes", DialogResult.Yes, "No", DialogResult.No }, new object[] { ok.Text, ok.DialogResult, cancel.Text, cancel.DialogResult });
                form.ResultType = KZDialogResultType.OkCancel;
                Assert.Equal(new object[] { "Ok", DialogResult.OK, "Cancel", DialogResult.Cancel }, new object[] { ok.Text, ok.DialogResult, cancel.Text, cancel.DialogResult });
                // OkOnly hides Cancel and moves OK to Cancel's former location.
                Point cancelAt = cancel.Location;
                form.ResultType = KZDialogResultType.OkOnly;
                Assert.False(cancel.Visible);
                Assert.Equal(cancelAt, ok.Location);
                form.Close();
            }
        }

        [Fact]
        public void NonGenuineLicenceFormsShowTheKeyAndOpenTheLicencePage()
        {
            NewLicenseFile("BAD-KEY-9");
            string urls = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", urls);
            Environment.SetEnvironmentVariable("PATH", TestDatabase.RepoRoot + "/stubs:" + Environment.GetEnvironmentVariable("PATH"));
            // The license page URL is this value plus ?License= and the key.
            Utilities.DefaultFormExtraInfo = "https://licence.example/check";

            NGLForm form = new NGLForm();
            form.Show();
            Assert.Equal("Non Genuine License Key Detected: BAD-KEY-9", form.Caption);
            // WindowText keeps the default form text while GetWindowText returns the caption.
            Assert.Equal(Utilities.DefaultFormText, form.WindowText);
            Assert.Equal("Non Genuine License Key Detected: BAD-KEY-9", form.GetWindowText());
            // Polls up to 50 × 100 ms = 5 s for the stub to log the opened URL.
            for (int i = 0; i < 50 && File.ReadAllText(urls).Length == 0; i++) System.Threading.Thread.Sleep(100);
            Assert.Equal("https://licence.example/check?License=BAD-KEY-9", File.ReadAllText(urls).Trim());

            RecordLockConflict conflict = new RecordLockConflict();
            conflict.HeaderText = "The record is being edited by another user.";
            conflict.Show();
            Assert.Equal("The record is being edited by another user.", Find<Control>(conflict, "kzLabelText").Text);
            // The lock-conflict form's caption also reports the non-genuine key.
            Assert.Equal("Non Genuine License Key Detected: BAD-KEY-9", conflict.Text);
            // Hidden and disposed, not closed: closing one of these quits the application one time in four.
            form.Hide(); form.Dispose();
            conflict.Hide(); conflict.Dispose();
        }

        /// <summary>
        /// Exposes the protected key and drop handlers so the test can raise them without real
        /// input.
        /// </summary>
        class TreeView : KZTreeView
        {
            public void Key(Keys key) { OnKeyDown(new KeyEventArgs(key)); }
            /// <summary>
            /// The data is wrapped in a DataObject at the given screen point, with Move both
            /// allowed and chosen.
            /// </summary>
            public void Drop(object data, Point at) { OnDragDrop(new DragEventArgs(new DataObject(data), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move)); }
        }

        [Fact]
        public void TreeViewFillsFromATableRaisesItsMenuAndKeyEventsAndMovesDroppedNodes()
        {
            Form form = new Form();
            TreeView tree = new TreeView();
            tree.Dock = DockStyle.Fill;
            form.Controls.Add(tree);
            // The root's key "0" matches the parent value 0 passed to the fill.
            tree.Nodes.Add("0", "All categories");
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("CATEGORYID", typeof(int));
            table.Columns.Add("PARENT_ID", typeof(int));
            table.Columns.Add("NAME");
            // Two top-level rows, Fire under Safety, Extinguishers under Fire, and Orphan, whose
            // parent 99 matches no row.
            foreach (object[] row in new[] { new object[] { 1, 0, "Safety" }, new object[] { 2, 0, " Quality " }, new object[] { 3, 1, "Fire" },
                new object[] { 4, 3, "Extinguishers" }, new object[] { 5, 99, "Orphan" } })
                table.Rows.Add(row);
            tree.FillRecursiveTreeView(table, null, 0, "PARENT_ID", "CATEGORYID", "NAME");
            // Filling twice does not duplicate nodes: 5 = root + Safety, Quality, Fire and
            // Extinguishers, with Orphan left out.
            tree.FillRecursiveTreeView(table, null, 0, "PARENT_ID", "CATEGORYID", "NAME");
            TreeNode root = tree.Nodes[0], quality = root.Nodes["2"], fire = root.Nodes["1"].Nodes["3"];
            // Node text is trimmed and sorted, so " Quality " becomes Quality and comes before
            // Safety.
            Assert.Equal(new[] { "Quality", "Safety" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Extinguishers", fire.Nodes["4"].Text);
            Assert.Equal(5, tree.GetNodeCount(true));

            int added = 0, edited = 0, deleted = 0, rowsDropped = 0;
            TreeNodeDroppedEventArgs dropped = null;
            tree.NewItemClicked += (s, e) => added++;
            tree.EditItemClicked += (s, e) => edited++;
            tree.DeleteItemClicked += (s, e) => deleted++;
            tree.TreeViewNodeDropped += (s, e) => dropped = e;
            tree.DataGridViewRowDropped += (s, e) => rowsDropped++;
            // Delete pressed before the form is shown raises no event.
            tree.Key(Keys.Delete);
            Assert.Equal(0, deleted);

            form.Show();
            tree.ExpandAll();
            tree.SelectedNode = fire;
            ToolStripItemCollection menu = tree.ContextMenuStrip.Items;
            Assert.Equal(new[] { "New item", "Edit item", "Rename", "Delete" }, menu.Cast<ToolStripItem>().Select(i => i.Text));
            menu[0].PerformClick();
            menu[1].PerformClick();
            menu[3].PerformClick();
            tree.Key(Keys.Delete);
            // Delete from the menu plus the Delete key give two deletes.
            Assert.Equal(new[] { 1, 1, 2 }, new[] { added, edited, deleted });
            menu[2].PerformClick();
            Assert.True(fire.IsEditing); // Rename from the menu
            fire.EndEdit(true);
            tree.Key(Keys.F2);
            Assert.True(fire.IsEditing);
            fire.EndEdit(true);

            // FindTreeNode takes screen coordinates, so a point inside Quality's bounds is
            // converted; a point far off-screen finds nothing.
            Point onQuality = tree.PointToScreen(new Point(quality.Bounds.X + 4, quality.Bounds.Y + quality.Bounds.Height / 2));
            Assert.Same(quality, tree.FindTreeNode(tree, onQuality.X, onQuality.Y));
            Assert.Null(tree.FindTreeNode(tree, -500, -500));
            tree.DraggingNode = fire;
            // Dropping Fire onto Quality reports both nodes, moves Fire under Quality and selects
            // it.
            tree.Drop(fire, onQuality);
            Assert.Equal(new[] { fire, quality, quality, fire }, new[] { dropped.SourceNode, dropped.DestinationNode, fire.Parent, tree.SelectedNode });
            // A dropped grid row raises the row event instead of moving a node.
            tree.Drop(new DataGridViewRow(), onQuality);
            Assert.Equal(1, rowsDropped);

            // A node dropped onto its own descendant stays where it is.
            tree.ExpandAll();
            Point onFire = tree.PointToScreen(new Point(fire.Bounds.X + 4, fire.Bounds.Y + fire.Bounds.Height / 2));
            dropped = null;
            tree.DraggingNode = quality;
            tree.Drop(quality, onFire);
            Assert.Null(dropped);
            Assert.Same(root, quality.Parent);
            form.Close();
        }
    }
}
