/*
 * Models a paged user response: user wraps a code, messages and one Data page, whose list holds
 * DataArray records, each carrying its roles.
 */
using System.Collections.Generic;

namespace NorraTia.Entity
{
    public class user
    {
        public int code { get; set; }
        public Data data { get; set; } 
        public string errorMessage { get; set; }
        public string message { get; set; }
    }
    public class Data
    {
        public int page { get; set; }
        public int pageSize { get; set; }
        public int totalCount { get; set; }
        public int pageCount { get; set; }
        public string order { get; set; }
        public List<DataArray> data { get; set; }
    }
    public class DataArray
    {
        public string tureName { get; set; }
        public string userName { get; set; }
        public string phoneNumber { get; set; }
        /// <summary>
        /// Each user may hold several Roles; a role's id is a string, while the user's own id and
        /// orgId are integers.
        /// </summary>
        public List<Roles> roles { get; set; }

        public int orgId { get; set; }

        public string orgName { get; set; }

        public bool lockoutEnabled { get; set; }
        public string description { get; set; }
        /// <summary>
        /// lockoutEnd is kept as text, not a date, so any time comparison needs parsing first;
        /// lockoutEnabled is a separate flag.
        /// </summary>
        public string lockoutEnd { get; set; }
        public string weChatOpenId { get; set; }
        public int id { get; set; }
        public string extendFields { get; set; }
    }
    public class Roles
    {
        public string id { get; set; }
        public string name { get; set; }

    }
}
