/*
 * Holds a SkillButton and links itself as the button's MainButton. On Start, it stores the first
 * ScrollRect found on its parent or up to two levels above, and Waste forwards to the button's
 * WasteAfter.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SkillButtonMain : MonoBehaviour {
    public ScrollRect MyScroll;
    public SkillButton Skillbutton;
    public SmoothMove smoothmove;
    public TextMeshProUGUI SkillNum;

    private void Start()
    {
        Transform Parent = transform;
        for (int i = 0; i < 3; i++)
        {
            if (Parent.parent.GetComponent<ScrollRect>() != null)
            {
                MyScroll = Parent.parent.GetComponent<ScrollRect>();
                break;
            }
            Parent = Parent.parent;
        }
        Skillbutton.MainButton = this;
    }
    private void Update()
    {

    }

    public void Waste()
    {
        Skillbutton.WasteAfter();
    }
}
