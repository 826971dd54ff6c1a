namespace NorraTia.Entity
{
    /// <summary>
    /// Holds login and session values as static fields shared across the whole process; each one
    /// starts as an empty string rather than null.
    /// </summary>
    public static class publicAccessToken
    {
        public static string access_token = "";
        public static string customer_code = "";
        public static string Username = "";
        public static string userid = "";
        public static string Password = "";
        public static string auth = "";
        public static string depart = "";

    }
}
