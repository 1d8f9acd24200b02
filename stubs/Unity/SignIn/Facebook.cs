// Stand-in for the Facebook SDK for Unity (Facebook.Unity, 7.x API; the SDK and Facebook are not
// here): the calls the game's Interface_Facebook (src/Interface_Facebook.cs) makes: FB.Init,
// FB.IsInitialized, FB.ActivateApp, FB.LogInWithReadPermissions (ILoginResult, AccessToken),
// FB.IsLoggedIn and FB.API("/me?fields=id,name", HttpMethod.GET, ...) (IGraphResult).
// Plain: the login signs in the fixed local test user of UnityStandIn.SignIn (id and name from
// this machine); answers come on a later frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityStandIn;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE,
    }

    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult
    {
    }

    public class AccessToken
    {
        internal AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions)
        {
            TokenString = tokenString;
            UserId = userId;
            ExpirationTime = expirationTime;
            Permissions = permissions;
            LastRefresh = DateTime.UtcNow;
        }

        /// <summary>The token of the logged-in user, or null.</summary>
        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }
        public string UserId { get; private set; }
        public DateTime ExpirationTime { get; private set; }
        public IEnumerable<string> Permissions { get; private set; }
        public DateTime? LastRefresh { get; private set; }
    }

    public static class FB
    {
        static bool s_Initialized;
        static int s_Gen;

        public static bool IsInitialized => s_Initialized;

        public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

        /// <summary>Initialises the SDK; onInitComplete runs on a later frame.</summary>
        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            // The onHideUnity and authResponse arguments are ignored in this stub, while the SDK
            // calls onHideUnity whenever its own interface hides or shows the game.
            int gen = s_Gen;
            Later.After(0f, () =>
            {
                if (gen != s_Gen) return;
                s_Initialized = true;
                onInitComplete?.Invoke();
            });
        }

        /// <summary>Logs an app activation (nothing to do here).</summary>
        public static void ActivateApp()
        {
            RequireInit();
        }

        /// <summary>Logs the test user in (or, with UnityStandIn.SignIn.FacebookSignsIn off, the user
        /// cancels); the callback runs on a later frame.</summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            RequireInit();
            List<string> granted = new List<string>(permissions ?? new[] { "public_profile" });
            int gen = s_Gen;
            Later.After(SignIn.AnswerDelay, () =>
            {
                if (gen != s_Gen) return;
                Result result;
                if (!SignIn.FacebookSignsIn)
                {
                    AccessToken.CurrentAccessToken = null;
                    result = new Result(null, true, Json.Object(("cancelled", true)), new Dictionary<string, object> { { "cancelled", true } });
                }
                else
                {
                    string userId = SignIn.FacebookUserId;
                    DateTime expires = DateTime.UtcNow.AddDays(60);
                    string token = "EAAStandIn" + Phone.MachineHash("facebook-token/" + userId).ToString("x16", CultureInfo.InvariantCulture);
                    AccessToken.CurrentAccessToken = new AccessToken(token, userId, expires, granted);
                    long expiry = new DateTimeOffset(expires).ToUnixTimeSeconds();
                    string perms = string.Join(",", granted);
                    result = new Result(null, false,
                        Json.Object(("user_id", userId), ("access_token", token), ("expiration_timestamp", expiry), ("granted_permissions", perms)),
                        new Dictionary<string, object>
                        {
                            { "user_id", userId }, { "access_token", token }, { "expiration_timestamp", expiry }, { "granted_permissions", perms },
                        });
                    result.AccessToken = AccessToken.CurrentAccessToken;
                }
                callback?.Invoke(result);
            });
        }

        /// <summary>The Graph API for the logged-in user: GET "me" or "/me" with "?fields=" among
        /// id and name answers those fields; anything else, or no login,
        /// answers with an Error. The callback runs on a later frame.</summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            // The formData argument is ignored in this stub, while the SDK sends it as the
            // request's parameters.
            RequireInit();
            int gen = s_Gen;
            Later.After(SignIn.AnswerDelay, () =>
            {
                if (gen != s_Gen) return;
                callback?.Invoke(Graph(query, method));
            });
        }

        static Result Graph(string query, HttpMethod method)
        {
            if (!IsLoggedIn)
                return Error("(#104) An access token is required to request this resource.");
            string path = query ?? string.Empty;
            string fields = "id,name";
            int q = path.IndexOf('?');
            if (q >= 0)
            {
                foreach (string part in path.Substring(q + 1).Split('&'))
                    if (part.StartsWith("fields=", StringComparison.Ordinal)) fields = Uri.UnescapeDataString(part.Substring(7));
                path = path.Substring(0, q);
            }
            if (method != HttpMethod.GET || path.Trim('/') != "me")
                return Error("(#803) Unsupported request on the stand-in Graph API: " + method + " " + query);

            string name = SignIn.FacebookUserName ?? string.Empty;
            List<(string, object)> pairs = new List<(string, object)>();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            foreach (string raw in fields.Split(','))
            {
                string f = raw.Trim();
                object value;
                switch (f)
                {
                    case "id": value = AccessToken.CurrentAccessToken.UserId; break;
                    case "name": value = name; break;
                    // Fields other than id and name are dropped without an error in this stub,
                    // while the Graph API answers permitted fields such as email and rejects
                    // fields that do not exist.
                    default: continue;
                }
                pairs.Add((f, value));
                dic[f] = value;
            }
            if (!dic.ContainsKey("id"))
            {
                pairs.Add(("id", AccessToken.CurrentAccessToken.UserId));
                dic["id"] = AccessToken.CurrentAccessToken.UserId;
            }
            return new Result(null, false, Json.Object(pairs.ToArray()), dic);
        }

        static Result Error(string message)
        {
            return new Result(message, false, Json.Object(("error", message)), null);
        }

        static void RequireInit()
        {
            if (!s_Initialized) throw new InvalidOperationException("Facebook object is not yet loaded. Did you call FB.Init()?");
        }

        internal static void ResetStandIn()
        {
            s_Gen++;
            s_Initialized = false;
            AccessToken.CurrentAccessToken = null;
        }

        sealed class Result : ILoginResult, IGraphResult
        {
            public Result(string error, bool cancelled, string raw, IDictionary<string, object> dic)
            {
                Error = error;
                Cancelled = cancelled;
                RawResult = raw;
                ResultDictionary = dic;
            }

            public string Error { get; }
            public IDictionary<string, object> ResultDictionary { get; }
            public string RawResult { get; }
            public bool Cancelled { get; }
            public AccessToken AccessToken { get; set; }
        }
    }
}
