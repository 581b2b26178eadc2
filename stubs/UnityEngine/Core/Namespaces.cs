// Stand-in for Unity's UnityEngine (engine runtime): namespaces src names only in using directives.
namespace UnityEngine.AI
{
	internal static class CoreNamespacePlaceholder
	{
	}
}

namespace UnityEngine.Networking
{
	internal static class CoreNamespacePlaceholder
	{
	}
}

namespace UnityEngine.Playables
{
	internal static class CoreNamespacePlaceholder
	{
	}
}

namespace UnityEngine.Rendering
{
	internal static class CoreNamespacePlaceholder
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	internal static class CoreNamespacePlaceholder
	{
	}
}

namespace UnityEngine.Serialization
{
	internal static class CoreNamespacePlaceholder
	{
	}
}
