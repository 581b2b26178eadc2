// Stand-in for packages src names only in `using` lines (Photon, Rewired, SRF, Doozy, Cinemachine, MagicaCloth, UIEffects, ProCamera2D,
// Heat UI, EPOOutline, Unity.Profiling, BBOnlineSDK, UI Extensions, Post Processing v2, the older Stove SDK namespaces):
// C# needs a namespace to hold at least one type for `using X;` to compile, so each gets one empty type and nothing else.

namespace Photon.Pun
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Photon.Realtime
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Photon.Pun.Demo.Cockpit
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Rewired
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace SRF
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Doozy.Engine
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Doozy.Engine.UI
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Cinemachine
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace MagicaCloth
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Coffee.UIEffects
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Com.LuisPedroFonseca.ProCamera2D
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Michsky.UI.Heat
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace EPOOutline
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace Unity.Profiling
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace BBOnlineSDK
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace UnityEngine.UI.Extensions
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK.Callback
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK.Config
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK.Payment
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK.Payment.Request
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK.Payment.Response
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK.ProductFilter
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}

namespace StoveSDK.Transaction
{
    /// <summary>Keeps the namespace in existence for src's using directive; holds nothing.</summary>
    internal static class NamespaceAnchor
    {
    }
}
