using UnityEngine;

/// <summary>
/// Hides the ally alignment panel while this object exists and restores it on destroy only if it
/// was visible at Start.
/// </summary>
public class HideUI : MonoBehaviour
{
    bool fieldalign;
    public bool FieldAlignAlly;
    // Start is called before the first frame update
    void Start()
    {
        if (FieldAlignAlly)
        {
            if (FieldSystem.instance.FieldAllyAlign.activeInHierarchy)
                fieldalign = true;
            else
                fieldalign = false;

            FieldSystem.instance.FieldAllyAlign.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnDestroy()
    {
        if (fieldalign)
            FieldSystem.instance.FieldAllyAlign.SetActive(true);
    }
}
