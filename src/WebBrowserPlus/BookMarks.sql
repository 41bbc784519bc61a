CREATE TABLE settings (
    SearchEngine NVARCHAR(50) NOT NULL,
    StartMax BIT NOT NULL,
    ShowToolTips BIT NOT NULL,
    RememberRefresh BIT NOT NULL,
    SaveHistory BIT NOT NULL,
    RefreshRate INT NOT NULL,
    HomePageUrl NVARCHAR(255) NOT NULL,
    SidePanel BIT NOT NULL,
    BottomPanel BIT NOT NULL,
    PopUpBlocker BIT NOT NULL
);
INSERT INTO settings VALUES ('Google', 0, 0, 0, 1, 0, 'http://www.google.com/', 1, 1, 0);

CREATE TABLE Folders (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    FolderName NVARCHAR(50) NOT NULL,
    SelectedFolder BIT NOT NULL
);

CREATE TABLE UrlPath (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    FolderID INT NOT NULL,
    CustomName NVARCHAR(100) NOT NULL,
    FullUrlPath NVARCHAR(1000) NOT NULL,
    UrlNotes NVARCHAR(4000)
);
