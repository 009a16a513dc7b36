-- Schema of SmileBook's database (SmileBook.mdb beside the program). The OleDb stand-in runs this
-- in a new, empty database file. Times are kept as text 'yyyy-MM-dd HH:mm:ss' / 'yyyy-MM-dd', the
-- Jet literals the program writes, and come back as DateTime (declared DATETIME).

-- One row per book, folder or document. A book's father is its own name.
CREATE TABLE node (
    name          TEXT PRIMARY KEY,
    text          TEXT,
    type          TEXT,
    document      TEXT,
    iconid        INTEGER,
    father        TEXT,
    createtime    DATETIME,
    modifytime    DATETIME,
    browsetime    DATETIME,
    protectedtype TEXT DEFAULT 'None',
    bookmark      TEXT,
    brush         TEXT,
    penpath       TEXT,
    letterpaper   TEXT,
    reference     TEXT
);
CREATE INDEX node_father ON node(father);

-- The calendar's notes, one per day.
CREATE TABLE DayNote (
    day  DATETIME PRIMARY KEY,
    note TEXT
);
