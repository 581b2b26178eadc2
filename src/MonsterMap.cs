using UnityEngine;

public class MonsterMap : MonoBehaviour
{
    public EnemyShader _Shader;
    public GameObject Shadow;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void FlashOn()
    {
        // The hit flash goes through EnemyShader, which changes tint color rather than the _Flash
        // property.
        _Shader.FlashOn();
    }
    public void FlashOff()
    {
        _Shader.FlashOff();
    }
}
