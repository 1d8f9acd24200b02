// Not a Unity type: the host's and the tests' knobs on the sign-in stand-ins (Google Play Games and
// the Facebook SDK; the services are not here). Both sign in one fixed local test user whose id,
// name (and, for Google, e-mail) derive from this machine, so the game's own login path runs; a
// test may change the user or make the sign-in fail.
using System.Globalization;

namespace UnityStandIn
{
    public static class SignIn
    {
        /// <summary>Google Play Games: Authenticate succeeds (default) or answers false.</summary>
        public static bool GoogleSignsIn { get; set; } = true;
        public static string GoogleUserId { get; set; } = DefaultGoogleId();
        public static string GoogleUserName { get; set; } = Phone.MachineUser();
        public static string GoogleEmail { get; set; } = DefaultEmail();

        /// <summary>Facebook: the login succeeds (default) or is cancelled by the user.</summary>
        public static bool FacebookSignsIn { get; set; } = true;
        public static string FacebookUserId { get; set; } = DefaultFacebookId();
        public static string FacebookUserName { get; set; } = Phone.MachineUser();

        /// <summary>Seconds before a sign-in service answers.</summary>
        public const float AnswerDelay = 0.3f;

        // Google Play Games player ids look like "g" and 20 digits; Facebook app-scoped ids are 16 digits.
        static string DefaultGoogleId() => "g" + Phone.MachineHash("google").ToString("D20", CultureInfo.InvariantCulture);
        static string DefaultFacebookId() => (1000000000000000UL + Phone.MachineHash("facebook") % 9000000000000000UL).ToString(CultureInfo.InvariantCulture);
        static string DefaultEmail() => Phone.MachineUser().ToLowerInvariant() + "@" + System.Environment.MachineName.ToLowerInvariant() + ".local";

        /// <summary>Back to the machine's test user and working sign-ins; signs both services out.</summary>
        public static void Reset()
        {
            GoogleSignsIn = true;
            GoogleUserId = DefaultGoogleId();
            GoogleUserName = Phone.MachineUser();
            GoogleEmail = DefaultEmail();
            FacebookSignsIn = true;
            FacebookUserId = DefaultFacebookId();
            FacebookUserName = Phone.MachineUser();
            GooglePlayGames.PlayGamesPlatform.ResetStandIn();
            Facebook.Unity.FB.ResetStandIn();
        }
    }
}
