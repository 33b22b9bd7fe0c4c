// Stand-ins for namespaces the scripts name only in using lines: the engine's UI module and three
// outside plug-ins. Nothing in them is used.
namespace UnityEngine.UI { }
namespace P31RestKit { }
namespace mPack { }
namespace PreviewLabs { }
