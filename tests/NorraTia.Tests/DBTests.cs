/*
 * Tests DB's SQLite wrapper on a database file of its own for each test. xUnit makes a new
 * instance per test, so the constructor opens the file TestDb.TempFile gives and loads the shipped
 * schema, and Dispose closes it. The tests cover commands, scalars, existence checks, table reads,
 * failures reported as false with their message in error, and bulk inserts that keep a whole batch
 * or none of it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using NorraTia.Services;
using Xunit;

namespace NorraTia.Tests
{
    public class DBTests : IDisposable
    {
        private readonly DB db = new DB();
        private string error = "";

        public DBTests()
        {
            db.open_db(TestDb.TempFile(".db"));
            // The schema that ships with the program, run as one plain command.
            Assert.True(db.SqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sqlite.sql")), ref error), error);
        }

        public void Dispose()
        {
            db.close_db();
        }

        [Fact]
        public void CommandsScalarsExistChecksAndTables()
        {
            SQLiteParameter[] goods = { new SQLiteParameter("@id", "A'1"), new SQLiteParameter("@name", "Cable") };
            Assert.True(db.SqlCommand("INSERT INTO tb_goods (goodsid, goodsname) VALUES (@id, @name)", goods, ref error));
            // SQLite's COUNT(*) comes back as a 64-bit integer, hence 1L rather than 1.
            Assert.Equal(1L, db.SqlExecuteScalar("SELECT COUNT(*) FROM tb_goods", ref error));

            int exist = 0;
            // The quote in A'1 travels as a parameter value, so it is matched literally and never
            // read as SQL.
            Assert.True(db.CheckExist("SELECT 1 FROM tb_goods WHERE goodsid=@id", new[] { new SQLiteParameter("@id", "A'1") }, ref exist, ref error));
            Assert.Equal(1, exist);
            Assert.True(db.CheckExist("SELECT 1 FROM tb_goods WHERE goodsid='none'", ref exist, ref error));
            // exist is set to 1 when the query returns a row and to -1 when it returns none.
            Assert.Equal(-1, exist);

            DataTable table = new DataTable();
            Assert.True(db.GetDataTable("SELECT goodsid, goodsname FROM tb_goods WHERE goodsname=@name", new[] { new SQLiteParameter("@name", "Cable") }, ref table, ref error));
            Assert.True(db.GetDataTable("SELECT goodsid, goodsname FROM tb_goods", ref table, ref error));
            // GetDataTable adds to the table it is given: one row from the filtered read plus one
            // from the full read makes 2, with the second read's row at index 1.
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("A'1", table.Rows[1]["goodsid"]);
        }

        [Fact]
        public void ErrorsComeBackAsFalseWithTheirMessage()
        {
            // On failure SqlExecuteScalar returns the boxed value false instead of a query result,
            // with the database's message in error.
            Assert.Equal(false, db.SqlExecuteScalar("SELECT * FROM no_table", ref error));
            Assert.Contains("no_table", error);
            error = "";
            Assert.False(db.SqlCommand("INSERT INTO no_table VALUES (1)", null, ref error));
            Assert.Contains("no_table", error);
            DataTable table = new DataTable();
            Assert.False(db.GetDataTable("SELECT bad FROM tb_goods", ref table, ref error));
        }

        [Fact]
        public void BulkInsertsCommitWholeBatchesOrNothing()
        {
            db.FastInsertMany(new List<string> { "BOX1", "BOX2", "BOX3" }, 2);
            // The second argument becomes each row's Type, so max(Type) is 2.
            Assert.Equal("BOX1,BOX2,BOX3|2", db.SqlExecuteScalar("SELECT group_concat(Code) || '|' || max(Type) FROM tb_BoxBar", ref error));
            // BOX2 is there already, so the whole batch is rolled back and the caller hears of it.
            Assert.Throws<SQLiteException>(() => db.FastInsertMany(new List<string> { "BOX4", "BOX2" }, 1));
            Assert.Equal(3L, db.SqlExecuteScalar("SELECT COUNT(*) FROM tb_BoxBar", ref error));

            db.BulkInsertCodes(new List<string> { "6901", "6902" }, 7);
            Assert.Equal("6901,6902|7", db.SqlExecuteScalar("SELECT group_concat(BarCode) || '|' || min(DetailId) FROM tb_BarHistory WHERE CreatedTime IS NOT NULL", ref error));
            // A code without a value breaks the NOT NULL rule: nothing of that batch is kept.
            Assert.Throws<SQLiteException>(() => db.BulkInsertCodes(new List<string> { "6903", null }, 8));
            Assert.Equal(2L, db.SqlExecuteScalar("SELECT COUNT(*) FROM tb_BarHistory", ref error));
        }
    }
}
