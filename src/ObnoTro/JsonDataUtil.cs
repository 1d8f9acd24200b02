using LitJson;

namespace ObnoTro
{
    /// <summary>
    /// Typed reads of one member of a LitJson object. A missing key throws, as LitJson does.
    /// </summary>
    public static class JsonDataUtil
    {
        public static string GetString(JsonData json, string key)
        {
            JsonData value = json[key];
            return value == null ? null : value.ToString();
        }

        public static int GetInt(JsonData json, string key)
        {
            JsonData value = json[key];
            if (value.IsInt) return (int)value;
            if (value.IsLong) return (int)(long)value;
            return int.Parse(value.ToString());
        }

        public static long GetLong(JsonData json, string key)
        {
            JsonData value = json[key];
            if (value.IsLong) return (long)value;
            if (value.IsInt) return (int)value;
            return long.Parse(value.ToString());
        }
    }
}
