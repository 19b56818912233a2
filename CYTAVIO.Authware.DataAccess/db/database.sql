-- Tables of the local catalogue (db\database.db). Column types follow what the data-access
-- code casts to: GUID -> Guid, INT -> Int32, INTEGER -> Int64, DATETIME -> DateTime, BLOB -> byte[].
CREATE TABLE LocalVideo (
    VideoID GUID PRIMARY KEY,
    VideoName TEXT,
    VideoPath TEXT,
    FileName TEXT,
    SourceFile TEXT,
    FileSize INTEGER,
    TimeLength INT,
    CheckSum BLOB,
    VideoType TEXT,
    AddTime DATETIME,
    RemoteFile TEXT,
    IsUploaded INT
);

CREATE TABLE VideoConvertTask (
    TaskID GUID PRIMARY KEY,
    SourceFile TEXT,
    TargetPath TEXT,
    State TEXT
);

CREATE TABLE UploadWareDetail (
    WareID GUID,
    VideoID GUID
);
