using UnityEngine;

namespace ObnoTro
{
    /// <summary>
    /// The game's settings store: every value is kept through PlayerPrefs under the given key.
    /// Init (SplashUI.Awake calls it) keeps nothing; the secret key it is given is not used.
    /// </summary>
    public static class SecurityPlayerPrefs
    {
        public static void Init(string secretKey)
        {
        }

        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public static string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public static void DelKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
}
