/*
 * Builds tooltips and keeps one current tooltip in two static fields: ToolTip holds the instance
 * and TooltipParant the object it was opened for. Each builder loads a prefab from Resources and
 * parents it under the target so its anchors and zero position place it at that target's corner.
 * It then moves it to the enclosing canvas, forces a canvas update, toggles its text and passes it
 * to Misc.ScreenDetect. ToolTipDestroy removes the current tooltip, using UI.Delete when the
 * tooltip has a UI component. Any instance's Update calls ToolTipDestroy while the left button is
 * held or once the owner object is gone.
 */
using TMPro;
using UnityEngine;

public class ToolTipWindow : MonoBehaviour
{
    public TextMeshProUGUI Description;
    [HideInInspector]
    public static GameObject TooltipParant;
    [HideInInspector]
    public static GameObject ToolTip;

    public Transform PlusTooltip;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // GetMouseButton is true on every frame the button is held, so any press clears the
        // tooltip.
        if (Input.GetMouseButton(0))
        {
            ToolTipDestroy();

        }
        // Unity's overloaded null check treats a destroyed object as null, so the tooltip goes
        // away together with its owner.
        if (ToolTip != null && TooltipParant == null)
        {
            ToolTipDestroy();
        }

    }

    public static void ToolTipDestroy()
    {
        if (ToolTip != null)
        {
            // Tooltips with a UI component go through Delete, which invokes their ESCEvent before
            // destroying them.
            if (ToolTip.GetComponent<UI>() != null)
            {
                ToolTip.GetComponent<UI>().Delete();
            }
            else
            {
                Destroy(ToolTip);
            }

            ToolTip = null;
        }

    }
    /// <summary>
    /// Instantiates a window prefab on the main canvas as the current tooltip. NonUICheck is set
    /// before the component's Start runs, so UI.Start skips registering it with UIManager. Turning
    /// off raycast blocking lets pointer events pass through it.
    /// </summary>
    public static GameObject WindowToolTip(GameObject UI)
    {
        ToolTip = Instantiate(UI, UIManager.inst.MainCanvas.transform);
        ToolTip.GetComponent<UI>().NonUICheck = true;
        if (ToolTip.GetComponent<CanvasGroup>() != null)
        {
            ToolTip.GetComponent<CanvasGroup>().blocksRaycasts = false;
        }

        return ToolTip;
    }
    /// <summary>
    /// Short overload with a 300-pixel width cap and anchors and pivot at (0,0).
    /// </summary>
    public static GameObject NewToolTip(Transform ParentTransform, string ToolTipString)
    {
        return NewToolTip(ParentTransform, ToolTipString, 300, Vector2.zero, Vector2.zero, Vector2.zero);
    }
    public static GameObject NewToolTip(Transform ParentTransform, string ToolTipString,int MaxWidth, Vector2 AnchorMin = default, Vector2 AnchorMax = default, Vector2 Pivot = default)
    {
        // Only one tracked tooltip exists at a time, so the previous one is removed first.
        ToolTipDestroy();


        ToolTip = (GameObject)UnityEngine.MonoBehaviour.Instantiate(UnityEngine.Resources.Load("Prefebs/ToolTipWindow"));
        TooltipParant = ParentTransform.gameObject;
        ToolTip.transform.SetParent(ParentTransform);
        Misc.UIInit(ToolTip);
        ToolTip.GetComponent<RectTransform>().anchorMin = AnchorMin;
        ToolTip.GetComponent<RectTransform>().anchorMax = AnchorMax;
        ToolTip.GetComponent<RectTransform>().pivot = Pivot;
        ToolTip.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        // SetParent keeps the world position by default, so the corner placement made under the
        // target survives the move to the canvas.
        ToolTip.transform.SetParent(Misc.FindCanvas(ParentTransform).transform);
        ToolTip.GetComponent<ToolTipWindow>().Description.text = ToolTipString;
        int Width = (int)ToolTip.GetComponent<ToolTipWindow>().Description.preferredWidth;

        // Short text gets 30 pixels of padding and long text is clamped. For example, a preferred
        // width of 120 becomes 150, while 500 with MaxWidth 300 becomes 300.
        if (Width > MaxWidth)
        {
            Width = MaxWidth;
        }
        else
        {
            Width += 30;
        }
        ToolTip.GetComponent<ToolTipWindow>().Description.rectTransform.sizeDelta = new Vector2(Width, 0);

        ToolTip.transform.localScale = new Vector3(1, 1, 1);



        // Forcing a canvas update and re-enabling the text makes the layout rebuild with the new
        // width before ScreenDetect reads the RectTransform.
        Canvas.ForceUpdateCanvases();

        ToolTip.GetComponent<ToolTipWindow>().Description.enabled = false;
        ToolTip.GetComponent<ToolTipWindow>().Description.enabled = true;
        Misc.ScreenDetect(ToolTip.GetComponent<RectTransform>());

        return ToolTip;
    }
    /// <summary>
    /// Carries SkillToolTip's arguments to the SkillToolTip component in a single Input call.
    /// </summary>
    public struct SkillTooltipValues
    {
       
        
        public Transform ParentTransform;
        public Skill SkillData;
        public BattleChar data;
        public int pivotx;
        public int pivoty;
        public bool tooltipdestroy;
        public bool ViewSkill;
    }
    public static GameObject BuffToolTip(Transform ParentTransform, Buff BuffData, int pivotx = 0, int pivoty = 0)
    {
        ToolTipDestroy();


        ToolTip = (GameObject)UnityEngine.MonoBehaviour.Instantiate(UnityEngine.Resources.Load("Prefebs/BuffToolTip"));
        TooltipParant = ParentTransform.gameObject;
        ToolTip.transform.SetParent(ParentTransform);

        if (BuffData.Itemviews == null)
        {
            ToolTip.GetComponent<BuffTooltip>().Input(BuffData,0, null);
        }
        else
        {
            ToolTip.GetComponent<BuffTooltip>().Input(BuffData, 0, BuffData.Itemviews);
        }

        Misc.UIInit(ToolTip);
        // Anchored at the owner's top-right corner. With the default pivot (0,0), the tooltip's
        // lower-left corner sits there, so it extends up and to the right.
        ToolTip.GetComponent<RectTransform>().anchorMin = new Vector2(1, 1);
        ToolTip.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        ToolTip.GetComponent<RectTransform>().pivot = new Vector2(pivotx, pivoty);
        ToolTip.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        ToolTip.transform.SetParent(Misc.FindCanvas(ParentTransform).transform);
        ToolTip.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
 

        Canvas.ForceUpdateCanvases();
        ToolTip.GetComponent<BuffTooltip>().Desc.enabled = false;
        ToolTip.GetComponent<BuffTooltip>().Desc.enabled = true;
        Misc.ScreenDetect(ToolTip.GetComponent<RectTransform>());
        return ToolTip;
    }
    public static GameObject itemTooltip(Transform trans, ItemBase Item)
    {
        // Pivot (0,1) at the owner's top-right corner puts the tooltip's top-left corner there, so
        // it extends right and down, with width capped at 350.
        GameObject TempTooltip = ToolTipWindow.NewToolTip(trans, Item.ToolTip(), 350, new Vector2(1, 1), new Vector2(1, 1), new Vector2(0, 1));
        return TempTooltip;
    }


    public static GameObject SkillToolTip(Transform ParentTransform, Skill SkillData, BattleChar data, int pivotx = 0, int pivoty = 1, bool tooltipdestroy =true,bool ViewSkill =false,bool ForceManaView = false)
    {

        
        SkillTooltipValues Vals = new SkillTooltipValues();
        Vals.ParentTransform = ParentTransform;
        Vals.SkillData = SkillData;
        Vals.data = data;
        Vals.pivotx = pivotx;
        Vals.pivoty = pivoty;
        Vals.tooltipdestroy = tooltipdestroy;
        Vals.ViewSkill = ViewSkill;

        // With tooltipdestroy false, the current tooltip stays, so this one can appear beside it.
        if (tooltipdestroy)
        {
            ToolTipDestroy();
        }

        GameObject ToolTipOb = (GameObject)UnityEngine.MonoBehaviour.Instantiate(UnityEngine.Resources.Load("Prefebs/SkillToolTip"));
        TooltipParant = ParentTransform.gameObject;
        ToolTipOb.transform.SetParent(ParentTransform);
        Misc.UIInit(ToolTipOb);
        ToolTipOb.transform.localScale = new Vector3(1, 1, 1);


        if (ForceManaView)
        {
            ToolTipOb.GetComponent<SkillToolTip>().ForceManaView = true;
        }
        // data must be non-null because its GetStat is passed on here.
        ToolTipOb.GetComponent<SkillToolTip>().Input(SkillData, data.GetStat, Vals, false);

        ToolTipOb.GetComponent<RectTransform>().anchorMin = new Vector2(1, 1);
        ToolTipOb.GetComponent<RectTransform>().anchorMax = new Vector2(1, 1);
        ToolTipOb.GetComponent<RectTransform>().pivot = new Vector2(pivotx, pivoty);
        ToolTipOb.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        ToolTipOb.transform.SetParent(Misc.FindCanvas(ParentTransform).transform);

        Canvas.ForceUpdateCanvases();
        ToolTipOb.GetComponent<SkillToolTip>().MainString.enabled = false;
        ToolTipOb.GetComponent<SkillToolTip>().MainString.enabled = true;

        Misc.ScreenDetect(ToolTipOb.GetComponent<RectTransform>());

        // A ViewSkill tooltip does not become ToolTip, so ToolTipDestroy and the mouse check never
        // remove it, and the caller must destroy it.
        if (ViewSkill)
        {
            return ToolTipOb;
        }
        else
        {
            ToolTip = ToolTipOb;
            return ToolTip;
        }

    }
}
