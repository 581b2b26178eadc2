using UnityEngine;
using UnityEngine.UI;

/// <summary> 사이즈가 실시간으로  변할 시 부드럽게 조절되는 레이아웃 </summary>
public class SmoothLayout : MonoBehaviour
{
    //현재 레이아웃 크기 저장
    private Vector2 SaveSize;
    //현재 에디터 레이아웃
    public LayoutElement Elementt;
    //부드러운 이동을 위한 계산된 값
    public Vector3 CV = new Vector3();
    //부드러운 이동을 위한 스무스 타임
    public float smoothtime = 0.05f;

    private void Start()
    {

    }
    /// <summary>
    /// Eases the layout element's minimum size toward the first child's size, falling back to zero
    /// when there is no child or RectTransform.
    /// </summary>
    void FixedUpdate()
    {
        if (transform.childCount != 0)
        {
            
            if (transform.GetChild(0).GetComponent<RectTransform>() != null)
            {
                RectTransform rt = transform.GetChild(0).GetComponent<RectTransform>();
                SaveSize = rt.sizeDelta;
            }
            else
            {
                SaveSize = Vector2.zero;
            }
        }
        else
        {
            SaveSize = Vector2.zero;
        }
        Vector2 Nowvec = new Vector2(Elementt.minWidth, Elementt.minHeight);
        // CV carries the damping velocity between calls and must persist, or the easing restarts
        // each step.
        Nowvec = Vector3.SmoothDamp(Nowvec, SaveSize, ref CV, smoothtime);
        Elementt.minHeight = Nowvec.y;
        Elementt.minWidth = Nowvec.x;
    }
}
