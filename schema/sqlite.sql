CREATE TABLE tb_goods (id INTEGER PRIMARY KEY AUTOINCREMENT, goodsid TEXT, goodsname TEXT, goodsclass TEXT, goodsLine TEXT, time TEXT);
CREATE TABLE tb_BoxBar (Code TEXT NOT NULL UNIQUE, Type INTEGER);
CREATE TABLE tb_BarHistory (BarCode TEXT NOT NULL, CreatedTime DATETIME, DetailId INTEGER);
