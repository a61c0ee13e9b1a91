-- Stand-in for the database that the Frequency Manager plug-in (outside code) creates, at version 2.
-- Make one with: sqlite3 freqmgr.db < stubs/FreqMgrSchema.sql
create table Version (Rev INTEGER);
insert into Version (Rev) values (2);
create table Data (Id INTEGER PRIMARY KEY, Frequency INTEGER, Center INTEGER, Description TEXT, Mode TEXT,
  Protocol TEXT, [Call Sign] TEXT, Service TEXT, [Shift Enabled] INTEGER, Shift INTEGER, [Filter Type] TEXT,
  [Filter Bandwidth] INTEGER, [Filter Order] INTEGER, [Squelch Enabled] INTEGER, Squelch INTEGER,
  [CW Shift] INTEGER, Notes TEXT, Date TEXT, Locked INTEGER, Flagged INTEGER);
create table Groups (Id INTEGER PRIMARY KEY, Name TEXT);
create table GroupFreq (GroupId INTEGER, FreqId INTEGER);
