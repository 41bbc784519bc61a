/*
 * Exercises the settings dialog against its stored data: each test seeds or reads settings and
 * folders through DBConn, opens frmSettings, drives its controls by name with Find, and then
 * checks both the controls and what a fresh DBConn reads back. The tests rely on folder ids
 * following insertion order and on the stored defaults being the Google engine with
 * start-maximized off.
 */
namespace WebBrowserPlus.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class frmSettingsTests : DataDirectory
    {
        /// <summary>
        /// Each FillListView entry is split on the backspace character and its second field is
        /// taken as the folder name, so the result keeps the order FillListView returns.
        /// </summary>
        private static List<string> FolderNames()
        {
            return new DBConn().FillListView().Select(folder => folder.Split('\b')[1]).ToList();
        }

        [Fact]
        public void OpensShowingStoredSettingsAndFolders()
        {
            DBConn clsDB = new DBConn();
            clsDB.SEARCH_ENGINE = "Lycos";
            clsDB.START_MAX = true;
            clsDB.SAVE_HISTORY = false;
            clsDB.SaveSettings();
            clsDB.AddNewFolder("News");
            // The form is opened only after the settings and folder above are saved, so its
            // controls show those stored values.
            using (frmSettings form = new frmSettings())
            {
                form.Show();
                Assert.Equal("Lycos", Find<ComboBox>(form, "cmbEngines").Text);
                Assert.True(Find<CheckBox>(form, "chkMax").Checked);
                Assert.False(Find<CheckBox>(form, "chkSaveHistory").Checked);
                // The folder name sits in the second subitem of the row, matching the second field
                // of a FillListView entry.
                Assert.Equal("News", Find<ListView>(form, "lstFolders").Items[0].SubItems[1].Text);
                Assert.True(Find<Button>(form, "btnDeleteFolder").Enabled);
            }
        }

        [Fact]
        public void AddsFoldersWithButtonAndEnter()
        {
            using (frmSettings form = new frmSettings())
            {
                form.Show();
                TextBox txtFolderName = Find<TextBox>(form, "txtFolderName");
                Button btnAddFolder = Find<Button>(form, "btnAddFolder");
                // A name of only spaces leaves the add button disabled, while " News " enables it
                // and is stored trimmed, as the later check for "News" shows.
                txtFolderName.Text = "   ";
                Assert.False(btnAddFolder.Enabled);
                txtFolderName.Text = " News ";
                Assert.True(btnAddFolder.Enabled);
                btnAddFolder.PerformClick();
                Assert.Equal("", txtFolderName.Text);
                Assert.False(btnAddFolder.Enabled);
                txtFolderName.Text = "Sport";
                // A carriage-return key press adds the folder just as the button does, so both
                // names come back in the order they were added.
                Raise(txtFolderName, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(new[] { "News", "Sport" }, FolderNames());
                Assert.Equal(2, Find<ListView>(form, "lstFolders").Items.Count);
            }
        }

        [Fact]
        public void DeletesSelectedFolderAndItsBookmarks()
        {
            DBConn clsDB = new DBConn();
            clsDB.AddNewFolder("News");
            clsDB.AddNewFolder("Sport");
            // Bookmarks go to folder ids 1 and 2, which assumes News and Sport received those ids
            // in insertion order.
            clsDB.NewBookmark(1, "Paper", "http://paper.example/");
            clsDB.NewBookmark(2, "Club", "http://club.example/");
            using (frmSettings form = new frmSettings())
            {
                form.Show();
                Find<ListView>(form, "lstFolders").Items[0].Selected = true;
                Find<Button>(form, "btnDeleteFolder").PerformClick();
                Assert.Single(Find<ListView>(form, "lstFolders").Items);
            }
            Assert.Equal(new[] { "Sport" }, FolderNames());
            Assert.Empty(new DBConn().FillBookMarks(1));
            Assert.Single(new DBConn().FillBookMarks(2));
        }

        [Fact]
        public void SaveStoresEngineAndCheckBoxesAndCloses()
        {
            // No using block here: saving closes and disposes the form, which the IsDisposed check
            // confirms.
            frmSettings form = new frmSettings();
            form.Show();
            Find<ComboBox>(form, "cmbEngines").Text = "Bing";
            Find<CheckBox>(form, "chkMax").Checked = true;
            Find<CheckBox>(form, "chkToolTips").Checked = true;
            Find<CheckBox>(form, "chkRefreshRate").Checked = true;
            Find<CheckBox>(form, "chkSaveHistory").Checked = false;
            Find<CheckBox>(form, "chkPopUp").Checked = true;
            Find<Button>(form, "btnSave").PerformClick();
            Assert.True(form.IsDisposed);
            DBConn clsDB = new DBConn();
            Assert.Equal("Bing", clsDB.SEARCH_ENGINE);
            Assert.True(clsDB.START_MAX && clsDB.SHOW_TOOL_TIPS && clsDB.REMEMBER_REFRESH && clsDB.POPUP_BLOCKER);
            Assert.False(clsDB.SAVE_HISTORY);
        }

        [Fact]
        public void CancelClosesDialogAndStoresNothing()
        {
            using (frmSettings form = new frmSettings())
            {
                // ShowDialog blocks until the dialog closes, so the edits and the cancel click
                // have to run from the Shown handler.
                form.Shown += (sender, e) =>
                {
                    Find<ComboBox>(form, "cmbEngines").Text = "Yahoo";
                    Find<CheckBox>(form, "chkMax").Checked = true;
                    Find<Button>(form, "btnCancel").PerformClick();
                };
                Assert.Equal(DialogResult.Cancel, form.ShowDialog());
            }
            DBConn clsDB = new DBConn();
            // These are the default values, showing that the edits made before cancelling were not
            // stored.
            Assert.Equal("Google", clsDB.SEARCH_ENGINE);
            Assert.False(clsDB.START_MAX);
        }
    }
}
