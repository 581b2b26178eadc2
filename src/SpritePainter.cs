using UnityEngine;

public class SpritePainter : MonoBehaviour
{
    public Sprite[] Sprites;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing J scatters 30 objects with random sprites within 1.3 units of the player. The
        // prefab is loaded again on every iteration.
        if(Input.GetKeyDown(KeyCode.J))
        {
            for(int i = 0; i < 30; i++)
            {
                GameObject DefaultObject = (GameObject)Resources.Load("Prefebs/DefultObject");
                GameObject CloneObject = Instantiate(DefaultObject, FieldSystem.instance.Player.transform.position + (Vector3)(Random.insideUnitCircle * 1.3f), Quaternion.identity);
                CloneObject.GetComponent<SpriteRenderer>().sprite = Sprites[Random.Range(0, Sprites.Length)];
            }
        }
    }
}
