/*
 * Builds a synthetic OTDR .sor trace for the reader tests: block bodies are held as byte arrays,
 * and Write lays out a Map block followed by the chosen blocks. Write needs BlockSize for each map
 * entry, and both read the Blocks dictionary, which static initializers fill from the body fields
 * in textual order, so those fields must stay above it. Numbers go through BitConverter, so they
 * come out in the machine's byte order, little-endian on x86 and x64.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NorraTia.Tests
{
    /// <summary>
    /// Writes a .sor file: the Map block lists each block (name, NUL, 2-byte revision, 4-byte
    /// size), then the blocks follow, each as its name, a NUL and its body. DataPts holds 40,000
    /// points, so its size (80,020 bytes) needs all four bytes, as real traces often do.
    /// </summary>
    static class SorFile
    {
        public static readonly byte[] GenParams = Bytes("EN", "CABLE-01\0", "FIBRE-07\0", Short(652), Short(1550), "A-END\0", "B-END\0", "G652\0", "BC", Int(0), Int(0), "Operator\0", "Test trace\0");
        public static readonly byte[] SupParams = Bytes("Maker\0", "OTDR-9\0", "SN123\0", "Module\0", "MSN7\0", "SW 1.0\0", "Other\0");
        public static readonly byte[] FxdParams = Bytes(Int(1700000000), "mt", Short(15500), Int(0), Short(1), Short(100), Int(50000), Int(8000), Int(146800), Short(0), Int(100), Int(100000), Short(0), Short(0), Int(0));
        public static readonly byte[] KeyEvents = Bytes(Short(3), Event(1, 0, "1F9999LS"), Event(2, 5000, "0F9999LS"), Event(3, 7000, "1E9999LS"), Int(30000), Int(0), Int(7000), Int(2000), Int(0), Int(0), Short(0));
        /// <summary>
        /// Each point is a Short, and the values 1000 to 30999 fit in 16 bits; the resulting
        /// byte[][] is flattened by Bytes.
        /// </summary>
        public static readonly byte[] DataPts = Bytes(Int(40000), Short(1), Int(40000), Short(1000), Enumerable.Range(0, 40000).Select(i => Short(1000 + i % 30000)).ToArray());
        public static readonly byte[] Cksum = Short(0x1234);

        public static readonly Dictionary<string, byte[]> Blocks = new Dictionary<string, byte[]>
        {
            { "GenParams", GenParams }, { "SupParams", SupParams }, { "FxdParams", FxdParams },
            { "KeyEvents", KeyEvents }, { "DataPts", DataPts }, { "Cksum", Cksum },
        };

        /// <summary>
        /// Writes the named blocks, or all of them when none is named.
        /// </summary>
        public static string Write(string path, params string[] names)
        {
            // Blocks are taken in the dictionary's enumeration order, which both the map entries
            // and the bodies below follow; names not in Blocks are ignored.
            List<KeyValuePair<string, byte[]>> blocks = Blocks.Where(b => names.Length == 0 || names.Contains(b.Key)).ToList();
            List<byte> entries = new List<byte>();
            foreach (KeyValuePair<string, byte[]> block in blocks)
            {
                entries.AddRange(Bytes(block.Key + "\0", Short(200), Int(BlockSize(block.Key))));
            }
            // The map's size counts its own 12-byte header ("Map\0", revision, size, count) and
            // then the entries; with all six blocks that is 12 + 90 = 102 bytes.
            int mapSize = 4 + 2 + 4 + 2 + entries.Count;
            // The count is blocks.Count + 1 because the map lists itself as well.
            List<byte> file = new List<byte>(Bytes("Map\0", Short(200), Int(mapSize), Short(blocks.Count + 1), entries.ToArray()));
            foreach (KeyValuePair<string, byte[]> block in blocks)
            {
                file.AddRange(Bytes(block.Key + "\0", block.Value));
            }
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }

        public static int BlockSize(string name)
        {
            // A block's size includes its name and NUL: for DataPts, 7 + 1 + 80,012 = 80,020.
            return name.Length + 1 + Blocks[name].Length;
        }

        private static byte[] Event(short number, int time, string code)
        {
            // Each event is 43 bytes: 2 + 4 + 2 + 2 + 4, an 8-character code, five 4-byte values
            // and a closing NUL.
            return Bytes(Short(number), Int(time), Short(-350), Short(120), Int(-45000), code, Int(0), Int(0), Int(0), Int(0), Int(0), "\0");
        }

        private static byte[] Short(int value)
        {
            // The cast keeps the low 16 bits, so callers must pass values within the range of
            // short, as -350 and 30999 are.
            return BitConverter.GetBytes((short)value);
        }

        private static byte[] Int(int value)
        {
            return BitConverter.GetBytes(value);
        }

        private static byte[] Bytes(params object[] parts)
        {
            List<byte> bytes = new List<byte>();
            foreach (object part in parts)
            {
                if (part is string)
                {
                    // Strings go in as ASCII with no terminator added, so callers write each NUL
                    // themselves.
                    bytes.AddRange(Encoding.ASCII.GetBytes((string)part));
                }
                else if (part is byte[][])
                {
                    foreach (byte[] item in (byte[][])part)
                    {
                        bytes.AddRange(item);
                    }
                }
                else
                {
                    // Any other part must be a byte[], or the cast throws.
                    bytes.AddRange((byte[])part);
                }
            }
            return bytes.ToArray();
        }
    }
}
