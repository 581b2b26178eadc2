/*
 * Holds dialogue hooks for a camp event. The Heal methods revive and restore HP for one party slot
 * or the whole party. NeedFood disables a dialogue option when fewer than 5 bread are held, and
 * PartyHeal spends those 5 bread and adds the CampHPBuff field buff. APBuff adds CampAPBuff. Both
 * buffs only set one stat in Init.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class CampEvent : MonoBehaviour
{
    public EventObject MyEventObj;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Heal1()
    {
        // Heal1 to Heal3 index Party directly, so each one needs at least that many members.
        PlayData.TSavedata.Party[0].Incapacitated = false;
        PlayData.TSavedata.Party[0].HealHP();
    }
    public void Heal2()
    {
        PlayData.TSavedata.Party[1].Incapacitated = false;
        PlayData.TSavedata.Party[1].HealHP();
    }
    public void Heal3()
    {
        PlayData.TSavedata.Party[2].Incapacitated = false;
        PlayData.TSavedata.Party[2].HealHP();
    }
    public void PartyHeal()
    {
        PlayData.FieldBuffAdd(new CampHPBuff());
        // The 5 removed here matches the threshold checked in NeedFood.
        PartyInventory.InvenM.DelItem(GDEItemKeys.Item_Consume_Bread, 5);

        foreach (Character i in PlayData.TSavedata.Party)
        {
            i.Incapacitated = false;
            i.HealHP();
        }
    }
    public void NeedFood()
    {
        if (PartyInventory.InvenM.FindItem(GDEItemKeys.Item_Consume_Bread) < 5)
        {
            Dialogue.conversationOptionIsDisabled = true;
        }
    }
    public void APBuff()
    {
        PlayData.FieldBuffAdd(new CampAPBuff());
    }
}

public class CampAPBuff : Buff
{
    public override void Init()
    {
        base.Init();
        PlusStat.MPR = 1;
    }
}
public class CampHPBuff : Buff
{
    public override void Init()
    {
        base.Init();
        PlusPerStat.MaxHP = 15;
    }
}
