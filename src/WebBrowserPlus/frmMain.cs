namespace WebBrowserPlus
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Browser window with a bookmark side panel, a unit converter in the bottom panel and a timed
    /// page refresh. Settings and bookmarks are read and written through clsDB.
    /// </summary>
    public class frmMain : Form
    {
        /// <summary>
        /// Created in Load and created again after the settings dialog closes. Every handler that
        /// uses it assumes Load has already run.
        /// </summary>
        private DBConn clsDB;
        /// <summary>
        /// Database IDs of the folders, kept parallel to cmbFolders.Items, so combo index i maps to
        /// folderIDs[i]. Both lists are cleared and refilled together in ApplySettings.
        /// </summary>
        private List<string> folderIDs = new List<string>();
        public frmMain()
        {
            this.InitializeComponent();
        }

        private void btnAddBookmark_Click(object sender, EventArgs e)
        {
            try
            {
                // Add is only enabled while a folder is selected. A SelectedIndex of -1 would
                // throw here and be shown by the catch.
                this.clsDB.NewBookmark(Convert.ToInt32(this.folderIDs[this.cmbFolders.SelectedIndex]), this.txtBookmarkName.Text.Trim(), this.txtAddress.Text.Trim());
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            // The list is reloaded only after a successful insert. Clearing the name raises
            // TextChanged, which disables Add again.
            this.LoadBookmarks();
            this.txtBookmarkName.Text = "";
        }

        private void btnConvert_Click(object sender, EventArgs e)
        {
            // Array order gives the conversion numbers 1 to 6, so it must stay in step with the
            // radio labels. If none is checked, 0 is passed.
            RadioButton[] conversions = new RadioButton[] { this.rdoConvert1, this.rdoConvert2, this.rdoConvert3, this.rdoConvert4, this.rdoConvert5, this.rdoConvert6 };
            int selectedConversion = 0;
            for (int i = 0; i < conversions.Length; i++)
            {
                if (conversions[i].Checked)
                {
                    selectedConversion = i + 1;
                }
            }
            try
            {
                this.lblConverted.Text = Convert.ToString(new ETwork("", selectedConversion, Convert.ToDouble(this.txtConvert.Text)).ConvertedNumber);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btnDeleteBookmark_Click(object sender, EventArgs e)
        {
            try
            {
                // SubItems[0] is the first field from FillBookMarks, kept in the zero-width Col1.
                // It identifies the bookmark to the database.
                this.clsDB.DeleteSelectedBookmark(this.lstBookmarks.Items[this.lstBookmarks.SelectedIndices[0]].SubItems[0].Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }
            this.LoadBookmarks();
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            this.OpenAddress(this.txtAddress.Text.Trim());
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            this.OpenAddress(this.clsDB.HOME_PAGE_URL);
        }

        private void btnSaveNotes_Click(object sender, EventArgs e)
        {
            try
            {
                this.clsDB.SaveNotesForListItem(this.lstBookmarks.Items[this.lstBookmarks.SelectedIndices[0]].SubItems[0].Text, this.txtNotes.Text);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only search does nothing, and the address is left as it was.
            if (this.txtSearch.Text.Trim() == "")
            {
                return;
            }
            string searchAddress;
            // Any engine name not listed here falls back to Google.
            switch (this.clsDB.SEARCH_ENGINE)
            {
                case "Yahoo":
                    searchAddress = "http://search.yahoo.com/search?p=";
                    break;
                case "Bing":
                    searchAddress = "http://www.bing.com/search?q=";
                    break;
                case "Search":
                    searchAddress = "http://www.search.com/search?q=";
                    break;
                case "Lycos":
                    searchAddress = "http://search.lycos.com/web?q=";
                    break;
                default:
                    searchAddress = "http://www.google.com/search?q=";
                    break;
            }
            this.OpenAddress(searchAddress + new ETwork(this.txtSearch.Text, 0, 0).WebSearchWord);
        }

        private void btnSetHome_Click(object sender, EventArgs e)
        {
            // The value is set in memory first, then written out through SaveSelected under the
            // key "homepage".
            this.clsDB.HOME_PAGE_URL = this.txtAddress.Text.Trim();
            this.clsDB.SaveSelected("homepage");
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            using (frmSettings settings = new frmSettings())
            {
                settings.ShowDialog();
            }
            // The dialog can change settings and folders, so a new DBConn rereads them before they
            // are applied.
            this.clsDB = new DBConn();
            this.ApplySettings();
        }

        /// <summary>
        /// Selecting index 0 after the combo is cleared raises SelectedIndexChanged, which loads
        /// bookmarks. LoadBookmarks is called directly only when there are no folders, so the list
        /// still gets cleared.
        /// </summary>
        private void ApplySettings()
        {
            // This only ever maximizes; a false setting never restores an already maximized
            // window.
            if (this.clsDB.START_MAX)
            {
                base.WindowState = FormWindowState.Maximized;
            }
            this.toolTip1.Active = this.clsDB.SHOW_TOOL_TIPS;
            this.folderIDs.Clear();
            this.cmbFolders.Items.Clear();
            foreach (string folder in this.clsDB.FillListView())
            {
                // Each row is "id\bname", split on the backspace character.
                string[] folderFields = folder.Split(new char[] { '\b' });
                this.folderIDs.Add(folderFields[0]);
                this.cmbFolders.Items.Add(folderFields[1]);
            }
            if (this.cmbFolders.Items.Count > 0)
            {
                this.cmbFolders.SelectedIndex = 0;
            }
            else
            {
                this.LoadBookmarks();
            }
        }

        private void chkBottomPanel_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlBottom.Visible = this.chkBottomPanel.Checked;
            this.clsDB.BOTTOM_PANEL = this.chkBottomPanel.Checked;
            this.clsDB.SaveSelected("bottom");
        }

        private void chkSidePanel_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlSide.Visible = this.chkSidePanel.Checked;
            this.clsDB.SIDE_PANEL = this.chkSidePanel.Checked;
            this.clsDB.SaveSelected("side");
        }

        private void cmbFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.LoadBookmarks();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // History is deleted on close only when saving history is off. A failure is shown but
            // never stops the close.
            if (!this.clsDB.SAVE_HISTORY)
            {
                try
                {
                    this.clsDB.DeleteIEHistory();
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
            }
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // clsDB must exist before the checkboxes are set. Their CheckedChanged handlers use it
            // whenever the stored value differs from the designer default of true.
            this.clsDB = new DBConn();
            this.chkSidePanel.Checked = this.clsDB.SIDE_PANEL;
            this.chkBottomPanel.Checked = this.clsDB.BOTTOM_PANEL;
            // Setting the value raises ValueChanged, which starts the timer. Otherwise the spinner
            // stays at 0 and the timer stays off.
            if (this.clsDB.REMEMBER_REFRESH)
            {
                this.nudRefresh.Value = this.clsDB.REFRESH_RATE;
            }
            this.ApplySettings();
            this.OpenAddress(this.clsDB.HOME_PAGE_URL);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlTop = new Panel();
            this.txtAddress = new TextBox();
            this.btnGo = new Button();
            this.btnHome = new Button();
            this.btnSetHome = new Button();
            this.txtSearch = new TextBox();
            this.btnSearch = new Button();
            this.lblRefresh = new Label();
            this.nudRefresh = new NumericUpDown();
            this.chkSidePanel = new CheckBox();
            this.chkBottomPanel = new CheckBox();
            this.btnSettings = new Button();
            this.pnlSide = new Panel();
            this.cmbFolders = new ComboBox();
            this.lstBookmarks = new ListView();
            this.Col1 = new ColumnHeader();
            this.Col2 = new ColumnHeader();
            this.Col3 = new ColumnHeader();
            this.txtBookmarkName = new TextBox();
            this.btnAddBookmark = new Button();
            this.btnDeleteBookmark = new Button();
            this.txtNotes = new TextBox();
            this.btnSaveNotes = new Button();
            this.pnlBottom = new Panel();
            this.txtConvert = new TextBox();
            this.rdoConvert1 = new RadioButton();
            this.rdoConvert2 = new RadioButton();
            this.rdoConvert3 = new RadioButton();
            this.rdoConvert4 = new RadioButton();
            this.rdoConvert5 = new RadioButton();
            this.rdoConvert6 = new RadioButton();
            this.btnConvert = new Button();
            this.lblConverted = new Label();
            this.webBrowser1 = new WebBrowser();
            this.tmrRefresh = new Timer(this.components);
            this.toolTip1 = new ToolTip(this.components);
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize) this.nudRefresh).BeginInit();
            this.pnlSide.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            base.SuspendLayout();
            this.pnlTop.Controls.Add(this.txtAddress);
            this.pnlTop.Controls.Add(this.btnGo);
            this.pnlTop.Controls.Add(this.btnHome);
            this.pnlTop.Controls.Add(this.btnSetHome);
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Controls.Add(this.btnSearch);
            this.pnlTop.Controls.Add(this.lblRefresh);
            this.pnlTop.Controls.Add(this.nudRefresh);
            this.pnlTop.Controls.Add(this.chkSidePanel);
            this.pnlTop.Controls.Add(this.chkBottomPanel);
            this.pnlTop.Controls.Add(this.btnSettings);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(984, 32);
            this.pnlTop.TabIndex = 0;
            this.txtAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtAddress.Location = new Point(6, 6);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(310, 20);
            this.txtAddress.TabIndex = 0;
            this.btnGo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnGo.Location = new Point(320, 4);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(40, 24);
            this.btnGo.TabIndex = 1;
            this.btnGo.Text = "Go";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new EventHandler(this.btnGo_Click);
            this.btnHome.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnHome.Location = new Point(364, 4);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new Size(50, 24);
            this.btnHome.TabIndex = 2;
            this.btnHome.Text = "Home";
            this.btnHome.UseVisualStyleBackColor = true;
            this.btnHome.Click += new EventHandler(this.btnHome_Click);
            this.btnSetHome.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSetHome.Location = new Point(418, 4);
            this.btnSetHome.Name = "btnSetHome";
            this.btnSetHome.Size = new Size(70, 24);
            this.btnSetHome.TabIndex = 3;
            this.btnSetHome.Text = "Set Home";
            this.btnSetHome.UseVisualStyleBackColor = true;
            this.btnSetHome.Click += new EventHandler(this.btnSetHome_Click);
            this.txtSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtSearch.Location = new Point(496, 6);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(130, 20);
            this.txtSearch.TabIndex = 4;
            this.btnSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSearch.Location = new Point(630, 4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(56, 24);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lblRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblRefresh.AutoSize = true;
            this.lblRefresh.Location = new Point(692, 9);
            this.lblRefresh.Name = "lblRefresh";
            this.lblRefresh.Size = new Size(44, 13);
            this.lblRefresh.TabIndex = 6;
            this.lblRefresh.Text = "Refresh";
            this.nudRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.nudRefresh.Location = new Point(740, 6);
            this.nudRefresh.Maximum = new decimal(3600);
            this.nudRefresh.Name = "nudRefresh";
            this.nudRefresh.Size = new Size(50, 20);
            this.nudRefresh.TabIndex = 7;
            this.nudRefresh.ValueChanged += new EventHandler(this.nudRefresh_ValueChanged);
            this.chkSidePanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkSidePanel.AutoSize = true;
            this.chkSidePanel.Checked = true;
            this.chkSidePanel.Location = new Point(796, 8);
            this.chkSidePanel.Name = "chkSidePanel";
            this.chkSidePanel.Size = new Size(47, 17);
            this.chkSidePanel.TabIndex = 8;
            this.chkSidePanel.Text = "Side";
            this.chkSidePanel.UseVisualStyleBackColor = true;
            this.chkSidePanel.CheckedChanged += new EventHandler(this.chkSidePanel_CheckedChanged);
            this.chkBottomPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chkBottomPanel.AutoSize = true;
            this.chkBottomPanel.Checked = true;
            this.chkBottomPanel.Location = new Point(846, 8);
            this.chkBottomPanel.Name = "chkBottomPanel";
            this.chkBottomPanel.Size = new Size(59, 17);
            this.chkBottomPanel.TabIndex = 9;
            this.chkBottomPanel.Text = "Bottom";
            this.chkBottomPanel.UseVisualStyleBackColor = true;
            this.chkBottomPanel.CheckedChanged += new EventHandler(this.chkBottomPanel_CheckedChanged);
            this.btnSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnSettings.Location = new Point(910, 4);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new Size(68, 24);
            this.btnSettings.TabIndex = 10;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new EventHandler(this.btnSettings_Click);
            this.toolTip1.SetToolTip(this.btnGo, "Open the address");
            this.toolTip1.SetToolTip(this.btnHome, "Open the home page");
            this.toolTip1.SetToolTip(this.btnSetHome, "Make the address the home page");
            this.toolTip1.SetToolTip(this.btnSearch, "Search the web for the words");
            this.toolTip1.SetToolTip(this.btnSettings, "Settings and bookmark folders");
            this.pnlSide.Controls.Add(this.cmbFolders);
            this.pnlSide.Controls.Add(this.lstBookmarks);
            this.pnlSide.Controls.Add(this.txtBookmarkName);
            this.pnlSide.Controls.Add(this.btnAddBookmark);
            this.pnlSide.Controls.Add(this.btnDeleteBookmark);
            this.pnlSide.Controls.Add(this.txtNotes);
            this.pnlSide.Controls.Add(this.btnSaveNotes);
            this.pnlSide.Dock = DockStyle.Left;
            this.pnlSide.Name = "pnlSide";
            this.pnlSide.Size = new Size(200, 560);
            this.pnlSide.TabIndex = 1;
            this.cmbFolders.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFolders.Location = new Point(6, 6);
            this.cmbFolders.Name = "cmbFolders";
            this.cmbFolders.Size = new Size(188, 21);
            this.cmbFolders.TabIndex = 0;
            this.cmbFolders.SelectedIndexChanged += new EventHandler(this.cmbFolders_SelectedIndexChanged);
            this.lstBookmarks.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lstBookmarks.Columns.AddRange(new ColumnHeader[] { this.Col1, this.Col2, this.Col3 });
            this.lstBookmarks.FullRowSelect = true;
            this.lstBookmarks.GridLines = true;
            this.lstBookmarks.HeaderStyle = ColumnHeaderStyle.None;
            this.lstBookmarks.Location = new Point(6, 32);
            this.lstBookmarks.MultiSelect = false;
            this.lstBookmarks.Name = "lstBookmarks";
            this.lstBookmarks.Size = new Size(188, 300);
            this.lstBookmarks.TabIndex = 1;
            this.lstBookmarks.UseCompatibleStateImageBehavior = false;
            this.lstBookmarks.View = View.Details;
            this.lstBookmarks.DoubleClick += new EventHandler(this.lstBookmarks_DoubleClick);
            this.lstBookmarks.SelectedIndexChanged += new EventHandler(this.lstBookmarks_SelectedIndexChanged);
            this.Col1.Text = "";
            this.Col1.Width = 0;
            this.Col2.Text = "";
            this.Col2.Width = 183;
            this.Col3.Text = "";
            this.Col3.Width = 0;
            this.txtBookmarkName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtBookmarkName.Location = new Point(6, 340);
            this.txtBookmarkName.Name = "txtBookmarkName";
            this.txtBookmarkName.Size = new Size(188, 20);
            this.txtBookmarkName.TabIndex = 2;
            this.txtBookmarkName.TextChanged += new EventHandler(this.txtBookmarkName_TextChanged);
            this.btnAddBookmark.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnAddBookmark.Enabled = false;
            this.btnAddBookmark.Location = new Point(6, 366);
            this.btnAddBookmark.Name = "btnAddBookmark";
            this.btnAddBookmark.Size = new Size(90, 24);
            this.btnAddBookmark.TabIndex = 3;
            this.btnAddBookmark.Text = "Add Bookmark";
            this.btnAddBookmark.UseVisualStyleBackColor = true;
            this.btnAddBookmark.Click += new EventHandler(this.btnAddBookmark_Click);
            this.btnDeleteBookmark.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnDeleteBookmark.Enabled = false;
            this.btnDeleteBookmark.Location = new Point(104, 366);
            this.btnDeleteBookmark.Name = "btnDeleteBookmark";
            this.btnDeleteBookmark.Size = new Size(90, 24);
            this.btnDeleteBookmark.TabIndex = 4;
            this.btnDeleteBookmark.Text = "Delete";
            this.btnDeleteBookmark.UseVisualStyleBackColor = true;
            this.btnDeleteBookmark.Click += new EventHandler(this.btnDeleteBookmark_Click);
            this.txtNotes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.txtNotes.Location = new Point(6, 398);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.ScrollBars = ScrollBars.Vertical;
            this.txtNotes.Size = new Size(188, 120);
            this.txtNotes.TabIndex = 5;
            this.btnSaveNotes.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnSaveNotes.Enabled = false;
            this.btnSaveNotes.Location = new Point(6, 526);
            this.btnSaveNotes.Name = "btnSaveNotes";
            this.btnSaveNotes.Size = new Size(90, 24);
            this.btnSaveNotes.TabIndex = 6;
            this.btnSaveNotes.Text = "Save Notes";
            this.btnSaveNotes.UseVisualStyleBackColor = true;
            this.btnSaveNotes.Click += new EventHandler(this.btnSaveNotes_Click);
            this.pnlBottom.Controls.Add(this.txtConvert);
            this.pnlBottom.Controls.Add(this.rdoConvert1);
            this.pnlBottom.Controls.Add(this.rdoConvert2);
            this.pnlBottom.Controls.Add(this.rdoConvert3);
            this.pnlBottom.Controls.Add(this.rdoConvert4);
            this.pnlBottom.Controls.Add(this.rdoConvert5);
            this.pnlBottom.Controls.Add(this.rdoConvert6);
            this.pnlBottom.Controls.Add(this.btnConvert);
            this.pnlBottom.Controls.Add(this.lblConverted);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(984, 32);
            this.pnlBottom.TabIndex = 2;
            this.txtConvert.Location = new Point(6, 6);
            this.txtConvert.Name = "txtConvert";
            this.txtConvert.Size = new Size(70, 20);
            this.txtConvert.TabIndex = 0;
            this.rdoConvert1.Checked = true;
            this.rdoConvert1.Location = new Point(84, 7);
            this.rdoConvert1.Name = "rdoConvert1";
            this.rdoConvert1.Size = new Size(76, 17);
            this.rdoConvert1.TabIndex = 1;
            this.rdoConvert1.TabStop = true;
            this.rdoConvert1.Text = "mi > km";
            this.rdoConvert1.UseVisualStyleBackColor = true;
            this.rdoConvert2.Location = new Point(164, 7);
            this.rdoConvert2.Name = "rdoConvert2";
            this.rdoConvert2.Size = new Size(76, 17);
            this.rdoConvert2.TabIndex = 2;
            this.rdoConvert2.Text = "km > mi";
            this.rdoConvert2.UseVisualStyleBackColor = true;
            this.rdoConvert3.Location = new Point(244, 7);
            this.rdoConvert3.Name = "rdoConvert3";
            this.rdoConvert3.Size = new Size(76, 17);
            this.rdoConvert3.TabIndex = 3;
            this.rdoConvert3.Text = "°F > °C";
            this.rdoConvert3.UseVisualStyleBackColor = true;
            this.rdoConvert4.Location = new Point(324, 7);
            this.rdoConvert4.Name = "rdoConvert4";
            this.rdoConvert4.Size = new Size(76, 17);
            this.rdoConvert4.TabIndex = 4;
            this.rdoConvert4.Text = "°C > °F";
            this.rdoConvert4.UseVisualStyleBackColor = true;
            this.rdoConvert5.Location = new Point(404, 7);
            this.rdoConvert5.Name = "rdoConvert5";
            this.rdoConvert5.Size = new Size(76, 17);
            this.rdoConvert5.TabIndex = 5;
            this.rdoConvert5.Text = "lb > kg";
            this.rdoConvert5.UseVisualStyleBackColor = true;
            this.rdoConvert6.Location = new Point(484, 7);
            this.rdoConvert6.Name = "rdoConvert6";
            this.rdoConvert6.Size = new Size(76, 17);
            this.rdoConvert6.TabIndex = 6;
            this.rdoConvert6.Text = "kg > lb";
            this.rdoConvert6.UseVisualStyleBackColor = true;
            this.btnConvert.Location = new Point(566, 4);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new Size(64, 24);
            this.btnConvert.TabIndex = 7;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new EventHandler(this.btnConvert_Click);
            this.lblConverted.AutoSize = true;
            this.lblConverted.Location = new Point(638, 9);
            this.lblConverted.Name = "lblConverted";
            this.lblConverted.TabIndex = 8;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.TabIndex = 3;
            this.webBrowser1.Navigated += new WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            this.webBrowser1.NewWindow += new CancelEventHandler(this.webBrowser1_NewWindow);
            this.tmrRefresh.Tick += new EventHandler(this.tmrRefresh_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(984, 624);
            base.Controls.Add(this.webBrowser1);
            base.Controls.Add(this.pnlSide);
            base.Controls.Add(this.pnlBottom);
            base.Controls.Add(this.pnlTop);
            base.Name = "frmMain";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "WebBrowserPlus";
            base.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            base.Load += new EventHandler(this.frmMain_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((ISupportInitialize) this.nudRefresh).EndInit();
            this.pnlSide.ResumeLayout(false);
            this.pnlSide.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Each row is "key\bname\baddress": key in hidden Col1, name in Col2, address in hidden
        /// Col3. The two handlers are called at the end so the Add, Delete and Save Notes buttons
        /// match the new contents.
        /// </summary>
        private void LoadBookmarks()
        {
            this.lstBookmarks.Items.Clear();
            this.txtNotes.Text = "";
            if (this.cmbFolders.SelectedIndex >= 0)
            {
                foreach (string bookmark in this.clsDB.FillBookMarks(Convert.ToInt32(this.folderIDs[this.cmbFolders.SelectedIndex])))
                {
                    string[] bookmarkFields = bookmark.Split(new char[] { '\b' });
                    ListViewItem item = this.lstBookmarks.Items.Add(bookmarkFields[0]);
                    item.SubItems.Add(bookmarkFields[1]);
                    item.SubItems.Add(bookmarkFields[2]);
                }
            }
            this.txtBookmarkName_TextChanged(this, EventArgs.Empty);
            this.lstBookmarks_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void lstBookmarks_DoubleClick(object sender, EventArgs e)
        {
            if (this.lstBookmarks.SelectedIndices.Count > 0)
            {
                // SubItems[2] is the address, kept in the zero-width Col3.
                this.OpenAddress(this.lstBookmarks.Items[this.lstBookmarks.SelectedIndices[0]].SubItems[2].Text);
            }
        }

        private void lstBookmarks_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool selected = this.lstBookmarks.SelectedIndices.Count > 0;
            this.btnDeleteBookmark.Enabled = selected;
            this.btnSaveNotes.Enabled = selected;
            if (selected)
            {
                // Notes are looked up by the key in SubItems[0]. Selecting a row replaces any
                // unsaved text in txtNotes.
                this.txtNotes.Text = this.clsDB.FillNoteBox(this.lstBookmarks.Items[this.lstBookmarks.SelectedIndices[0]].SubItems[0].Text);
            }
        }

        private void nudRefresh_ValueChanged(object sender, EventArgs e)
        {
            // A value of 0 turns refresh off. Interval is set only when the value is positive,
            // because Timer rejects values below 1. For example, 30 gives 30000 ms, and the
            // Maximum of 3600 caps it at 3600000 ms.
            this.tmrRefresh.Enabled = this.nudRefresh.Value > 0;
            if (this.tmrRefresh.Enabled)
            {
                this.tmrRefresh.Interval = (int) this.nudRefresh.Value * 1000;
            }
            // The rate is stored only while REMEMBER_REFRESH is on. Otherwise it lasts only until
            // the form closes.
            if (this.clsDB.REMEMBER_REFRESH)
            {
                this.clsDB.REFRESH_RATE = (int) this.nudRefresh.Value;
                this.clsDB.SaveSelected("refreshtime");
            }
        }

        /// <summary>
        /// The address box is filled before navigating; Navigated later replaces it with the URL
        /// the control reached.
        /// </summary>
        private void OpenAddress(string address)
        {
            this.txtAddress.Text = address;
            this.webBrowser1.Navigate(address);
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            this.webBrowser1.Refresh();
        }

        private void txtBookmarkName_TextChanged(object sender, EventArgs e)
        {
            // Add needs both a non-blank name and a selected folder.
            if ((this.txtBookmarkName.Text.Trim() == "") || (this.cmbFolders.SelectedIndex < 0))
            {
                this.btnAddBookmark.Enabled = false;
            }
            else
            {
                this.btnAddBookmark.Enabled = true;
            }
        }

        private void webBrowser1_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            this.txtAddress.Text = e.Url.ToString();
        }

        private void webBrowser1_NewWindow(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the new window from opening while the popup blocker setting is on.
            e.Cancel = this.clsDB.POPUP_BLOCKER;
        }

        private Panel pnlTop;
        private TextBox txtAddress;
        private Button btnGo;
        private Button btnHome;
        private Button btnSetHome;
        private TextBox txtSearch;
        private Button btnSearch;
        private Label lblRefresh;
        private NumericUpDown nudRefresh;
        private CheckBox chkSidePanel;
        private CheckBox chkBottomPanel;
        private Button btnSettings;
        private Panel pnlSide;
        private ComboBox cmbFolders;
        private ListView lstBookmarks;
        private ColumnHeader Col1;
        private ColumnHeader Col2;
        private ColumnHeader Col3;
        private TextBox txtBookmarkName;
        private Button btnAddBookmark;
        private Button btnDeleteBookmark;
        private TextBox txtNotes;
        private Button btnSaveNotes;
        private Panel pnlBottom;
        private TextBox txtConvert;
        private RadioButton rdoConvert1;
        private RadioButton rdoConvert2;
        private RadioButton rdoConvert3;
        private RadioButton rdoConvert4;
        private RadioButton rdoConvert5;
        private RadioButton rdoConvert6;
        private Button btnConvert;
        private Label lblConverted;
        private WebBrowser webBrowser1;
        private Timer tmrRefresh;
        private ToolTip toolTip1;
        private IContainer components = null;
    }
}
