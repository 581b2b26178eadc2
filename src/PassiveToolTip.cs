using UnityEngine;
using UnityEngine.EventSystems;
public class PassiveToolTip : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public string PassiveString;

    public void OnPointerEnter(PointerEventData eventData)
    {
        // This tooltip is 515 wide and anchored at the top right.
        ToolTipWindow.NewToolTip(transform, PassiveString, 515, new Vector2(1, 1), new Vector2(1, 1), new Vector2(1, 0));
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        ToolTipWindow.ToolTipDestroy();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
