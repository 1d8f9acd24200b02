// Stand-in for Unity's Social API (the engine and the sign-in services are not here): the
// default local user never signs in; Authenticate calls back with false. A sign-in stand-in may
// replace Social.Active.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
    }

    class LocalPlatform : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            public string userName { get { return ""; } }
            public string id { get { return ""; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { if (callback != null) callback(false); }
        }

        public ILocalUser localUser { get; } = new LocalUser();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        static ISocialPlatform s_Active;

        public static ISocialPlatform Active
        {
            get { return s_Active ?? (s_Active = new LocalPlatform()); }
            set { s_Active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }
    }
}
