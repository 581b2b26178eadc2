// Stand-in for Steamworks.NET's SteamManager script (global namespace): no Steam client runs here, so it never initializes.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    /// <summary>Always false: SteamAPI is never started.</summary>
    public static bool Initialized
    {
        get { return false; }
    }
}
