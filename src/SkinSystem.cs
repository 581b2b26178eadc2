/*
 * Sets an image to the Lucy skin stored in the save data, on Start and on every enable, so a skin
 * change shows the next time the object is enabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkinSystem : MonoBehaviour
{

    public bool Lucy;
    public List<string> SkinNames;

    public Sprite NomalSkin;
    public List<Sprite> Skins;
    public Image MainSpriteImage;

    // Start is called before the first frame update
    void Start()
    {
        SkinUpdate();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnEnable()
    {
        SkinUpdate();
    }

    public void SkinUpdate()
    {
        if (Lucy)
        {
            // An empty key or "skin_1" means the normal skin. Otherwise SkinNames[i] is matched to
            // Skins[i] by index, and a name with no match leaves the current sprite unchanged.
            if (SaveManager.NowData.LucySkin == string.Empty || SaveManager.NowData.LucySkin == "skin_1")
            {
                MainSpriteImage.sprite = NomalSkin;
            }
            else
            {
                for(int i = 0; i < SkinNames.Count; i++)
                {
                    if(SkinNames[i] == SaveManager.NowData.LucySkin)
                    {
                        MainSpriteImage.sprite = Skins[i];
                        break;
                    }
                }
            }
        }
    }




}
