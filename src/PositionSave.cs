/*
 * Records a UI element's local position, scale and parent name, then reattaches it to the object
 * with that name, or to the MainUICanvas-tagged object, and restores those values; call Save
 * first.
 */
using UnityEngine;
// 단순 포지션 저장용 스크립트

public class PositionSave : MonoBehaviour
{
    public Vector3 Pos;
    public Vector3 Scale;
    public string ParentName;

    void Start()
    {

    }
    void Update()
    {

    }
    public void Save()
    {
        //로컬 좌표 저장.
        Pos = GetComponent<RectTransform>().localPosition;
        Scale = GetComponent<RectTransform>().localScale;
        ParentName = transform.parent.name;
    }
    public GameObject SetPerent()
    {
        if (GameObject.Find(ParentName) != null)
        {
            transform.SetParent(GameObject.Find(ParentName).transform);
        }
        else
        {
            transform.SetParent(GameObject.FindWithTag("MainUICanvas").transform);
        }
        // Runs after reparenting so the local values apply to the new parent.
        return Set();
    }
    public GameObject Set()
    {
        //로컬 좌표 삽입
        transform.localPosition = Pos;
        transform.localScale = Scale;
        return gameObject;
    }
}
