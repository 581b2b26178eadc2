// Namespaces of the game that src names only in a using line (Map, BattleEnum, DebugModeMenu,
// DialogueParser, SO, Film, UI2D, Botanist, PicoTool, A2Pad.Helper). C# only knows a namespace once
// a type is declared in it, so each holds one empty internal class and nothing else.

namespace Map
{
	internal static class NamespaceMarker
	{
	}
}

namespace BattleEnum
{
	internal static class NamespaceMarker
	{
	}
}

namespace DebugModeMenu
{
	internal static class NamespaceMarker
	{
	}
}

namespace DialogueParser
{
	internal static class NamespaceMarker
	{
	}
}

namespace SO
{
	internal static class NamespaceMarker
	{
	}
}

namespace Film
{
	internal static class NamespaceMarker
	{
	}
}

namespace UI2D
{
	internal static class NamespaceMarker
	{
	}
}

namespace Botanist
{
	internal static class NamespaceMarker
	{
	}
}

namespace PicoTool
{
	internal static class NamespaceMarker
	{
	}
}

namespace A2Pad.Helper
{
	internal static class NamespaceMarker
	{
	}
}
