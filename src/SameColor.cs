using System.Collections.Generic;
using UnityEngine;

//주인의 색상을 같은 색상으로 만들어주는 스크립트 
public class SameColor : MonoBehaviour
{
    public EnemyShader Mycolor;

    public List<SpriteRenderer> Samecolor;
    // Start is called before the first frame update
    void Start()
    {
        // Requires EnemyShader on the direct parent.
        Mycolor = transform.parent.GetComponent<EnemyShader>();
    }

    // Update is called once per frame
    void Update()
    {
        foreach (var child in Samecolor)
        {
            
            // Only alpha follows the tint. Each sprite keeps its own RGB.
            child.color = new Color(child.color.r, child.color.g, child.color.b, Mycolor.Tint.a);
        }
    }
}
