// Stand-in for the Unity engine (not Unity's code): namespaces that the scripts name and use nothing of.
namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.UI
{
}
