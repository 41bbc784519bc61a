/*
 * Loads the browser's saved settings from a local SQL Server database file into private fields
 * when an instance is created, exposes them as read/write properties, and writes them back through
 * SaveSettings or SaveSelected. It also manages bookmark folders in the Folders table and
 * bookmarks with their notes in the UrlPath table. Each database method builds a fresh
 * SqlConnection in the shared Conn1 field, opens it, runs its command or commands and closes it in
 * finally, rethrowing errors to the caller. The list methods return strings whose fields are
 * joined by char 8, so callers must split on that character. DeleteIEHistory works on the file
 * system only, removing the current user's history files.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;





namespace WebBrowserPlus
{
    /// <summary>
    /// An instance is a snapshot of the settings row taken at construction; property setters change
    /// only this snapshot until one of the save methods is called.
    /// </summary>
    class DBConn
    {
        //database connection for settings
        SqlConnection Conn1;//" ADD THE CONNECTION OBJECT 
        //INPUTING INITIAL SETTINGS FROM DATABASE
        private string _SearchEngine;
        /// <summary>
        /// Filled by GetSettings from columns 0 to 9; if loading fails part way, fields after the
        /// failing column keep their defaults (false, 0 or null).
        /// </summary>
        private bool _StartMax;
        private bool _ShowToolTips;
        private bool _RememberRefresh;
        private bool _SaveHistory;
        private int _RefreshRate;
        private string _HomePageURL;
        private bool _BottomPanel;
        private bool _SidePanel;
        private bool _PopUpBlocker;


        /// <summary>
        /// AttachDbFilename with |DataDirectory| resolves BookMarks.mdf against the application's
        /// data directory, and Integrated Security connects with the current Windows account.
        /// </summary>
        private string connStr = @"Data Source=.\SQLEXPRESS;AttachDbFilename=|DataDirectory|\BookMarks.mdf;Integrated Security=True;User Instance=True";
        // PASSING ANY NEEDED VARIABLE OUT OF CLASS
        /// <summary>
        /// Constructor that gets all settings and reports an error if not
        /// </summary>
        public DBConn()
        {
            // Any failure while loading is caught here, so construction still succeeds and the
            // caller gets an object with default or partly filled settings.
            try
            {
                GetSettings();
            }
            catch (Exception errMessage)
            {

                // Only the message text is shown; the exception is not passed on.
                MessageBox.Show(errMessage.Message);

                
            }

        }
        /// <summary>
        /// Fills the settings in properties
        /// </summary>
        private void GetSettings()
        {
            Conn1 = new SqlConnection(connStr);//" INSTANTIATING THE CONNECTION OBECT 
            SqlCommand cmd = Conn1.CreateCommand();
            try
            {
                Conn1.Open();
                // SELECT * means the ordinals below depend on the table's column order:
                // SearchEngine, StartMax, ShowToolTips, RememberRefresh, SaveHistory, RefreshRate,
                // HomePageURL, SidePanel, BottomPanel, PopUpBlocker.
                cmd.CommandText = "SELECT * FROM settings";
                SqlDataReader FillInData = cmd.ExecuteReader();
                // Only the first row is read, and the return value is not checked; on an empty
                // table the GetString call below throws, and the constructor catches it.
                FillInData.Read();
                // Trim strips leading and trailing spaces; a NULL in any string or bit column
                // makes its Get call throw.
                this._SearchEngine = FillInData.GetString(0).Trim();
                this._StartMax = FillInData.GetBoolean(1);
                this._ShowToolTips = FillInData.GetBoolean(2);
                this._RememberRefresh = FillInData.GetBoolean(3);
                this._SaveHistory = FillInData.GetBoolean(4);
                this._RefreshRate = FillInData.GetInt32(5);
                this._HomePageURL = FillInData.GetString(6).Trim();
                // Column 7 is the side panel and column 8 the bottom panel, the reverse of the
                // field declaration order.
                this._SidePanel = FillInData.GetBoolean(7);
                this._BottomPanel = FillInData.GetBoolean(8);
                this._PopUpBlocker = FillInData.GetBoolean(9);
            }
            catch (Exception theError)
            {
                throw theError;
            }
            finally
            {
                // Closing, disposing and clearing Conn1 here leaves no open connection between
                // calls; later methods create their own.
                Conn1.Close();
                Conn1.Dispose();
                Conn1 = null;
                cmd.Dispose();
                cmd = null;                
            }
        }
        //  PROPERTIES
        public string SEARCH_ENGINE
        {
            // SaveSettings persists the search engine, StartMax, ShowToolTips, RememberRefresh,
            // SaveHistory and PopUpBlocker; SaveSelected persists the home page, refresh rate and
            // the two panel flags.
            get
            {
                return _SearchEngine;
            } set
            { 
                 _SearchEngine=value;
            }
        }//STRING

        public bool START_MAX
        {
            get
            {
                return _StartMax;
            }
            set
            {
                _StartMax = value;
            }
        }//BIT

        public bool SHOW_TOOL_TIPS
        {
            get
            {
                return _ShowToolTips;
            }
            set
            {
                _ShowToolTips = value;
            }

        }//BIT

        public bool REMEMBER_REFRESH
        {
            get
            {
                return _RememberRefresh;
            }
            set
            { _RememberRefresh = value; }
        }//BIT

        public bool SAVE_HISTORY
        {
            get
            {
                return _SaveHistory;
            }
            set
            {
                _SaveHistory = value;
            }
        }//BIT

        /// <summary>
        /// No range is enforced; whatever int is set is written as is by
        /// SaveSelected("refreshtime").
        /// </summary>
        public int REFRESH_RATE
        {
            get
            {
                return _RefreshRate;
            }
            set
            {
                _RefreshRate = value;
            }
        }//INT

        public string HOME_PAGE_URL
        {
            get
            {
                return _HomePageURL;
            }
            set
            { _HomePageURL = value; }
        }//STRING

        public bool BOTTOM_PANEL
        {
            get
            {
                return _BottomPanel;
            }
            set
            {
                _BottomPanel = value;
            }
        }//BIT

        public bool SIDE_PANEL
        {
            get
            {
                return _SidePanel;
            }
            set
            {
                _SidePanel = value;
            }
        }//BIT

        public bool POPUP_BLOCKER
        {
            get
            {
                return _PopUpBlocker;
            }
            set
            {
                _PopUpBlocker = value;
            }
        }//bit

        ///SAVE NEW FOLDER                
        public void AddNewFolder(string newFolderName)
        {
            CommaCheck(newFolderName);
            Conn1 = new SqlConnection(connStr);            
            SqlCommand cmd = Conn1.CreateCommand();
            // The name goes in through a parameter exactly as passed, and every new folder starts
            // with SelectedFolder set to 0.
            cmd.CommandText = "INSERT INTO Folders (FolderName, SelectedFolder) VALUES (@FolderName, 0)";
            cmd.Parameters.AddWithValue("@FolderName", newFolderName);
            try
            {
                Conn1.Open();
                cmd.ExecuteNonQuery();
                // Close is called again in finally; closing an already closed SqlConnection does
                // nothing, so the second call is harmless.
                Conn1.Close();
            }
            catch (Exception theError)
            {
                throw theError;
            }
            finally
            {
                Conn1.Close();
                
            }
        }
        ///DELETE FOLDER
        public void DeleteFolder(string FolderID)
        {
            // A non-numeric string throws FormatException before any database work; a null string
            // converts to 0.
            int FolderIDToDelete = Convert.ToInt32(FolderID);
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            // The folder row is removed first, then its bookmarks; the two deletes run separately
            // without a transaction, so a failure in the second leaves the folder gone and its
            // bookmarks in UrlPath.
            cmd.CommandText = "DELETE FROM folders WHERE ID = " + FolderIDToDelete + "";
            try
            {
                Conn1.Open();
                cmd.ExecuteNonQuery();
                Conn1.Close();
                cmd.CommandText = "DELETE FROM UrlPath WHERE FolderID = " + FolderIDToDelete + "";
                // The connection was closed after the first delete, so it is reopened to run the
                // same command object with its new text.
                Conn1.Open();
                cmd.ExecuteNonQuery();
                Conn1.Close();
            }
            catch (Exception Error)
            { throw Error; }
            finally
            {
                Conn1.Close();
            }


        }
        //SELECT FUNCTIONS


        /// <summary>
        /// Returns the contents of Table Folders from database BookMarks
        /// </summary>
        public List<string> FillListView()
        {
            List<string> Data = new List<string>();
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            char DeLimiter = (char)8;//USING ASCII VALUE TO SELECT THE CONTROL BACKSPACE AS MY DELIMITER FOR TEXT INSIDE EACH LIST VALUE TO KEEP THEM SEPRATE WHEN PASSED OUT IN LIST<>
            try
            {
                Conn1.Open();
                // SELECT * is read by position, so Folders must have ID (int), name (string) and
                // the selected flag (bit) as its first three columns.
                cmd.CommandText = "SELECT * FROM Folders";
                SqlDataReader WebFolders = cmd.ExecuteReader();
                while (WebFolders.Read())
                {
                    // Each entry looks like "3" + char 8 + "News" + char 8 + "False"; the bool
                    // becomes "True" or "False" through string concatenation.
                    Data.Add(Convert.ToString(WebFolders.GetInt32(0)).Trim() + DeLimiter + WebFolders.GetString(1).Trim() + DeLimiter + WebFolders.GetBoolean(2));
                }
            }
            catch (Exception Error)
            {
                throw Error;
            }
            finally
            {
                Conn1.Close();
                Conn1.Dispose();
                Conn1 = null;
                cmd.Dispose();
                cmd = null;
            }
            // An empty list is returned when the table has no rows.
            return Data;

        }
        /// <summary>
        /// Returns the bookmarks of the selected folder
        /// </summary>
        /// <param name="SelectedFolderID"></param>
        public List<string> FillBookMarks(int SelectedFolderID)
        {
            List<string> Data = new List<string>();
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            char DeLimiter = (char)8;
            try
            {
                Conn1.Open();
                // The folder ID is an int, so it is inserted into the SQL text as digits, e.g. 5
                // gives "WHERE FolderID = 5".
                cmd.CommandText = "SELECT ID, CustomName, FullUrlPath FROM UrlPath WHERE FolderID = " + SelectedFolderID;
                SqlDataReader WebPages = cmd.ExecuteReader();
                while (WebPages.Read())
                {
                    // Each entry is bookmark ID, name and URL joined by char 8, the same layout
                    // FillListView uses, so one split routine can handle both.
                    Data.Add(Convert.ToString(WebPages.GetInt32(0)) + DeLimiter + WebPages.GetString(1).Trim() + DeLimiter + WebPages.GetString(2).Trim());
                }
            }
            catch (Exception Error)
            {
                throw Error;
            }
            finally
            {
                Conn1.Close();
                Conn1.Dispose();
                Conn1 = null;
                cmd.Dispose();
                cmd = null;
            }
            return Data;
        }
        //INSERT NEW BOOKMARK FUNCTION
        public void NewBookmark(int FolderID, string BookMarkName, string BookMarkUrl)
        {
            CommaCheck(BookMarkName);

            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            // FolderID is written into the SQL text as an integer literal, while the name and URL
            // travel as parameters.
            cmd.CommandText = "INSERT INTO UrlPath (FolderID, CustomName, FullUrlPath) VALUES (" + FolderID + ", @CustomName, @FullUrlPath)";
            cmd.Parameters.AddWithValue("@CustomName", BookMarkName);
            cmd.Parameters.AddWithValue("@FullUrlPath", BookMarkUrl);
            try
            {
                Conn1.Open();

                cmd.ExecuteNonQuery();

                Conn1.Close();
            }
            catch (Exception Error)
            {
                throw Error;
            }
            finally
            {
                Conn1.Close();
            }
        }
        //Bool Bit Conversion
        private int BoolBitConversion(bool PassinBool)
        {
            // Turns a bool into the 1 or 0 literal that SaveSettings writes straight into its
            // UPDATE text.
            int ReturnValue = 0;
            if (PassinBool == true)
            {
                ReturnValue = 1;
            }
            return ReturnValue;
        }
        private string CommaCheck(string RawString)
        {
            // Doubles every single quote and then trims, e.g. " Joe's " becomes "Joe''s".
            return RawString.Replace("'", "''").Trim();
        }
        public void SaveSettings()
        {
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            // The UPDATE has no WHERE clause, so it sets these columns on every row of settings;
            // GetSettings only ever reads the first row.
            cmd.CommandText = "UPDATE settings SET SearchEngine = @SearchEngine, StartMax = " + BoolBitConversion(this._StartMax) + ", ShowToolTips = " + BoolBitConversion(this._ShowToolTips) +
                ", RememberRefresh = " + BoolBitConversion(this._RememberRefresh) + ", SaveHistory = " + BoolBitConversion(this._SaveHistory) + ", PopUpBlocker = " + BoolBitConversion(this._PopUpBlocker);
            // A null search engine is sent as DBNull.Value, because a parameter whose value is
            // plain null is not sent at all.
            cmd.Parameters.AddWithValue("@SearchEngine", (object)this._SearchEngine ?? DBNull.Value);
            try
            {
                Conn1.Open();
                cmd.ExecuteNonQuery();
                Conn1.Close();
            }
            catch (Exception Error)
            { throw Error; }
            finally
            {
                Conn1.Close();
            }
        }
        /// <summary>
        /// /DOES 3 FUNCTIONS BASED ON MENU CALLING IT. HOME PAGE URL SAVE, REFRESH RATE SAVE, SIDE/BOTTOM PANEL SELECTION
        /// </summary>
        /// <param name="WhatToSave"></param>
        public void SaveSelected(string WhatToSave)
        {
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            // The key is matched exactly and is case-sensitive, so "HomePage" matches none of the
            // cases.
            switch (WhatToSave)
            {
                case "homepage":
                    cmd.CommandText = "UPDATE settings SET HomePageUrl = @HomePageUrl";
                    cmd.Parameters.AddWithValue("@HomePageUrl", (object)this._HomePageURL ?? DBNull.Value);
                    break;
                case "refreshtime":
                    // The int is written into the SQL text, e.g. a rate of 30 gives "UPDATE
                    // settings SET RefreshRate = 30".
                    cmd.CommandText = "UPDATE settings SET RefreshRate = " + this._RefreshRate;
                    break;
                case "startingfolder":
                    break;
                case "bottom":
                    // Convert.ToSByte turns true into 1 and false into 0, giving e.g. "SET
                    // BottomPanel = 1".
                    cmd.CommandText = "UPDATE settings SET BottomPanel = " + Convert.ToSByte(this._BottomPanel);
                    break;
                case "side":
                    cmd.CommandText = "UPDATE settings SET SidePanel = " + Convert.ToSByte(this._SidePanel);
                    break;
            }
            try
            {
                Conn1.Open();
                cmd.ExecuteNonQuery();
                Conn1.Close();
            }
            catch (Exception Error)
            { throw Error; }
            finally
            {
                Conn1.Close();
            }
        }
        /// <summary>
        /// DELETES THE SELECTED BOOKMARK
        /// </summary>
        /// <param name="BookMarkID"></param>
        public void DeleteSelectedBookmark(string BookMarkID)
        {
            int ForDeleting = Convert.ToInt32(BookMarkID);
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            // Only the single UrlPath row with this ID is removed; its folder is not changed.
            cmd.CommandText = "DELETE FROM UrlPath WHERE ID = " + ForDeleting + "";
            try
            {
                Conn1.Open();
                cmd.ExecuteNonQuery();
                Conn1.Close();
            }
            catch (Exception Error)
            { throw Error; }
            finally
            {
                Conn1.Close();
            }
        }
        public void SaveNotesForListItem(string SelectedListItemForNote, string BookMarkNotes)
        {
            int BookMarkSelected = Convert.ToInt32(SelectedListItemForNote);
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            // The note text goes in as a parameter and the ID as an integer literal; an ID with no
            // matching row updates nothing and raises no error.
            cmd.CommandText = "UPDATE UrlPath SET UrlNotes = @UrlNotes WHERE ID = " + BookMarkSelected;
            cmd.Parameters.AddWithValue("@UrlNotes", BookMarkNotes);
            try
            {
                Conn1.Open();

                cmd.ExecuteNonQuery();

                Conn1.Close();
            }
            catch (Exception Error)
            {
                throw Error;
            }
            finally
            {
                Conn1.Close();
            }


        }
        public string FillNoteBox(string NotesForitemID)
        {
            int BookMarkSelected = Convert.ToInt32(NotesForitemID);
            string BookMarkNotes = "";
            Conn1 = new SqlConnection(connStr);
            SqlCommand cmd = Conn1.CreateCommand();
            try
            {
                Conn1.Open();
                cmd.CommandText = "SELECT UrlNotes FROM UrlPath WHERE ID = " + BookMarkSelected;
                SqlDataReader Data = cmd.ExecuteReader();
                // When no row has this ID, Read returns false and the IsDBNull call throws; the
                // catch below turns that into a plain Exception carrying only the message.
                Data.Read();
                if (!Data.IsDBNull(0))
                {
                    // A NULL note comes back as the empty string, so callers always get a non-null
                    // string.
                    BookMarkNotes = Data.GetString(0).Trim();
                }
                else
                {
                    BookMarkNotes = "";
                }

            }
            catch (Exception Error)
            {
                throw new Exception(Error.Message);
            }
            finally
            {
                Conn1.Close();
            }
            return BookMarkNotes;
        }
        public void DeleteIEHistory()
        {
            // SpecialFolder.History is the current user's Internet history folder; AllDirectories
            // collects files from every subfolder, and an unreadable folder throws here, before
            // any file is deleted.
            string[] arrFiles = Directory.GetFiles(
    Environment.GetFolderPath(Environment.SpecialFolder.History), "*", SearchOption.AllDirectories);
            foreach (string file in arrFiles)
            {
                try
                {
                    // Each delete has its own empty catch, so a locked or protected file is
                    // skipped and the loop goes on to the next one.
                    File.Delete(file);
                }
                catch { }
            }

            
        }
    }
}
