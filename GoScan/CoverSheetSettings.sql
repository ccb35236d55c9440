-- Schema of CoverSheetSettings.mdb, the cover-sheet database beside GoScan.exe; the build makes
-- the file from it. FCoverSheet reads the columns by position.
CREATE TABLE Sheets (CSID INT PRIMARY KEY, Name VARCHAR(50));
CREATE TABLE Settings (Selected BIT, FieldType VARCHAR(50), FieldName VARCHAR(50), FieldValue VARCHAR(255), OutputOrder INT, ID INT);
