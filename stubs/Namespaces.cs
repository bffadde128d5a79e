// Stand-in: declarations of namespaces that the game's files import and never use (an input library,
// and editor/tool packages that are not part of this repository). A namespace needs a type in it to be
// carried into the compiled library, hence one empty internal marker each.
namespace Rewired { internal static class NamespaceMarker { } }
namespace CompleteRefrigerationTool { internal static class NamespaceMarker { } }
namespace MilatiaAPI.UI { internal static class NamespaceMarker { } }
namespace MilatiaAPI.Sound { internal static class NamespaceMarker { } }
namespace STB { internal static class NamespaceMarker { } }
namespace Buildings { internal static class NamespaceMarker { } }
