/*
 * NewCurse maps a curse-list key to a class in the Curse namespace by reflection. RandomCurse
 * picks a random key, except for two items that get an empty curse.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameDataEditor;
using I2.Loc;

public class EquipCurse : EquipBase
{
    public string Name;


    /// <summary>
    /// With no Curse.&lt;key&gt; type, falls back to a plain EquipCurse with no Init and no MyItem.
    /// Name comes from the data either way, and Init runs before MyItem is set.
    /// </summary>
    public static EquipCurse NewCurse(Item_Equip MainItem, string CurseKey)
    {
        GDECurseListData data = new GDECurseListData(CurseKey);
        EquipCurse curse = new EquipCurse();
        System.Type CurseType = System.Type.GetType("Curse." + CurseKey);
        if (CurseType != null)
        {
            curse = (EquipCurse)Activator.CreateInstance(CurseType);
            curse.Init();
            curse.MyItem = MainItem;

        }
        curse.Name = data.Name;
        return curse;
    }


    public static EquipCurse RandomCurse(Item_Equip MainItem)
    {
        if (MainItem.itemkey == GDEItemKeys.Item_Equip_RabbitMask || MainItem.itemkey == GDEItemKeys.Item_Equip_EndlessScroll)
        {
            return new EquipCurse();
        }
        List<string> Keys = new List<string>();
        GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.CurseList, out Keys);
        return NewCurse(MainItem, Keys.Random());
    }
}
