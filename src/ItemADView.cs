using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemADView : MonoBehaviour
{
    public Image Icon;
    public Text Add;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SelfDestroy()
    {
        Destroy(gameObject);
    }
    public void Input(Sprite sprite, int Num)
    {
        Icon.sprite = sprite;
        transform.localScale = new Vector3( 1, 1, 1);
        transform.localRotation = Quaternion.identity;
        // Positive counts get a plus sign, e.g. 3 shows "+ 3"; zero and negatives print as they
        // are, e.g. "-2".
        if(Num >= 1) Add.text = "+ " + Num;
        else Add.text = Num.ToString();
        // The view stays hidden after it is filled, until something activates it.
        gameObject.SetActive(false);
    }
}
