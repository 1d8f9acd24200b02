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
