/*
 * Lets the user manage bookmark folders and edit browser options through DBConn. Each action
 * handler creates a fresh DBConn before its call, while LoadListView reads from whatever instance
 * clsDB holds, so clsDB must be assigned before any reload; the Load handler does this. Options
 * flow from DBConn into the controls on the first load and back through the DBConn properties when
 * Save is pressed. The Cancel button has no handler and only carries DialogResult.Cancel.
 */
namespace WebBrowserPlus
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmSettings : Form
    {
        /// <summary>
        /// Replaced by each handler; LoadListView uses whichever instance was assigned last.
        /// </summary>
        private DBConn clsDB;
        public frmSettings()
        {
            this.InitializeComponent();
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            this.AddNewFolder(this.txtFolderName.Text.Trim());
        }

        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            this.clsDB = new DBConn();
            // The folder list is not reloaded afterwards.
            this.clsDB.DeleteIEHistory();
        }

        private void btnDeleteFolder_Click(object sender, EventArgs e)
        {
            this.clsDB = new DBConn();
            try
            {
                // With nothing selected, SelectedIndices[0] throws; the message is shown and the
                // list is left as it was. Sub-item 0 is the hidden first field, not the visible
                // name.
                this.clsDB.DeleteFolder(this.lstFolders.Items[this.lstFolders.SelectedIndices[0]].SubItems[0].Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            this.LoadListView();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.clsDB = new DBConn();
            this.clsDB.SEARCH_ENGINE = this.cmbEngines.Text.Trim();
            this.clsDB.START_MAX = this.chkMax.Checked;
            this.clsDB.SHOW_TOOL_TIPS = this.chkToolTips.Checked;
            this.clsDB.REMEMBER_REFRESH = this.chkRefreshRate.Checked;
            this.clsDB.SAVE_HISTORY = this.chkSaveHistory.Checked;
            this.clsDB.POPUP_BLOCKER = this.chkPopUp.Checked;
            // The form closes only after SaveSettings returns; if it throws, the exception leaves
            // this handler and the form stays open.
            this.clsDB.SaveSettings();
            base.Close();
        }

        /// <summary>
        /// On failure the typed name is kept so the user can correct it; on success the list
        /// reloads and the box is cleared and refocused for the next entry.
        /// </summary>
        private void AddNewFolder(string NewFolderName)
        {
            this.clsDB = new DBConn();
            try
            {
                this.clsDB.AddNewFolder(NewFolderName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            this.LoadListView();
            this.txtFolderName.Text = "";
            this.txtFolderName.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            // Col1 has zero width, so Col2 is widened to nearly the whole list to show the second
            // field.
            this.Col2.Width = this.lstFolders.Width - 5;
            this.clsDB = new DBConn();
            this.LoadListView();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSettings));
            this.groupBox1 = new GroupBox();
            this.lstFolders = new ListView();
            this.Col1 = new ColumnHeader();
            this.Col2 = new ColumnHeader();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.btnDeleteFolder = new Button();
            this.btnAddFolder = new Button();
            this.txtFolderName = new TextBox();
            this.groupBox2 = new GroupBox();
            this.chkSaveHistory = new CheckBox();
            this.btnClearHistory = new Button();
            this.groupBox3 = new GroupBox();
            this.chkRefreshRate = new CheckBox();
            this.chkToolTips = new CheckBox();
            this.chkMax = new CheckBox();
            this.groupBox4 = new GroupBox();
            this.cmbEngines = new ComboBox();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.chkPopUp = new CheckBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            base.SuspendLayout();
            this.groupBox1.Controls.Add(this.lstFolders);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.btnDeleteFolder);
            this.groupBox1.Controls.Add(this.btnAddFolder);
            this.groupBox1.Controls.Add(this.txtFolderName);
            this.groupBox1.Location = new Point(11, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(257, 255);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Bookmark Folders";
            this.lstFolders.Columns.AddRange(new ColumnHeader[] { this.Col1, this.Col2 });
            this.lstFolders.FullRowSelect = true;
            this.lstFolders.GridLines = true;
            this.lstFolders.HeaderStyle = ColumnHeaderStyle.None;
            this.lstFolders.Location = new Point(8, 29);
            this.lstFolders.MultiSelect = false;
            this.lstFolders.Name = "lstFolders";
            this.lstFolders.Size = new Size(127, 220);
            this.lstFolders.TabIndex = 8;
            this.lstFolders.UseCompatibleStateImageBehavior = false;
            this.lstFolders.View = View.Details;
            this.Col1.Text = "";
            this.Col1.Width = 0;
            this.Col2.Text = "";
            this.Col2.Width = 100;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(141, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Folder Name";
            this.pictureBox1.BackgroundImageLayout = ImageLayout.None;
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new Point(146, 102);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(99, 97);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.btnDeleteFolder.Enabled = false;
            this.btnDeleteFolder.Location = new Point(146, 222);
            this.btnDeleteFolder.Name = "btnDeleteFolder";
            this.btnDeleteFolder.Size = new Size(66, 27);
            this.btnDeleteFolder.TabIndex = 3;
            this.btnDeleteFolder.Text = "Delete >";
            this.btnDeleteFolder.UseVisualStyleBackColor = true;
            this.btnDeleteFolder.Click += new EventHandler(this.btnDeleteFolder_Click);
            this.btnAddFolder.Enabled = false;
            this.btnAddFolder.Location = new Point(143, 60);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new Size(69, 27);
            this.btnAddFolder.TabIndex = 2;
            this.btnAddFolder.Text = "< Add new";
            this.btnAddFolder.UseVisualStyleBackColor = true;
            this.btnAddFolder.Click += new EventHandler(this.btnAddFolder_Click);
            this.txtFolderName.Location = new Point(142, 29);
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.Size = new Size(109, 20);
            this.txtFolderName.TabIndex = 1;
            this.txtFolderName.TextChanged += new EventHandler(this.txtFolderName_TextChanged);
            this.txtFolderName.KeyPress += new KeyPressEventHandler(this.txtFolderName_KeyPress);
            this.groupBox2.Controls.Add(this.chkSaveHistory);
            this.groupBox2.Controls.Add(this.btnClearHistory);
            this.groupBox2.Location = new Point(274, 177);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(163, 92);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "History Options";
            this.chkSaveHistory.AutoSize = true;
            this.chkSaveHistory.Location = new Point(18, 59);
            this.chkSaveHistory.Name = "chkSaveHistory";
            this.chkSaveHistory.Size = new Size(86, 17);
            this.chkSaveHistory.TabIndex = 1;
            this.chkSaveHistory.Text = "Save History";
            this.chkSaveHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Location = new Point(17, 25);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new Size(106, 24);
            this.btnClearHistory.TabIndex = 0;
            this.btnClearHistory.Text = "Clear History";
            this.btnClearHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Click += new EventHandler(this.btnClearHistory_Click);
            this.groupBox3.Controls.Add(this.chkPopUp);
            this.groupBox3.Controls.Add(this.chkRefreshRate);
            this.groupBox3.Controls.Add(this.chkToolTips);
            this.groupBox3.Controls.Add(this.chkMax);
            this.groupBox3.Location = new Point(274, 68);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(163, 103);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Form options";
            this.chkRefreshRate.AutoSize = true;
            this.chkRefreshRate.Location = new Point(18, 59);
            this.chkRefreshRate.Name = "chkRefreshRate";
            this.chkRefreshRate.Size = new Size(143, 17);
            this.chkRefreshRate.TabIndex = 2;
            this.chkRefreshRate.Text = "Remember Refresh Rate";
            this.chkRefreshRate.UseVisualStyleBackColor = true;
            this.chkToolTips.AutoSize = true;
            this.chkToolTips.Location = new Point(18, 39);
            this.chkToolTips.Name = "chkToolTips";
            this.chkToolTips.Size = new Size(93, 17);
            this.chkToolTips.TabIndex = 1;
            this.chkToolTips.Text = "Show Tooltips";
            this.chkToolTips.UseVisualStyleBackColor = true;
            this.chkMax.AutoSize = true;
            this.chkMax.Location = new Point(18, 20);
            this.chkMax.Name = "chkMax";
            this.chkMax.Size = new Size(94, 17);
            this.chkMax.TabIndex = 0;
            this.chkMax.Text = "Start Maximize";
            this.chkMax.UseVisualStyleBackColor = true;
            this.groupBox4.Controls.Add(this.cmbEngines);
            this.groupBox4.Location = new Point(274, 14);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(163, 49);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Search Engine";
            this.cmbEngines.FormattingEnabled = true;
            this.cmbEngines.Items.AddRange(new object[] { "Google", "Yahoo", "Bing", "Search", "Lycos" });
            this.cmbEngines.Location = new Point(12, 20);
            this.cmbEngines.Name = "cmbEngines";
            this.cmbEngines.Size = new Size(145, 21);
            this.cmbEngines.TabIndex = 0;
            this.btnSave.Location = new Point(348, 275);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(89, 24);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save/Exit";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(253, 275);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(89, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.chkPopUp.AutoSize = true;
            this.chkPopUp.Location = new Point(18, 79);
            this.chkPopUp.Name = "chkPopUp";
            this.chkPopUp.Size = new Size(94, 17);
            this.chkPopUp.TabIndex = 3;
            this.chkPopUp.Text = "Block PopUps";
            this.chkPopUp.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(453, 308);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Name = "frmSettings";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Settings";
            base.Load += new EventHandler(this.frmSettings_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void LoadListView()
        {
            this.btnDeleteFolder.Enabled = false;
            // Each entry holds two fields separated by a backspace character; an entry without one
            // makes folderFields[1] throw.
            List<string> folders = this.clsDB.FillListView();
            this.lstFolders.Items.Clear();
            if (folders.Count != 0)
            {
                foreach (string folder in folders)
                {
                    string[] folderFields = folder.Split(new char[] { '\b' });
                    // For "a\bNews" the item text is "a" in hidden Col1 and "News" appears in
                    // Col2.
                    ListViewItem item = this.lstFolders.Items.Add(folderFields[0]);
                    item.SubItems.Add(folderFields[1]);
                }
                if (this.lstFolders.Items.Count > 0)
                {
                    this.btnDeleteFolder.Enabled = true;
                }
            }
            // Options are copied into the controls only while the engine box is empty, so reloads
            // after add or delete keep unsaved edits; if the stored engine is empty, this runs
            // again on every reload.
            if (this.cmbEngines.Text == "")
            {
                this.cmbEngines.Text = this.clsDB.SEARCH_ENGINE;
                this.chkMax.Checked = this.clsDB.START_MAX;
                this.chkToolTips.Checked = this.clsDB.SHOW_TOOL_TIPS;
                this.chkRefreshRate.Checked = this.clsDB.REMEMBER_REFRESH;
                this.chkSaveHistory.Checked = this.clsDB.SAVE_HISTORY;
                this.chkPopUp.Checked = this.clsDB.POPUP_BLOCKER;
            }
        }

        private void txtFolderName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter with non-blank text adds the folder, matching the Add button.
            if ((e.KeyChar == '\r') && (this.txtFolderName.Text.Trim() != ""))
            {
                this.AddNewFolder(this.txtFolderName.Text.Trim());
            }
        }

        private void txtFolderName_TextChanged(object sender, EventArgs e)
        {
            // Keeps Add disabled for empty or whitespace-only names.
            if (this.txtFolderName.Text.Trim() == "")
            {
                this.btnAddFolder.Enabled = false;
            }
            else
            {
                this.btnAddFolder.Enabled = true;
            }
        }

        private GroupBox groupBox1;
        private Button btnDeleteFolder;
        private Button btnAddFolder;
        private TextBox txtFolderName;
        private GroupBox groupBox2;
        private Button btnClearHistory;
        private CheckBox chkSaveHistory;
        private GroupBox groupBox3;
        private CheckBox chkMax;
        private CheckBox chkToolTips;
        private GroupBox groupBox4;
        private ComboBox cmbEngines;
        private Button btnSave;
        private Button btnCancel;
        private PictureBox pictureBox1;
        private Label label1;
        private ListView lstFolders;
        private ColumnHeader Col1;
        private ColumnHeader Col2;
        private CheckBox chkRefreshRate;
        private CheckBox chkPopUp;
        private IContainer components = null;
    }
}
