using UnityEngine;

public class ShadowToShader : MonoBehaviour
{
    public Material MyMater;
    // Start is called before the first frame update
    void Start()
    {
        // A private copy of the material means setting its color never changes other sprites that
        // share it.
        MyMater = new Material(GetComponent<SpriteRenderer>().material.shader);
        MyMater.CopyPropertiesFromMaterial(GetComponent<SpriteRenderer>().material);
        GetComponent<SpriteRenderer>().material = MyMater;
    }

    // Update is called once per frame
    void Update()
    {
        // The sprite's color is mirrored into the material every frame, so shaders that read
        // material color follow it.
        MyMater.color = GetComponent<SpriteRenderer>().color;
    }
}
