/*
 * Links two EventObjects so that using one disables the other. Init registers both objects, points
 * their MainChain back here and turns any non-monster object into a monster with a tile effect.
 * UseObject then marks every linked object except the caller as Useless.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChainObject : MonoBehaviour
{
    public List<EventObject> MainObjectEvent = new List<EventObject>();
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Init(EventObject Object1, EventObject Object2)
    {
        MainObjectEvent.Add(Object1);
        MainObjectEvent.Add(Object2);
        Object1.MainChain = this;
        Object2.MainChain = this;
        // The Monster check keeps an object that is already a monster from getting a second
        // MonsterInit and tile effect.
        if(!Object1.Monster)
        {
            Object1.MonsterInit();
            StageSystem.instance.MonsterTileEffect(Object1.Tile);
        }
        if (!Object2.Monster)
        {
            Object2.MonsterInit();
            StageSystem.instance.MonsterTileEffect(Object2.Tile);
        }
    }
    public void UseObject(EventObject Myobject)
    {
        foreach(EventObject i in MainObjectEvent)
        {
            if(i!=Myobject)
            {
                i.Useless();
            }
        }
    }
}
