// Stand-in for Unity namespaces that game files import but take nothing from (the engine is
// not here). A namespace exists in a referenced assembly only if it holds a type.
namespace UnityEngine.Networking
{
    static class NamespacePlaceholder { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    static class NamespacePlaceholder { }
}

// A store SDK's namespace that GameModeMana.cs imports and takes nothing from.
namespace Stores
{
    static class NamespacePlaceholder { }
}

// Namespaces that game-scene files import and take nothing from: the ootii message dispatcher
// (Popup_QuaveVex_Select_GameType), two of the game's packet libraries (QuaveVexInfo.GameData) and
// SetTittleParameterUI's jalrolix.
namespace com.ootii.Messages
{
    static class NamespacePlaceholder { }
}

namespace NPacket
{
    static class NamespacePlaceholder { }
}

namespace NFrameClass
{
    static class NamespacePlaceholder { }
}

namespace jalrolix
{
    static class NamespacePlaceholder { }
}

// Namespaces the member-info screens import and take nothing from.
namespace SyteLor
{
    static class NamespacePlaceholder { }
}

namespace DefaultCollections
{
    static class NamespacePlaceholder { }
}

// A library that UpdateAPK and the tutorial screens import and take nothing from (the APK download
// codes they use are the game's own, in ObnoTro.Asset).
namespace KerberosSigned
{
    static class NamespacePlaceholder { }
}
