-- 数据库结构（SQLite）：sqlite3 App_Data/site.db < App_Data/schema.sql
CREATE TABLE Article (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  ClassId INTEGER NOT NULL DEFAULT 0,
  ClassList TEXT NOT NULL DEFAULT '',
  IsType TEXT NOT NULL DEFAULT 'Article',
  Title TEXT NOT NULL DEFAULT '',
  Form TEXT NOT NULL DEFAULT '',
  Author TEXT NOT NULL DEFAULT '',
  ImgUrl TEXT NOT NULL DEFAULT '',
  Keyword TEXT NOT NULL DEFAULT '',
  Zhaiyao TEXT NOT NULL DEFAULT '',
  Daodu TEXT NOT NULL DEFAULT '',
  Content TEXT NOT NULL DEFAULT '',
  AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UpdateTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
CREATE TABLE Channel (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Title TEXT NOT NULL DEFAULT '',
  TypeName TEXT NOT NULL DEFAULT 'Article',
  ParentId INTEGER NOT NULL DEFAULT 0,
  ClassLayer INTEGER NOT NULL DEFAULT 1,
  ClassList TEXT NOT NULL DEFAULT '',
  ClassOrder INTEGER NOT NULL DEFAULT 0,
  IsHide INTEGER NOT NULL DEFAULT 1,
  IsOut INTEGER NOT NULL DEFAULT 0,
  OutUrl TEXT NOT NULL DEFAULT ''
);
CREATE TABLE Links (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Title TEXT NOT NULL DEFAULT '',
  WebUrl TEXT NOT NULL DEFAULT '',
  ImgUrl TEXT NOT NULL DEFAULT '',
  IsImage INTEGER NOT NULL DEFAULT 0,
  SortId INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE Feedback (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  UserName TEXT NOT NULL DEFAULT '',
  Content TEXT NOT NULL DEFAULT '',
  ReContent TEXT NOT NULL DEFAULT '',
  ReTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  AddTime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  IsLock INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE SystemLable (
  ID INTEGER PRIMARY KEY AUTOINCREMENT,
  Name TEXT NOT NULL UNIQUE,
  Title TEXT NOT NULL DEFAULT '',
  Info TEXT NOT NULL DEFAULT '',
  Content TEXT NOT NULL DEFAULT ''
);
-- 模板 Templates/Default 用到的标签；Info 为以 | 分隔的参数
INSERT INTO SystemLable (Name, Title, Info, Content) VALUES
  ('SY_HomeNews', 'SY_NewsList_Str', '10|1|1|30|0|yyyy-MM-dd|0|0', ''),
  ('SY_HomeAbout', 'SY_ContentsInfo', '1|0|0|0', '{PR:WS_Intro}'),
  ('SY_HomeProducts', 'SY_ProductsList_Str', '0|2|8|10|600|160|120|90|#cccccc|0|0', ''),
  ('SY_NewsList', 'SY_NewsList', '10|0|0|0|#ff0000|0', ''),
  ('SY_NewsInfo', 'SY_NewsInfo', '', '<h1>{PR:WS_Title}</h1><div>{PR:WS_AddDate} {PR:WS_Author} {PR:WS_Form}</div><div>{PR:WS_Detail}</div>'),
  ('SY_Contents', 'SY_Contents_Str', '0', '<h1>{PR:WS_Title}</h1><div>{PR:WS_Detail}</div>'),
  ('SY_ProductsList', 'SY_ProductsList', '0|12|10|120|90|#cccccc|0', ''),
  ('SY_ProductsInfo', 'SY_ProductsInfo', '', '<h1>{PR:WS_Title}</h1><img src="{PR:WS_Picture}" alt="" /><div>{PR:WS_Detail}</div>');
