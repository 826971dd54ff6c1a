/*
 * Keeps date, time, barcode and QR text in static strings shared across the process; they are
 * reached as uploadData.UploadData and start empty.
 */
namespace NorraTia.Entity
{
    class uploadData
    {
        public static class UploadData
        {
            public static string Date = "";
            public static string Time = "";
            public static string Barcode = "";
            public static string QR = "";
        }
    }
}
