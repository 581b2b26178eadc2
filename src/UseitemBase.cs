/*
 * Base for usable item effects: MyItem links the owning item, every Use overload and Effect do
 * nothing until overridden, DescExtended returns the text unchanged, and PassiveEffect hands this
 * item to a passive implementing IP_ItemUse.
 */
using System.Collections.Generic;
using UnityEngine;

public class UseitemBase
{
    public ItemBase MyItem = null;

    public virtual string DescExtended(string desc)
    {
        return desc;
    }
    public virtual void Use(List<Character> CharInfo)
    {

    }
    public virtual void Use(Character CharInfo)
    {

    }
    public virtual void Use(Vector2 MapPos)
    {

    }
    public virtual void Use(ItemBase TargetItem)
    {

    }
    public virtual void Use()
    {

    }
   
    public virtual void PassiveEffect(Character CharInfo)
    {
        if(CharInfo.Passive is IP_ItemUse)
        {
            (CharInfo.Passive as IP_ItemUse).ItemUse(this);
        }
    }
    public virtual void Effect(Character CharInfo)
    {

    }
}
