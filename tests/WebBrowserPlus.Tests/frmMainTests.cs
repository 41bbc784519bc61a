namespace WebBrowserPlus.Tests
{
    using System;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Drives frmMain through its controls against a fresh database. Tests run one at a time
    /// because DataDirectory is set for the whole process.
    /// </summary>
    public class frmMainTests : DataDirectory
    {
        private static frmMain OpenMain()
        {
            frmMain form = new frmMain();
            // Show raises Load, which reads settings and fills the folders and bookmarks.
            form.Show();
            return form;
        }

        [Fact]
        public void BookmarksAreAddedListedOpenedAndDeleted()
        {
            // Folders are created before the form opens so Load lists them. The last check assumes
            // News gets ID 1.
            new DBConn().AddNewFolder("News");
            new DBConn().AddNewFolder("Sport");
            using (frmMain form = OpenMain())
            {
                ComboBox cmbFolders = Find<ComboBox>(form, "cmbFolders");
                ListView lstBookmarks = Find<ListView>(form, "lstBookmarks");
                TextBox txtAddress = Find<TextBox>(form, "txtAddress");
                Button btnAddBookmark = Find<Button>(form, "btnAddBookmark");
                Assert.Equal(2, cmbFolders.Items.Count);
                txtAddress.Text = "http://paper.example/";
                // Add stays disabled until a bookmark name is typed.
                Assert.False(btnAddBookmark.Enabled);
                Find<TextBox>(form, "txtBookmarkName").Text = "Paper";
                btnAddBookmark.PerformClick();
                Assert.Equal("Paper", lstBookmarks.Items[0].SubItems[1].Text);
                // Clearing the name after adding disables Add again.
                Assert.False(btnAddBookmark.Enabled);
                cmbFolders.SelectedIndex = 1;
                Assert.Empty(lstBookmarks.Items);
                cmbFolders.SelectedIndex = 0;
                // Emptied so the next check proves the double-click opened the bookmark's address.
                txtAddress.Text = "";
                lstBookmarks.Items[0].Selected = true;
                // There is no PerformDoubleClick, so the event is raised through OnDoubleClick.
                Raise(lstBookmarks, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("http://paper.example/", txtAddress.Text);
                Find<Button>(form, "btnDeleteBookmark").PerformClick();
                Assert.Empty(lstBookmarks.Items);
            }
            Assert.Empty(new DBConn().FillBookMarks(1));
        }

        [Fact]
        public void NotesAreSavedAndShownAgain()
        {
            new DBConn().AddNewFolder("News");
            // ID 1 is the folder just created in the fresh database.
            new DBConn().NewBookmark(1, "Paper", "http://paper.example/");
            using (frmMain form = OpenMain())
            {
                Find<ListView>(form, "lstBookmarks").Items[0].Selected = true;
                Assert.Equal("", Find<TextBox>(form, "txtNotes").Text);
                Find<TextBox>(form, "txtNotes").Text = "Read daily";
                Find<Button>(form, "btnSaveNotes").PerformClick();
            }
            // A second form rereads the database, which shows the notes were stored.
            using (frmMain form = OpenMain())
            {
                Find<ListView>(form, "lstBookmarks").Items[0].Selected = true;
                Assert.Equal("Read daily", Find<TextBox>(form, "txtNotes").Text);
            }
        }

        [Fact]
        public void SearchBuildsTheEnginesAddressAndEmptySearchDoesNothing()
        {
            DBConn clsDB = new DBConn();
            clsDB.SEARCH_ENGINE = "Bing";
            // Saved before the form opens so that Load picks Bing.
            clsDB.SaveSettings();
            using (frmMain form = OpenMain())
            {
                TextBox txtAddress = Find<TextBox>(form, "txtAddress");
                txtAddress.Text = "http://start.example/";
                // A whitespace-only search must leave the address untouched.
                Find<TextBox>(form, "txtSearch").Text = "   ";
                Find<Button>(form, "btnSearch").PerformClick();
                Assert.Equal("http://start.example/", txtAddress.Text);
                Find<TextBox>(form, "txtSearch").Text = " red  apple pie ";
                Find<Button>(form, "btnSearch").PerformClick();
                // The words are trimmed and runs of spaces become a single "+".
                Assert.Equal("http://www.bing.com/search?q=red+apple+pie", txtAddress.Text);
            }
            Assert.Null(new ETwork("   ", 0, 0).WebSearchWord);
        }

        /// <summary>
        /// The expected values follow factors of 1.609344, 0.621, 0.4535 and 2.2046, and 212 °F
        /// equals 100 °C. They are compared to 6 decimal places.
        /// </summary>
        [Theory]
        [InlineData(1, 10, 16.09344)]
        [InlineData(2, 10, 6.21)]
        [InlineData(3, 212, 100)]
        [InlineData(4, 100, 212)]
        [InlineData(5, 10, 4.535)]
        [InlineData(6, 10, 22.046)]
        public void ConvertsTheNumberTheCheckedWay(int conversion, double number, double expected)
        {
            using (frmMain form = OpenMain())
            {
                Find<RadioButton>(form, "rdoConvert" + conversion).Checked = true;
                Find<TextBox>(form, "txtConvert").Text = Convert.ToString(number);
                Find<Button>(form, "btnConvert").PerformClick();
                Assert.Equal(expected, Convert.ToDouble(Find<Label>(form, "lblConverted").Text), 6);
            }
        }

        [Fact]
        public void HomePageIsSetAndOpened()
        {
            using (frmMain form = OpenMain())
            {
                TextBox txtAddress = Find<TextBox>(form, "txtAddress");
                txtAddress.Text = "http://home.example/";
                Find<Button>(form, "btnSetHome").PerformClick();
                txtAddress.Text = "http://elsewhere.example/";
                Find<Button>(form, "btnHome").PerformClick();
                Assert.Equal("http://home.example/", txtAddress.Text);
            }
            using (frmMain form = OpenMain())
            {
                // Load opens the saved home page, so the address box shows it.
                Assert.Equal("http://home.example/", Find<TextBox>(form, "txtAddress").Text);
            }
        }

        [Fact]
        public void RefreshRateIsStoredOnlyWhileRememberedAndRestoredAtStart()
        {
            using (frmMain form = OpenMain())
            {
                // REMEMBER_REFRESH is off in a fresh database, so this value must not be stored.
                Find<NumericUpDown>(form, "nudRefresh").Value = 30;
            }
            DBConn clsDB = new DBConn();
            Assert.Equal(0, clsDB.REFRESH_RATE);
            clsDB.REMEMBER_REFRESH = true;
            clsDB.SaveSettings();
            using (frmMain form = OpenMain())
            {
                // Now remembered, so this value is saved and restored by the next Load.
                Find<NumericUpDown>(form, "nudRefresh").Value = 45;
            }
            using (frmMain form = OpenMain())
            {
                Assert.Equal(45, Find<NumericUpDown>(form, "nudRefresh").Value);
            }
        }

        [Fact]
        public void PanelsStateIsStoredAndRestored()
        {
            using (frmMain form = OpenMain())
            {
                // Unchecking hides the panel at once and saves the choice.
                Find<CheckBox>(form, "chkSidePanel").Checked = false;
                Assert.False(Find<Panel>(form, "pnlSide").Visible);
                Assert.True(Find<Panel>(form, "pnlBottom").Visible);
            }
            using (frmMain form = OpenMain())
            {
                Assert.False(Find<CheckBox>(form, "chkSidePanel").Checked);
                Assert.False(Find<Panel>(form, "pnlSide").Visible);
                Assert.True(Find<CheckBox>(form, "chkBottomPanel").Checked);
                // The handler saves before the form is disposed, as the check after the block
                // relies on.
                Find<CheckBox>(form, "chkBottomPanel").Checked = false;
            }
            Assert.False(new DBConn().BOTTOM_PANEL);
        }

        [Fact]
        public void SettingsDialogIsOpenedAndItsChangesApplied()
        {
            using (frmMain form = OpenMain())
            {
                // ShowDialog blocks, but its modal loop raises Application.Idle, where this
                // handler finds the open dialog and drives it.
                EventHandler driveDialog = null;
                driveDialog = (sender, e) =>
                {
                    frmSettings settings = Application.OpenForms["frmSettings"] as frmSettings;
                    if (settings != null)
                    {
                        // Unhooked first so the dialog is driven only once.
                        Application.Idle -= driveDialog;
                        Find<TextBox>(settings, "txtFolderName").Text = "News";
                        Find<Button>(settings, "btnAddFolder").PerformClick();
                        // The test relies on btnSave closing the dialog; otherwise ShowDialog
                        // never returns.
                        Find<Button>(settings, "btnSave").PerformClick();
                    }
                };
                Application.Idle += driveDialog;
                Find<Button>(form, "btnSettings").PerformClick();
                // The new DBConn created after the dialog lists the added folder first.
                Assert.Equal("News", Find<ComboBox>(form, "cmbFolders").Items[0]);
            }
        }
    }
}
