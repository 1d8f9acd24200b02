// Stand-in for the Google Play Games plugin for Unity (0.9.x API; the plugin and Google's
// services are not here), written from its callers src/Interface_GPGS.cs and src/MainMenu.cs.
// Plain: PlayGamesPlatform.Activate makes it Social.Active, and its local user's Authenticate
// signs in the fixed local test user of UnityStandIn.SignIn (id, name and e-mail from this
// machine) on a later frame, so the game's own login path runs.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityStandIn;

namespace GooglePlayGames.BasicApi
{
    public struct PlayGamesClientConfiguration
    {
        public bool RequireGooglePlus { get; private set; }

        public class Builder
        {
            bool m_RequireGooglePlus;

            public Builder RequireGooglePlus()
            {
                m_RequireGooglePlus = true;
                return this;
            }

            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration { RequireGooglePlus = m_RequireGooglePlus };
            }
        }
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    // Imported by Interface_GPGS.cs; nothing from it is used.
    static class NamespacePlaceholder { }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform s_Instance;
        static PlayGamesClientConfiguration s_Configuration;

        readonly PlayGamesLocalUser m_LocalUser;

        PlayGamesPlatform() { m_LocalUser = new PlayGamesLocalUser(); }

        static PlayGamesPlatform Instance => s_Instance ?? (s_Instance = new PlayGamesPlatform());

        public static bool DebugLogEnabled { get; set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            s_Configuration = configuration;
        }

        /// <summary>Makes Google Play Games the Social platform.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => m_LocalUser;

        public void SignOut()
        {
            m_LocalUser.SignOut();
        }

        internal static void ResetStandIn()
        {
            if (s_Instance != null) s_Instance.m_LocalUser.SignOut();
            if (s_Instance != null && ReferenceEquals(Social.Active, s_Instance)) Social.Active = null;
            s_Instance = null;
            s_Configuration = default(PlayGamesClientConfiguration);
            DebugLogEnabled = false;
        }
    }

    public class PlayGamesLocalUser : ILocalUser
    {
        bool m_Authenticated;
        string m_Id = string.Empty, m_Name = string.Empty, m_Email = string.Empty;
        int m_Gen;

        internal PlayGamesLocalUser() { }

        public bool authenticated => m_Authenticated;
        public string id => m_Id;
        public string userName => m_Name;
        /// <summary>The signed-in user's e-mail; empty until signed in.</summary>
        public string Email => m_Email;

        /// <summary>Answers on a later frame: true with the test user signed in, or false when
        /// UnityStandIn.SignIn.GoogleSignsIn is off.</summary>
        public void Authenticate(Action<bool> callback)
        {
            int gen = ++m_Gen;
            Later.After(SignIn.AnswerDelay, () =>
            {
                if (gen != m_Gen) return;
                bool ok = SignIn.GoogleSignsIn;
                if (ok)
                {
                    m_Authenticated = true;
                    m_Id = SignIn.GoogleUserId ?? string.Empty;
                    m_Name = SignIn.GoogleUserName ?? string.Empty;
                    m_Email = SignIn.GoogleEmail ?? string.Empty;
                    if (PlayGamesPlatform.DebugLogEnabled) Debug.Log(" *** [Play Games Plugin] signed in as " + m_Name + " (" + m_Id + ")");
                }
                else if (PlayGamesPlatform.DebugLogEnabled)
                {
                    Debug.Log(" *** [Play Games Plugin] sign-in failed");
                }
                callback?.Invoke(ok);
            });
        }

        internal void SignOut()
        {
            m_Gen++;
            m_Authenticated = false;
            m_Id = m_Name = m_Email = string.Empty;
        }
    }
}
