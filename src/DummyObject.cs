using UnityEngine;
//의미 없는 오브젝트의 Class.
public class DummyObject : MonoBehaviour
{
    
}
