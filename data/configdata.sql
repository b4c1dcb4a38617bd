-- configdata.db: the program's settings, languages, address book and call history.
-- The install step (make install-data) builds the database from this script when it is absent.
CREATE TABLE tblSetting (ID INTEGER PRIMARY KEY AUTOINCREMENT, Section TEXT, Key TEXT, Value TEXT, DefaultValue TEXT);
CREATE TABLE tblLanguage (ID INTEGER PRIMARY KEY AUTOINCREMENT, Language TEXT, Culture TEXT);
CREATE TABLE tblAddressBook (ID INTEGER PRIMARY KEY AUTOINCREMENT, DateTime TEXT, Name TEXT, KanaName TEXT, ConnectNumber TEXT, ComMode TEXT);
CREATE TABLE tblHistory (ID INTEGER PRIMARY KEY AUTOINCREMENT, DateTime TEXT, ComTime TEXT, EquipName TEXT, SiteName TEXT, ConNum TEXT, Address TEXT, MaxRate TEXT, Result TEXT, ComMode TEXT, HistoryMsg TEXT);

INSERT INTO tblLanguage (Language, Culture) VALUES ('ITM_11_3_JAPANESE', 'ja-JP'), ('ITM_M_ENGLISH_OTHER', 'en-US'), ('ITM_M_ENGLISH_EUROPE', 'en-GB');

INSERT INTO tblSetting (Section, Key, Value, DefaultValue) VALUES
 ('GUI', 'Language', '2', '2'),
 ('GUI', 'DateFormat', '0', '0'),
 ('GUI', 'HourFormat', '24', '24'),
 ('ConnectionMode', 'Mode', '1', '1'),
 ('Camera', 'Device', '0', '0'),
 ('Camera', 'CameraPath', '', ''),
 ('Camera', 'CameraName', '', ''),
 ('Sound', 'Micro', '0', '0'),
 ('Sound', 'MicroPath', '', ''),
 ('Sound', 'MicroName', '', ''),
 ('Sound', 'Speaker', '0', '0'),
 ('Sound', 'SpeakerPath', '', ''),
 ('Sound', 'SpeakerName', '', ''),
 ('Service', 'RegistrationKey', '', ''),
 ('Service', 'TerminalID', '', ''),
 ('Service', 'ActivationKeyNo', '', ''),
 ('Service', 'RegistrationID', '', ''),
 ('Service', 'LicenseType', '', ''),
 ('Service', 'MACAddress', '', ''),
 ('Service', 'ComKeyRegister', '', ''),
 ('Service', 'ExpiredDate', '', ''),
 ('Service', 'StunAddressDefault1', 'tu-01.tsunagarunet.com', 'tu-01.tsunagarunet.com'),
 ('Service', 'StunAddressDefault2', 'tu-02.tsunagarunet.com', 'tu-02.tsunagarunet.com'),
 ('Service', 'StunServer_1_Port_1', '13478', '13478'),
 ('Service', 'StunServer_1_Port_2', '13479', '13479'),
 ('Service', 'StunServer_2_Port_1', '13479', '13479'),
 ('Service', 'StunServer_2_Port_2', '13478', '13478'),
 ('Service', 'magicId_1', '00000000', '00000000'),
 ('Service', 'magicId_2', '00000000', '00000000'),
 ('Service', 'magicId_3', '00000000', '00000000');
