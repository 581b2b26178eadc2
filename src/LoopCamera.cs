using UnityEngine;

public class LoopCamera : MonoBehaviour
{
    public Color Fog;
    #region Methods

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Reapplies the fog colour every frame so it overrides other changes to the render
        // settings.
        RenderSettings.fogColor = Fog;
    }
    #endregion
}
