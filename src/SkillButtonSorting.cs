/*
 * Switches overrideSorting on the listed canvases: they stop overriding while the active UI is
 * tagged BattleStop and override again otherwise. The sort flag makes each switch happen once per
 * change instead of every frame, and null entries are skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillButtonSorting : MonoBehaviour {
    public List<Canvas> MyCanvas;
    void Start () {
		
	}
    bool sort = true;
	void Update () {
        if(MyCanvas != null)
        {
            if (UIManager.NowActiveUI != null && UIManager.NowActiveUI.gameObject.tag == "BattleStop")
            {
                if (sort)
                {
                    for (int i = 0; i < MyCanvas.Count; i++)
                    {
                        if (MyCanvas[i] != null)
                            MyCanvas[i].overrideSorting = false;
                        sort = false;
                    }
                }
            }
            else
            {
                if (!sort)
                {
                    for (int i = 0; i < MyCanvas.Count; i++)
                    {
                        if (MyCanvas[i] != null)
                            MyCanvas[i].overrideSorting = true;
                        sort = true;
                    }
                }
            }
        }
	}
}
