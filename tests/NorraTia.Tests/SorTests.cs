/*
 * Reads the trace that SorFile writes with two readers: NorraTia.Services.OTDRFiles, which lists
 * the map and returns block bodies, and odtr2sor.OTDRFiles, which is built from a key string and
 * returns a dataset. xUnit creates a new instance for each test, so each test gets its own freshly
 * written file in the temp folder.
 */
using System.IO;
using System.Linq;
using NorraTia.Compass;
using NorraTia.Entity;
using Xunit;

namespace NorraTia.Tests
{
    public class SorTests
    {
        /// <summary>
        /// Touching TestDb the first time also runs its static constructor, which points
        /// SQLite.FileName at a temporary database.
        /// </summary>
        private readonly string path = SorFile.Write(TestDb.TempFile(".sor"));

        [Fact]
        public void MapListsEachBlockWithItsAddressAndSize()
        {
            var blocks = new NorraTia.Services.OTDRFiles().mapRead(path);
            Assert.Equal(new[] { "Map", "GenParams", "SupParams", "FxdParams", "KeyEvents", "DataPts", "Cksum" }, blocks.Select(b => b.blockID));
            // Skip(1) leaves out the map's own entry; each expected size counts the block's name
            // and its NUL.
            Assert.Equal(SorFile.Blocks.Keys.Select(SorFile.BlockSize), blocks.Skip(1).Select(b => b.size));
            // Each address is where the block's name stands in the map: after the map's own 12-byte
            // header, each entry takes its name, a NUL and 6 bytes.
            Assert.Equal(new[] { 0, 12, 28, 44, 60, 76, 90 }, blocks.Select(b => b.address));
        }

        [Fact]
        public void EachBlockComesBackWithoutItsName()
        {
            foreach (string name in new[] { "DataPts", "GenParams", "SupParams", "FxdParams", "KeyEvents" })
            {
                // The body must match the written bytes exactly, including DataPts, whose size
                // needs all four bytes.
                Assert.Equal(SorFile.Blocks[name], new NorraTia.Services.OTDRFiles().loadDataParams(path, name));
            }
            // CompassTest.eventSize is static and shared, so it is cleared first; the check then
            // shows that this call set it to the whole KeyEvents size, name included.
            CompassTest.eventSize[0] = 0;
            new NorraTia.Services.OTDRFiles().loadDataParams(path, "KeyEvents");
            Assert.Equal(SorFile.BlockSize("KeyEvents"), CompassTest.eventSize[0]);
        }

        [Fact]
        public void AMissingFileGivesNull()
        {
            var reader = new NorraTia.Services.OTDRFiles();
            // A missing path gives null from each method instead of an exception.
            Assert.Null(reader.mapRead(path + ".missing"));
            Assert.Null(reader.loadBlockParams(path + ".missing", "KeyEvents"));
            Assert.Null(reader.loadDataParams(path + ".missing", "KeyEvents"));
        }

        [Fact]
        public void WithoutItsKeyTheReaderGivesOnlyTheUngatedBlocks()
        {
            odtr2sor.OTDRFiles reader = new odtr2sor.OTDRFiles("no key");
            odtr2sor.odtrDataSet data = reader.dataSet(path, true, 1);
            Assert.True(double.IsNaN(reader.chartXmax()));
            Assert.True(double.IsNaN(reader.chartXDistance()));
            Assert.Null(data.fxdPs);
            Assert.Null(data.dataPt);
            Assert.Null(data.keyEvent);
            // The eighth, empty item follows the NUL that ends the last string of SupParams.
            Assert.Equal(new[] { "Maker", "OTDR-9", "SN123", "Module", "MSN7", "SW 1.0", "Other", "" }, data.supP);
            Assert.Equal(SorFile.GenParams, data.genP);
        }

        [Fact]
        public void WithoutItsKeyTheReaderReadsShortAndSharedTracesAndGivesNullsForAMissingOne()
        {
            odtr2sor.OTDRFiles reader = new odtr2sor.OTDRFiles("no key");
            // The map's own size counts in what is read, or a short trace's last block is cut.
            string shortTrace = SorFile.Write(TestDb.TempFile(".sor"), "GenParams", "SupParams");
            Assert.Equal(new[] { "Maker", "OTDR-9", "SN123", "Module", "MSN7", "SW 1.0", "Other", "" }, reader.dataSet(shortTrace, true, 1).supP);
            // A trace that another reader holds open is read as well.
            using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Assert.Equal(SorFile.GenParams, reader.dataSet(path, true, 1).genP);
            }
            odtr2sor.odtrDataSet missing = reader.dataSet(path + ".missing", true, 1);
            // Both fields are checked in one assertion; a missing trace gives null for each.
            Assert.Equal(new object[] { null, null }, new object[] { missing.supP, missing.genP });
        }
    }
}
