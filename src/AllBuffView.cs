/*
 * On start, reads every key of the Buff schema, builds one buff per key with a single temporary
 * Azar character as both source and target, then passes Align to each buff's Set.
 */
using System.Collections.Generic;
using UnityEngine;

public class AllBuffView : MonoBehaviour
{
    public Transform Align;
    GameObject Buffob;

    void Start()
    {
        List<string> keys = new List<string>();
        GameDataEditor.GDEDataManager.GetAllDataKeysBySchema(GameDataEditor.GDESchemaKeys.Buff, out keys);
        List<Buff> buffs = new List<Buff>();
        var dummy = PlayData.TempBattleChar(new GameDataEditor.GDECharacterData("Azar"));
        foreach (var key in keys)
        {
            buffs.Add(Buff.DataToBuff(new GameDataEditor.GDEBuffData(key), dummy, dummy, -1, true));
        }
        foreach (var buff in buffs)
        {
            buff.Set(Align);
        }
    }
    void Update()
    {
        
    }
}
