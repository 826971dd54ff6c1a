/*
 * Describes one device setting as plain strings, including numeric-looking entries such as ports,
 * channel, wavelength range, spacing and step; converting and checking them is left to whatever
 * code reads this object.
 */
namespace NorraTia.Entity
{
    public class DeviceConfigs
    {
        public string DeviceName { get; set; }
        public string DeviceType { get; set; }

        public string DeviceID { get; set; }

        public string DeviceChannel { get; set; }

        public string DeviceTotal { get; set; }

        public string IOType { get; set; }

        public string IOPort { get; set; }

        public string IPAddress { get; set; }

        public string IPPort { get; set; }

        public string StartWaveLenght { get; set; }

        public string EndWaveLenght { get; set; }


        public string WaveLenghtSpace { get; set; }

        public string TestSetp { get; set; }


    }
}
