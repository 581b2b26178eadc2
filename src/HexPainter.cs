using UnityEngine;

/// <summary>
/// Scatters 30 randomly chosen sprites within a radius of 1.3 around the origin; Painter.Sprites
/// must not be empty.
/// </summary>
public class HexPainter : MonoBehaviour
{
    public SpritePainter Painter;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Paint()
    {
        for (int i = 0; i < 30; i++)
        {
            GameObject TempObject = (GameObject)Resources.Load("Prefebs/DefultObject");

            GameObject TileNewObject = GameObject.Instantiate(TempObject, Random.insideUnitCircle * 1.3f, Quaternion.identity);

            TileNewObject.GetComponent<SpriteRenderer>().sprite = Painter.Sprites[Random.Range(0, Painter.Sprites.Length)];
        }
    }
}
