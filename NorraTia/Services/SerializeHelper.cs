/*
 * Thin static wrappers over Newtonsoft.Json's SerializeObject and DeserializeObject<T>, called
 * with default settings.
 */
using System;
using Newtonsoft.Json;

namespace NorraTia.Services
{
    public class SerializeHelper
    {
        public static String Serialize(Object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static T Deserialize<T>(String json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
