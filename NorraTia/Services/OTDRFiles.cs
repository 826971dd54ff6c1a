/*
 * Reads blocks out of an OTDR .sor trace file. mapRead searches only the first 256 bytes for each
 * known block name; for each hit it records the position and the 4-byte size stored 3 bytes past
 * the end of the name, and adds every size to dataLength. loadBlockParams calls mapRead and takes
 * the Map block's size as the offset where block bodies begin. It then reads dataLength bytes from
 * the start of the file, finds the requested name after that offset and returns that block's
 * bytes. loadDataParams then strips the name and its terminating NUL. listMap, dataLength and
 * binRead are instance fields that each mapRead resets, so loadBlockParams relies on the mapRead
 * it has just made for the same path.
 */
using NorraTia.Compass;
using NorraTia.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;


namespace NorraTia.Services
{
    public class OTDRFiles
    {
        /// <summary>
        /// Default path in the working directory; mapRead overwrites it with its argument, so
        /// afterwards it holds only the last file read.
        /// </summary>
        string otdrBinFileName = Environment.CurrentDirectory + @"\otdr.sor";
        BinaryWriter binWrite;
        BinaryReader binRead;
        /// <summary>
        /// Rebuilt on every mapRead call; entries appear in the order the names are searched for,
        /// not in their order in the file.
        /// </summary>
        List<map> listMap;
        /// <summary>
        /// Sum of the sizes of every block found, Map included; loadBlockParams reads exactly this
        /// many bytes from the start of the file.
        /// </summary>
        int dataLength;

        /// <summary>
        /// 读取MAP值，并转换输出为map实体结合
        /// </summary>
        /// <param name="filePath">sor文件地址</param>
        /// <returns></returns>
        public List<map> mapRead(string filePath)
        {
            try
            {
                listMap = new List<map>();
                this.dataLength = 0;

                otdrBinFileName = filePath;

                // Only this much of the file is searched, so a block whose map entry lies past
                // byte 256 is neither listed nor counted.
                byte[] buffer = new byte[256];

                using (binRead = new BinaryReader(new FileStream(otdrBinFileName, FileMode.Open, FileAccess.Read)))
                {
                    // If the file is shorter than 256 bytes, the rest of the buffer stays zero.
                    binRead.Read(buffer, 0, buffer.Length);

                    // If the Map name is missing from the header, the method returns null and
                    // searches for nothing else.
                    int mapIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("Map"));

                    if (mapIndex != -1)
                    {
                        map mapBlock = new map();
                        mapBlock.address = mapIndex;
                        mapBlock.blockID = "Map";
                        byte[] mapSizeBytes = new byte[4];
                        // The size field starts name length + 3 bytes after the name: for "Map"
                        // found at 0, the four bytes at 6..9 are read. If those bytes would run
                        // past the buffer, Array.Copy throws and the catch returns null.
                        Array.Copy(buffer, mapIndex + "Map".Length + 3, mapSizeBytes, 0, 4);
                        // BitConverter reads the four bytes in the machine's byte order, which is
                        // little-endian on x86 and x64.
                        mapBlock.size = BitConverter.ToInt32(mapSizeBytes, 0);
                        this.dataLength += mapBlock.size; // loadBlockParams reads from the file's start, so the map counts too
                        listMap.Add(mapBlock);
                        // Each remaining name is searched for independently in the same 256 bytes,
                        // and IndexOf returns its first occurrence; a name that is not found just
                        // leaves that block out of the list.
                        int gpIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("GenParams"));

                        if (gpIndex != -1)
                        {
                            map m = new map();
                            m.address = gpIndex;
                            m.blockID = "GenParams";
                            byte[] byts = new byte[4];
                            Array.Copy(buffer, gpIndex + "GenParams".Length + 3, byts, 0, 4);
                            m.size = BitConverter.ToInt32(byts, 0);
                            this.dataLength += m.size; //原始数据长度
                            listMap.Add(m);
                        }

                        int spIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("SupParams"));

                        if (spIndex != -1)
                        {
                            map m = new map();
                            m.address = spIndex;
                            m.blockID = "SupParams";
                            byte[] byts = new byte[4];
                            Array.Copy(buffer, spIndex + "SupParams".Length + 3, byts, 0, 4);
                            m.size = BitConverter.ToInt32(byts, 0);
                            this.dataLength += m.size;  //原始数据长度
                            listMap.Add(m);
                        }

                        int fpIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("FxdParams"));

                        if (fpIndex != -1)
                        {
                            map m = new map();
                            m.address = fpIndex;
                            m.blockID = "FxdParams";
                            byte[] byts = new byte[4];
                            Array.Copy(buffer, fpIndex + "FxdParams".Length + 3, byts, 0, 4);
                            m.size = BitConverter.ToInt32(byts, 0);
                            this.dataLength += m.size;  //原始数据长度
                            listMap.Add(m);
                        }

                        int keIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("KeyEvents"));

                        if (keIndex != -1)
                        {
                            map m = new map();
                            m.address = keIndex;
                            m.blockID = "KeyEvents";
                            byte[] byts = new byte[4];
                            Array.Copy(buffer, keIndex + "KeyEvents".Length + 3, byts, 0, 4);
                            m.size = BitConverter.ToInt32(byts, 0);
                            this.dataLength += m.size;  //原始数据长度
                            listMap.Add(m);
                        }


                        int lpIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("LnkParams"));

                        if (lpIndex != -1)
                        {
                            map m = new map();
                            m.address = lpIndex;
                            m.blockID = "LnkParams";
                            byte[] byts = new byte[4];
                            Array.Copy(buffer, lpIndex + "LnkParams".Length + 3, byts, 0, 4);
                            m.size = BitConverter.ToInt32(byts, 0);
                            this.dataLength += m.size; //原始数据长度
                            listMap.Add(m);
                        }

                        int dpIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("DataPts"));

                        if (dpIndex != -1)
                        {
                            map m = new map();
                            m.address = dpIndex;
                            m.blockID = "DataPts";
                            byte[] byts = new byte[4];
                            Array.Copy(buffer, dpIndex + "DataPts".Length + 3, byts, 0, 4);
                            m.size = BitConverter.ToInt32(byts, 0);
                            this.dataLength += m.size; //原始数据长度
                            listMap.Add(m);
                        }

                        int ckIndex = IndexOf(buffer, Encoding.ASCII.GetBytes("Cksum"));

                        if (ckIndex != -1)
                        {
                            map m = new map();
                            m.address = ckIndex;
                            m.blockID = "Cksum";
                            byte[] byts = new byte[4];
                            Array.Copy(buffer, ckIndex + "Cksum".Length + 3, byts, 0, 4);
                            m.size = BitConverter.ToInt32(byts, 0);
                            this.dataLength += m.size; //原始数据长度
                            listMap.Add(m);
                        }
                        binRead.Close();
                        return listMap;


                    }
                    binRead.Close();
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or a header too short for a size field,
                // yields null instead of an exception.
                return null;
            }

        }

        /// <summary>
        /// Returns a block's bytes without its leading name string and NUL: for "DataPts" the skip
        /// is 8, so a 100-byte block yields 92 bytes. Only DataPts, FxdParams, KeyEvents, SupParams
        /// and GenParams are handled; any other ID returns null, and a null ID throws at Equals.
        /// </summary>
        public byte[] loadDataParams(string path, string blockID)
        {
            if (blockID.Equals("DataPts"))
            {
                byte[] byts = this.loadBlockParams(path, "DataPts");

                int skip = "DataPts\0".Length;

                // The ?. passes on the null that loadBlockParams returns on failure.
                return byts?.Skip(skip).Take(byts.Length - skip).ToArray();
            }

            if (blockID.Equals("FxdParams"))
            {
                byte[] byts = this.loadBlockParams(path, "FxdParams");

                int skip = "FxdParams\0".Length;

                return byts?.Skip(skip).Take(byts.Length - skip).ToArray();
            }

            if (blockID.Equals("KeyEvents"))
            {
                byte[] byts = this.loadBlockParams(path, "KeyEvents");

                int skip = "KeyEvents\0".Length;

                return byts?.Skip(skip).Take(byts.Length - skip).ToArray();
            }

            if (blockID.Equals("SupParams"))
            {
                byte[] byts = this.loadBlockParams(path, "SupParams");

                int skip = "SupParams\0".Length;

                return byts?.Skip(skip).Take(byts.Length - skip).ToArray();
            }
            if (blockID.Equals("GenParams"))
            {
                byte[] byts = this.loadBlockParams(path, "GenParams");

                int skip = "GenParams\0".Length;

                return byts?.Skip(skip).Take(byts.Length - skip).ToArray();
            }


            return null;

        }
        /// <summary>
        /// 提取指定BLOCK区块的字节流
        /// </summary>
        /// <param name="path"></param>
        /// <param name="blockID"></param>
        /// <returns></returns>
        public byte[] loadBlockParams(string path, string blockID)
        {
            try
            {
                int baseAddress = 0;

                int bodyCapacity = 0;

                // mapRead resets dataLength and listMap; if it returns null, this foreach throws
                // and the catch turns that into null.
                foreach (map m in this.mapRead(path))
                {
                    if (m.blockID == "Map")
                    {
                        // The Map block's size serves as the offset past the map, where the block
                        // bodies start.
                        baseAddress = m.size;
                    }
                    if (m.blockID == blockID)
                    {
                        // If the requested name was never found, bodyCapacity stays 0 and the
                        // method returns an empty array.
                        bodyCapacity = m.size;
                        if ("KeyEvents" == blockID)
                        {
                            // Side effect: the KeyEvents size is written to the static
                            // CompassTest.eventSize[0].
                            CompassTest.eventSize[0] = bodyCapacity;
                        }
                    }
                }

                using (binRead = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
                {
                    byte[] byts = new byte[this.dataLength];

                    binRead.Read(byts, 0, this.dataLength);

                    // Dropping the map first stops the name search below from matching the block's
                    // entry in the map instead of its body.
                    byte[] bufferBytes = byts.Skip(baseAddress).Take(this.dataLength - baseAddress).ToArray();

                    // Each block body begins with its own name, so this finds where the body
                    // starts, counted from the end of the map.
                    int bufferIndex = IndexOf(bufferBytes, Encoding.ASCII.GetBytes(blockID));

                    // Takes the full block size from the name onward, so the result still starts
                    // with the name, which loadDataParams removes. For example, with a 300-byte
                    // map and GenParams directly after it, this returns file bytes 300 to 300 +
                    // size - 1.
                    byte[] dataByts = bufferBytes.Skip(bufferIndex).Take(bodyCapacity).ToArray();

                    binRead.Close();
                    return dataByts;
                }
            }
            catch (Exception ex)
            {
                return null;
            }


        }

        /// <summary>
        /// Byte-by-byte search that returns the first index where searchBytes occurs in srcBytes.
        /// It returns -1 when either array is null or empty, when the pattern is longer than the
        /// source, or when there is no match. The loop stops at Length - searchBytes.Length so that
        /// i + j never runs past the end: a 10-byte source and a 3-byte pattern try starts 0 to 7.
        /// </summary>
        internal int IndexOf(byte[] srcBytes, byte[] searchBytes)
        {
            if (srcBytes == null) { return -1; }
            if (searchBytes == null) { return -1; }
            if (srcBytes.Length == 0) { return -1; }
            if (searchBytes.Length == 0) { return -1; }
            if (srcBytes.Length < searchBytes.Length) { return -1; }
            for (int i = 0; i < srcBytes.Length - searchBytes.Length + 1; i++)
            {
                if (srcBytes[i] == searchBytes[0])
                {
                    if (searchBytes.Length == 1) { return i; }
                    bool flag = true;
                    for (int j = 1; j < searchBytes.Length; j++)
                    {
                        if (srcBytes[i + j] != searchBytes[j])
                        {
                            flag = false;
                            break;
                        }
                    }
                    if (flag) { return i; }
                }
            }
            return -1;
        }

    }
}
