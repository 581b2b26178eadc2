/*
 * Shows an enemy cast bar. It plays the normal cast animation on start, swaps to the end sprite
 * once the fill is exactly full, and shows a tooltip with Desc while hovered. ActiveFalse plays
 * the off animation after a 1.5 second delay, and CancelInvoke_ can stop it before it fires.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class EnemyCastBar : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    public UnityEngine.UI.Image BarImage;
    public Sprite Cast;
    public Sprite CastEnd;
    public string Desc;
    public UnityEngine.UI.Image CastTop;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Animator>().Play("Cast_Nomal");
    }

    // Update is called once per frame
    void Update()
    {
        if (BarImage.fillAmount == 1)
        {
            BarImage.sprite = CastEnd;
        }
    }
    public void ActiveFalse()
    {
        Invoke("_ActiveFalse", 1.5f);
    }
    public void _ActiveFalse()
    {
        GetComponent<Animator>().Play("Cast_Off");
    }
    public void CancelInvoke_()
    {
        // Cancels every pending Invoke on this component, not just the delayed hide.
        CancelInvoke();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (Desc != string.Empty)
        {
            ToolTipWindow.NewToolTip(transform, Desc, 350, new Vector2(1, 0), new Vector2(1, 0), new Vector2(0, 0));
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        ToolTipWindow.ToolTipDestroy();
    }
}
