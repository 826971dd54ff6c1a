/*
 * Reads a binary trace file made of named blocks (Map, GenParams, SupParams, FxdParams, KeyEvents,
 * LnkParams, DataPts, Cksum) into an odtrDataSet. mapRead scans the start of the file for each
 * block name and records its size. loadBlockParams uses those sizes to cut one block's bytes out
 * of the file, and loadDataParams strips the block name before the typed parsers decode fields at
 * fixed little-endian offsets. FxdParams stores the DS and GI values that DataPts, KeyEvents and
 * chartXDistance read afterwards, so it must run first, as dataSet arranges. The fixed-parameter,
 * trace and event decoders and both chart values give null or NaN unless the constructor received
 * the expected key.
 */
namespace odtr2sor
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    public class OTDRFiles
    {
      
    private BinaryWriter binWrite;       
    /// <summary>
    /// Reader shared by mapRead and loadBlockParams; each opens it in a using block, so it is
    /// disposed when that method finishes.
    /// </summary>
    private BinaryReader binRead;
    /// <summary>
    /// Rebuilt from scratch on every mapRead call.
    /// </summary>
    private List<BlockMap> listMap;
    /// <summary>
    /// Sum of the sizes of all blocks mapRead found; loadBlockParams reads this many bytes from the
    /// file start, so it only matches the file from the latest mapRead.
    /// </summary>
    private int dataLength;
    /// <summary>
    /// Starts as a path in the working directory; mapRead overwrites it with the path it is given.
    /// </summary>
    private string otdrBinFileName = Environment.CurrentDirectory + @"\otdr.sor";
    /// <summary>
    /// Set by FxdParams from the fixed-parameter block and 0 until then; DataPts, KeyEvents and
    /// chartXDistance all divide by GI and multiply by DS.
    /// </summary>
    private int DS;
    private int GI;
    /// <summary>
    /// Set only by the constructor; gates the parsing methods and chart values.
    /// </summary>
    private bool control = false;

    /// <summary>
    /// Static, so shared by every instance; element 0 holds the KeyEvents block size from the
    /// latest loadBlockParams call for that block.
    /// </summary>
    public static List<long> eventSize = new List<long>() { 0 };
    /// <summary>
    /// Enables the gated methods only when the key equals the fixed string below; any other key,
    /// including null, leaves control false.
    /// </summary>
    public OTDRFiles(string key) {
        if (key == "kjhHGbvc") 
        {
            control = true;
        }
        
    }

    //map Read OTDR Data file
    private List<BlockMap> mapRead(string filePath)
    {
        // Reads only the first 1024 bytes and searches them for each block name; each name found
        // yields a BlockMap with the name's position as address and the size read right after it.
        // dataLength is reset and summed over those sizes. Each search finds only the first match
        // in the buffer. Returns null when "Map" is absent or when anything throws.
        try
        {
            listMap = new List<BlockMap>();
            dataLength = 0;
            otdrBinFileName = filePath;
            // A file shorter than 1024 bytes leaves the rest of this buffer zero.
            byte[] data = new byte[1024];
            using (binRead = new BinaryReader(new FileStream(otdrBinFileName, FileMode.Open, FileAccess.Read)))
            {
                binRead.Read(data, 0, data.Length);

                int mapIndex = IndexOf(data, Encoding.ASCII.GetBytes("Map"));

                if (mapIndex != -1)
                {
                    BlockMap mapBlock = new BlockMap();
                    mapBlock.address = mapIndex;
                    mapBlock.blockID = "Map";
                    byte[] mapSizeBytes = new byte[2];

                    // The size field begins three bytes past the end of the name; for "Map" at
                    // address 0 it is bytes 6 and 7, decoded by BitConverter in the machine's byte
                    // order.
                    Array.Copy(data, mapIndex + "Map".Length + 3, mapSizeBytes, 0, 2);
                    mapBlock.Size = BitConverter.ToUInt16(mapSizeBytes, 0);
                    dataLength += mapBlock.Size; // loadBlockParams reads from the file's start, so the map counts too
                    listMap.Add(mapBlock);


                    int genIndex = IndexOf(data, Encoding.ASCII.GetBytes("GenParams"));
                    if (genIndex != -1)
                    {
                        BlockMap maps = new BlockMap();
                        maps.address = genIndex;
                        maps.blockID = "GenParams";
                        byte[] mapSizeByte = new byte[2];

                        Array.Copy(data, genIndex + "GenParams".Length + 3, mapSizeByte, 0, 2);
                        maps.Size = BitConverter.ToUInt16(mapSizeByte, 0);
                        dataLength += maps.Size;
                        listMap.Add(maps);
                    }

                    int supIndex = IndexOf(data, Encoding.ASCII.GetBytes("SupParams"));
                    if (supIndex != -1)
                    {
                        BlockMap maps = new BlockMap();
                        maps.address = supIndex;
                        maps.blockID = "SupParams";
                        byte[] mapSizeByte = new byte[2];

                        Array.Copy(data, supIndex + "SupParams".Length + 3, mapSizeByte, 0, 2);
                        maps.Size = BitConverter.ToUInt16(mapSizeByte, 0);
                        dataLength += maps.Size;
                        listMap.Add(maps);
                    }

                    int fxdIndex = IndexOf(data, Encoding.ASCII.GetBytes("FxdParams"));
                    if (fxdIndex != -1)
                    {
                        BlockMap maps = new BlockMap();
                        maps.address = fxdIndex;
                        maps.blockID = "FxdParams";
                        byte[] mapSizeByte = new byte[2];

                        Array.Copy(data, fxdIndex + "FxdParams".Length + 3, mapSizeByte, 0, 2);
                        maps.Size = BitConverter.ToUInt16(mapSizeByte, 0);
                        dataLength += maps.Size;
                        listMap.Add(maps);
                    }


                    int keyIndex = IndexOf(data, Encoding.ASCII.GetBytes("KeyEvents"));
                    if (keyIndex != -1)
                    {
                        BlockMap maps = new BlockMap();
                        maps.address = keyIndex;
                        maps.blockID = "KeyEvents";
                        byte[] mapSizeByte = new byte[2];

                        Array.Copy(data, keyIndex + "KeyEvents".Length + 3, mapSizeByte, 0, 2);
                        maps.Size = BitConverter.ToUInt16(mapSizeByte, 0);
                        dataLength += maps.Size;
                        listMap.Add(maps);
                    }

                    int lnkIndex = IndexOf(data, Encoding.ASCII.GetBytes("LnkParams"));
                    if (lnkIndex != -1)
                    {
                        BlockMap maps = new BlockMap();
                        maps.address = lnkIndex;
                        maps.blockID = "LnkParams";
                        byte[] mapSizeByte = new byte[2];

                        Array.Copy(data, lnkIndex + "LnkParams".Length + 3, mapSizeByte, 0, 2);
                        maps.Size = BitConverter.ToUInt16(mapSizeByte, 0);
                        dataLength += maps.Size;
                        listMap.Add(maps);
                    }

                    int dataIndex = IndexOf(data, Encoding.ASCII.GetBytes("DataPts"));
                    if (dataIndex != -1)
                    {
                        BlockMap maps = new BlockMap();
                        maps.address = dataIndex;
                        maps.blockID = "DataPts";
                        // Unlike the other blocks, the DataPts size is taken as four bytes.
                        byte[] mapSizeByte = new byte[4];

                        Array.Copy(data, dataIndex + "DataPts".Length + 3, mapSizeByte, 0, 4);
                        maps.Size = BitConverter.ToInt32(mapSizeByte, 0);
                        dataLength += maps.Size;
                        listMap.Add(maps);
                    }

                    int cksumIndex = IndexOf(data, Encoding.ASCII.GetBytes("Cksum"));
                    if (cksumIndex != -1)
                    {
                        BlockMap maps = new BlockMap();
                        maps.address = cksumIndex;
                        maps.blockID = "Cksum";
                        byte[] mapSizeByte = new byte[2];

                        Array.Copy(data, cksumIndex + "Cksum".Length + 3, mapSizeByte, 0, 2);
                        maps.Size = BitConverter.ToUInt16(mapSizeByte, 0);
                        dataLength += maps.Size;
                        listMap.Add(maps);
                    }

                    binRead.Close();

                    return listMap;
                }
                else
                {
                    binRead.Close();
                    return null;
                }
            }
        }
        catch (Exception)
        {
            // Any exception, such as a missing file or a size field running past the buffer's end,
            // ends in null.
            return null;
        } 
    }

    /// <summary>
    /// Returns a block's bytes with the leading name and one more byte removed; for "DataPts" that
    /// drops the first 8 bytes. Only these five names are handled, and any other yields null. A
    /// null block passes through as null because ?. skips the rest of the chain, including
    /// data.Length.
    /// </summary>
    private byte[] loadDataParams(string path, string blockID)
    {
        if (blockID.Equals("DataPts"))
        {
            byte[] data = loadBlockParams(path, "DataPts");
            int dataStart = "DataPts".Length + 1;        // 数据点起始点
            return data?.Skip(dataStart).Take(data.Length - dataStart).ToArray();
        }
        else if (blockID.Equals("FxdParams"))
        {
            byte[] data = loadBlockParams(path, "FxdParams");
            int dataStart = "FxdParams".Length + 1;				//DataStart
            return data?.Skip(dataStart).Take(data.Length - dataStart).ToArray();
        }
        else if (blockID.Equals("KeyEvents"))
        {
            byte[] data = loadBlockParams(path, "KeyEvents");
            int dataStart = "KeyEvents".Length + 1;         // 获取关键事件块的起始地址
            return data?.Skip(dataStart).Take(data.Length - dataStart).ToArray();
        }
        else if (blockID.Equals("SupParams"))
        {

            byte[] data = loadBlockParams(path, "SupParams");
            int dataStart = "SupParams".Length + 1;
            return data?.Skip(dataStart).Take(data.Length - dataStart).ToArray();
        }
        else if (blockID.Equals("GenParams"))
        {
            byte[] data = loadBlockParams(path, "GenParams");
            int dataStart = "GenParams".Length + 1;
            return data?.Skip(dataStart).Take(data.Length - dataStart).ToArray();
        }

        return null;
    }

    /// <summary>
    /// Runs mapRead again and picks the sizes of the Map block and of the requested block. It then
    /// reads dataLength bytes from the file start, drops the first mapSize bytes and returns
    /// dataSize bytes from the first occurrence of the name in what remains. As a result, a copy of
    /// the name inside the first mapSize bytes cannot match.
    /// </summary>
    private byte[] loadBlockParams(string path, string blockID)
    {
        try
        {

            int mapSize = 0;

            int dataSize = 0;

            
            // A null from mapRead throws here, and the catch turns that into null.
            foreach (BlockMap item in mapRead(path))
            {
                if (item.blockID == "Map")
                {
                    mapSize = item.Size;
                }
                // A name missing from the map leaves dataSize 0, so an empty array is returned.
                if (item.blockID == blockID)
                {
                    dataSize = item.Size;

                    //关键事件长度参数
                    if ("KeyEvents" == blockID)
                    {
                        eventSize[0]=dataSize;
                    }
                }
            }

            using (binRead = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
            {
                byte[] data = new byte[dataLength];
                // Read may return fewer bytes for a short file; the rest of the buffer stays zero.
                binRead.Read(data, 0, dataLength);
                byte[] dat = data.Skip(mapSize).Take(dataLength - mapSize).ToArray();
                // If the name is not found, i is -1; Skip with a negative count skips nothing, so
                // the bytes then start right after the map.
                int i = IndexOf(dat, Encoding.ASCII.GetBytes(blockID));
                byte[] dats = dat.Skip(i).Take(dataSize).ToArray();
                binRead.Close();
                return dats;
            }


        }
        catch (Exception)
        {
            return null;
        }

    }

    /// <summary>
    /// Naive byte search that returns the first index where searchBytes occurs in srcBytes, or -1.
    /// Null or empty inputs, or a pattern longer than the source, also give -1. Example: searching
    /// {1,2} in {0,1,2} returns 1.
    /// </summary>
    private int IndexOf(byte[] srcBytes, byte[] searchBytes)
    {
        if (srcBytes == null)
        {
            return -1;
        }
        if (searchBytes == null)
        {
            return -1;
        }
        if (srcBytes.Length == 0)
        {
            return -1;
        }
        if (searchBytes.Length == 0)
        {
            return -1;
        }
        if (srcBytes.Length < searchBytes.Length)
        {
            return -1;
        }
        // The bound stops at the last start where the whole pattern still fits, so srcBytes[i + j]
        // stays in range.
        for (int i = 0; i < srcBytes.Length - searchBytes.Length + 1; i++)
        {
            if (srcBytes[i] == searchBytes[0])
            {
                if (searchBytes.Length == 1)
                {
                    return i;
                }
                bool flag = true;
                for (int j = 1; j < searchBytes.Length; j++)
                {
                    if (srcBytes[i + j] != searchBytes[j])
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    //Get chartXmax
    public double chartXmax()
    {
        // Returns a fixed constant when enabled and NaN otherwise.
        if (!control)
        {
            return double.NaN;
        }
        return 1.0463550081743869D;
    }

    //Get chartXDistance
    public double chartXDistance()
    {
        // Uses the same spacing formula as DataPts: DS times 2.99792458, divided by GI/100000,
        // then by 1000000. With DS 100000 and GI 146800 that is 299792.458 / 1.468 / 1000000,
        // about 0.2042. The float cast rounds the product to single precision before the
        // divisions, and the result passes through its default string form via ToString and Parse.
        if (!control)
        {
            return double.NaN;
        }
        return (double.Parse(((float)(DS * 2.99792458) / (GI / 100000d) / 1000000).ToString()));
    }

    /// <summary>
    /// Returns a copy of the samples in which positive values are kept and each run of negative
    /// values is replaced with values just below the maximum. While in a run, index counts its
    /// negatives: the first 100 get maxData - (maxData + value)/40/index, and later ones get
    /// maxData. When a positive sample ends the run, every negative in it is rewritten as maxData -
    /// (maxData + value)/40 * j, where j is its distance back from the positive. Zero samples stay
    /// 0 and do not end a run; a run at the end of the data keeps its first values.
    /// </summary>
    private List<double> filters(double[] data)
    {
        if (!control)
        {
            return null;
        }
        double[] points = new double[data.Length];
        int index = 0;
        // Max throws on an empty array, so an empty sample list fails here.
        double maxData = data.Max();
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] > 0)
            {
                points[i] = data[i];
                if (index > 0)
                {
                    for (int j = index; j > 0; j--)
                    {
                        // Example: maxData 10 and samples -2, -2, 5; the run is first written as
                        // 9.8 and 9.9, and the 5 rewrites it to 9.6 and 9.8.
                        points[i - j] = maxData - ((maxData + data[i - j]) / 40 * j);
                    }
                    index = 0;
                }

            }

            else if (data[i] < 0)
            {
                if (index++ < 100)
                {
                    points[i] = (maxData - ((maxData + data[i]) / 40 * (1d / index)));
                }
                else
                {
                    points[i] = maxData;
                }

            }
        }
        return points.ToList<double>();
    }
    //DataPts
    private DataPts DataPts(string path,bool filter)
    {
        // Decodes the trace samples from the DataPts block body and needs at least 12 bytes. Bytes
        // 0-3 give the point count, 6-9 a count that is doubled into the sample byte length, 10-11
        // the scale factor, and samples follow from byte 12. These fields are assembled
        // little-endian by shifts, so host byte order does not affect them. pointSpacing uses DS
        // and GI, so FxdParams must have run first on the same file.
        if (!control)
        {
            return null;
        }
        byte[] params_data = loadDataParams(path, "DataPts");
        if (params_data == null || params_data.Length < 12)
        {
            return null;
        }
        int totalDataPoints = params_data[3] << 24 | params_data[2] << 16 | params_data[1] << 8 | params_data[0];    //数据点总数
        int scaleFactor = params_data[11] << 8 | params_data[10];                               //比例因子
        int dataByteLength = (params_data[9] << 24 | params_data[8] << 16 | params_data[7] << 8 | params_data[6]) * 2;    //数据点块字节数
        // Take stops at the array end, so a length larger than the data just yields fewer samples.
        byte[] sampleBytes = params_data.Skip(12).Take(dataByteLength).ToArray();
        double pointSpacing = double.Parse(((float)(DS * 2.99792458) / (GI / 100000d) / 1000000).ToString());
        List<double> pointList = new List<double>();
        List<double> samples = new List<double>();
        // Each even index starts a two-byte sample, read as a signed 16-bit value by BitConverter,
        // negated and divided by 1000: bytes 0x10, 0x27 give 10000 on a little-endian host and so
        // -10. With an odd byte count, the read at the last lone byte throws and is skipped.
        for (int i = 0; i < sampleBytes.Length; i++)
        {
            if (i % 2 == 0)
            {
                try
                {
                    samples.Add(-BitConverter.ToInt16(sampleBytes, i) / 1000f);
                }
                catch { continue; }
            }
        }
        if (filter)
        {
            pointList.AddRange(filters(samples.ToArray()));
        }
        else
        {
            pointList.AddRange(samples);
        }
        return new DataPts {TotalDataPoints= totalDataPoints, ScaleFactor= scaleFactor, DataByteLength= dataByteLength, points= pointList, PointSpacing= pointSpacing };
    }
    //FxdParams
    private FxdParams FxdParams(string path)
    {
        // Reads fixed parameters from the block body and needs at least 32 bytes. It takes
        // DateTimeStamp at 0-3, AcquisitionWavelength at 6-7, TestPulseWidth at 16-17,
        // PulseWidthUnits at 18-19, DS at 20-23 and GI at 28-31, each little-endian; a top byte of
        // 0x80 or more makes a four-byte value negative. It also stores DS and GI in the instance
        // fields that later spacing and distance calculations read. On a null or short block they
        // keep their earlier values.
        if (!control)
        {
            return null;
        }
        byte[] params_data = loadDataParams(path, "FxdParams");
        if (params_data == null || params_data.Length < 32)
        {
            return null;
        }
        int dtd = params_data[3] << 24 | params_data[2] << 16 | params_data[1] << 8 | params_data[0];
        int aw = params_data[6 + 1] << 8 | params_data[6 + 0];
        int tpw = params_data[16 + 1] << 8 | params_data[16 + 0];
        int pwu = params_data[18 + 1] << 8 | params_data[18 + 0];
        DS = params_data[23] << 24 | params_data[22] << 16 | params_data[21] << 8 | params_data[20];
        GI = params_data[31] << 24 | params_data[30] << 16 | params_data[29] << 8 | params_data[28];
        return new FxdParams { DateTimeStamp=dtd, AcquisitionWavelength= aw, TestPulseWidth= tpw, PulseWidthUnits= pwu, GroupIndex= GI };
    }
    //KeyEvents
    private KeyEvents KeyEvents(string path,int languageIndex)
    {
        // Decodes the event table. The count comes from bytes 0-1, and each event is a record of
        // spaceLen bytes whose fields sit at offsets 4 to 43 from i * spaceLen. Per event it
        // derives a distance, an attenuation coefficient, splice loss, reflectance, type and mode
        // labels and a running loss total, then copies these lists into a KeyEvents object.
        // Distances use GI, so FxdParams must have run first. languageIndex picks entry 0 or 1 of
        // each label pair; other values throw once a label is looked up.
        if (!control)
        {
            return null;
        }
        byte[] params_data = loadDataParams(path, "KeyEvents");
        if (params_data == null || params_data.Length < 2)
        {
            return null;
        }
        int numberEvent = params_data[1] << 8 | params_data[0];     // 事件数

            int spaceLen = 0;
        // With several events the stride is found from the data, by counting from offset 3 up to
        // and including the first 0x02 byte past offset 42; a 0x02 at offset 45 gives 43. With no
        // such byte it becomes the remaining length, and with one event or none it is fixed at 43.
        if (numberEvent > 1)
        {
            for (int i = 3; i < params_data.Length; i++)
            {
                spaceLen += 1;
                if (params_data[i] == 0x02 && i > 42)
                {
                    break;
                }
            }
        }
        else
        {
            spaceLen = 43;
        }

        // Caps the count so the last record's highest byte, at its start plus 43, stays inside the
        // array: 130 bytes with stride 43 allow (130 - 44) / 43 + 1 = 3 events, the last starting
        // at 86 and ending at 129. Fewer than 44 bytes, or a zero stride, allow none.
        int eventCapacity = (spaceLen > 0 && params_data.Length >= 44) ? (params_data.Length - 44) / spaceLen + 1 : 0;
        if (numberEvent > eventCapacity)
        {
            numberEvent = eventCapacity;
        }

        int[] eventPts = new int[numberEvent];
        int[] attenuationCoefficients = new int[numberEvent];
        int[,] spliceLossBytes = new int[numberEvent, 2];
        int[,] reflectanceBytes = new int[numberEvent, 4];
        string[] eventCodes = new string[numberEvent];
        string[] lossTechniques = new string[numberEvent];
        int[,] markerLocations = new int[numberEvent, 5];
        List<double> position_distance = new List<double>();                //相对距离
        List<double> point_distance = new List<double>();                   //点距
        List<double> accVal = new List<double>();
        List<double> cumuLoss = new List<double>();                         //累计损耗
        List<double> reflectanceList = new List<double>();                    //后向反射
        List<double> spliceLossList = new List<double>();                   //拼接损耗
        List<string> eventTypeList = new List<string>();
        List<string> eventModeList = new List<string>();
        for (int i = 0; i < numberEvent; i++)
        {
            int keyEvent_dataStart = i * spaceLen;
            int event_dataPos = params_data[keyEvent_dataStart + 7] << 24 | params_data[keyEvent_dataStart + 6] << 16 | params_data[keyEvent_dataStart + 5] << 8 | params_data[keyEvent_dataStart + 4];
            eventPts[i] = event_dataPos;
            int attenuation = params_data[keyEvent_dataStart + 9] << 8 | params_data[keyEvent_dataStart + 8];
            attenuationCoefficients[i] = attenuation;
            spliceLossBytes[i, 0] = params_data[keyEvent_dataStart + 10];
            spliceLossBytes[i, 1] = params_data[keyEvent_dataStart + 11];
            reflectanceBytes[i, 0] = params_data[keyEvent_dataStart + 12];
            reflectanceBytes[i, 1] = params_data[keyEvent_dataStart + 13];
            reflectanceBytes[i, 2] = params_data[keyEvent_dataStart + 14];
            reflectanceBytes[i, 3] = params_data[keyEvent_dataStart + 15];
            // Six single ASCII bytes form the event code; only its first two characters are used,
            // to choose the type and mode labels below.
            eventCodes[i] = string.Format("{0}{1}{2}{3}{4}{5}", Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 16] }), Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 17] }), Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 18] }), Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 19] }), Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 20] }), Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 21] }));
            lossTechniques[i] = string.Format("{0}{1}", Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 22] }), Encoding.ASCII.GetString(new byte[1] { params_data[keyEvent_dataStart + 23] }));
            markerLocations[i, 0] = params_data[keyEvent_dataStart + 27] << 24 | params_data[keyEvent_dataStart + 26] << 16 | params_data[keyEvent_dataStart + 25] << 8 | params_data[keyEvent_dataStart + 24];
            markerLocations[i, 1] = params_data[keyEvent_dataStart + 31] << 24 | params_data[keyEvent_dataStart + 30] << 16 | params_data[keyEvent_dataStart + 29] << 8 | params_data[keyEvent_dataStart + 28];
            markerLocations[i, 2] = params_data[keyEvent_dataStart + 35] << 24 | params_data[keyEvent_dataStart + 34] << 16 | params_data[keyEvent_dataStart + 33] << 8 | params_data[keyEvent_dataStart + 32];
            markerLocations[i, 3] = params_data[keyEvent_dataStart + 39] << 24 | params_data[keyEvent_dataStart + 38] << 16 | params_data[keyEvent_dataStart + 37] << 8 | params_data[keyEvent_dataStart + 36];
            markerLocations[i, 4] = params_data[keyEvent_dataStart + 43] << 24 | params_data[keyEvent_dataStart + 42] << 16 | params_data[keyEvent_dataStart + 41] << 8 | params_data[keyEvent_dataStart + 40];
           
            string eventType = "";
            string eventMode = "";

            // A character outside these cases leaves the label empty.
            switch (eventCodes[i].Substring(0, 1))
            {
                case "0":
                    eventType = new string[2] { "非反射事件", "Non-Reflective Event" }[languageIndex];
                    break;
                case "1":
                    eventType = new string[2] { "反射事件", "Reflective Event" }[languageIndex];
                    break;
                case "2":
                    eventType = new string[2] { "弯折/剪切反射事件", "Saturated/Clipped Reflect-Event" }[languageIndex];
                    break;
            }
            eventTypeList.Add(eventType);
            switch (eventCodes[i].Substring(1, 1))
            {
                case "A":
                    eventMode = new string[2] { "用户添加", "User Added" }[languageIndex];
                    break;
                case "M":
                    eventMode = new string[2] { "用户置换", "User Relocated" }[languageIndex];
                    break;
                case "E":
                    eventMode = new string[2] { "光纤末端", "Fiber End" }[languageIndex];
                    break;
                case "F":
                    eventMode = new string[2] { "软件处理", "Software Found" }[languageIndex];
                    break;
                case "O":
                    eventMode = new string[2] { "超出范围", "Out Range" }[languageIndex];
                    break;
                case "D":
                    eventMode = new string[2] { "末端修改", "Modified Fiber End" }[languageIndex];
                    break;
                default:
                    break;
            }
            eventModeList.Add(eventMode);

            // Splice loss is a signed 16-bit value and reflectance a signed 32-bit value, built
            // from the bytes saved above and each scaled by 0.001 in float; bytes 0x64, 0x00 give
            // 100 and so about 0.1.
            double insertionLoss = BitConverter.ToInt16(new byte[2] { (byte)spliceLossBytes[i, 0], (byte)spliceLossBytes[i, 1] }, 0) * 0.001f;
            double reflectance = BitConverter.ToInt32(new byte[4] { (byte)reflectanceBytes[i, 0], (byte)reflectanceBytes[i, 1], (byte)reflectanceBytes[i, 2], (byte)reflectanceBytes[i, 3] }, 0) * 0.001f;
            spliceLossList.Add(insertionLoss);
            reflectanceList.Add(reflectance);
            // Distance is the position times 2.99792458, divided by GI/100000, then by 100000;
            // with position and GI both 146800 this gives 2.99792458.
            double d1 = event_dataPos * 2.99792458 / (GI / 100000d) / 100000;      // 相对距离
            position_distance.Add(d1);
            // Attenuation coefficient in thousandths: 350 becomes 0.35.
            double d2 = (double)attenuation / 1000;

            accVal.Add(d2);
            double fz = 0;                                  // 分段衰减
            double js = 0;                                  // 累计衰减
            // The first event keeps both segment length and running loss at 0, so its splice loss
            // is not added. Each later event adds coefficient times segment length plus splice
            // loss to the previous total: distances 0 and 2, coefficient 0.35 and splice loss 0.1
            // give 0.35 * 2 + 0.1 = 0.8.
            if (i > 0)
            {
                fz = d1 - position_distance[i - 1];
                js = d2 * fz + insertionLoss + cumuLoss[i - 1];
            }
            point_distance.Add(fz);
            cumuLoss.Add(js);
        }
        KeyEvents keyEvent = new KeyEvents();
        keyEvent.ListDistance.AddRange(position_distance);      // 相对距离
        keyEvent.ListSegmentDistance.AddRange(point_distance);  // 点距
        keyEvent.ListSegmentLoss.AddRange(cumuLoss);           // 累计损耗
        keyEvent.ListLoss.AddRange(spliceLossList);             // 拼接损耗
        keyEvent.ListReloss.AddRange(reflectanceList);            // 后向反射
        keyEvent.ListEventType1.AddRange(eventTypeList);
        keyEvent.ListEventType2.AddRange(eventModeList);
        keyEvent.listACIs.AddRange(accVal);
        return keyEvent;
    }

    /// <summary>
    /// Decodes the SupParams body with the system default encoding and splits it at each NUL
    /// character, so consecutive or trailing NULs produce empty strings. This method is not gated
    /// by the key.
    /// </summary>
    private string[] SupParams(string path)
    {
        byte[] supParams_data = loadDataParams(path, "SupParams");
        if (supParams_data == null)
        {
            return null;
        }
        return Encoding.Default.GetString(supParams_data).Split((char)0);
    }
    /// <summary>
    /// Returns the GenParams body bytes undecoded, also without the key check.
    /// </summary>
    private byte[] GenParams(string path)
    {
            return loadDataParams(path, "GenParams");
    }
    /// <summary>
    /// Object initializer members run in written order, so FxdParams sets DS and GI before DataPts
    /// and KeyEvents use them; reordering would leave those two with stale or zero values. Each
    /// member re-reads the file, running mapRead once per block. Without the key, fxdPs, dataPt and
    /// keyEvent are null, while supP and genP are still filled.
    /// </summary>
    public odtrDataSet dataSet(string path, bool filter, int languageIndex)
    {
            return
                new odtrDataSet
                {
                    fxdPs = FxdParams(path),
                    dataPt = DataPts(path,filter),
                    keyEvent = KeyEvents(path, languageIndex),
                    supP = SupParams(path),
                    genP = GenParams(path),
                };
    }
    }
}
