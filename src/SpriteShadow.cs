/*
 * Attaches a shadow copy of this sprite. Start spawns the Shadow prefab, replacing any assigned
 * Shadow, and parents it at the local origin flattened to 0.37 height. It copies the sprite and
 * lets the prefab's SkewController update once. Update keeps the sprite in sync unless IsStatic
 * and reapplies the skew; a static shadow disables this component after its first Update.
 */
using UnityEngine;

public class SpriteShadow : MonoBehaviour
{
    public GameObject Shadow;
    public bool IsStatic;
    SpriteRenderer Thisr;
    SpriteRenderer Shadowr;

    // Start is called before the first frame update
    void Start()
    {
        Shadow = (GameObject)Instantiate(Resources.Load("Prefebs/Shadow"));
        Thisr = GetComponent<SpriteRenderer>();
        Shadowr = Shadow.GetComponent<SpriteRenderer>();
        Shadowr.sprite = Thisr.sprite;
        Shadow.transform.SetParent(transform);
        Shadow.transform.localPosition = new Vector3(0, 0);
        Shadow.transform.localScale = new Vector3(1,0.37f,1);
        Shadow.GetComponent<SkewController>().OneUpdate();
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsStatic)
        {
            Shadowr.sprite = Thisr.sprite;
        }
        Shadow.GetComponent<SkewController>().SetHorizontalSkew();
        if (IsStatic)
        {
            enabled = false;
        }
    }
}
