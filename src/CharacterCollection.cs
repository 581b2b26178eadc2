/*
 * Builds the character collection list when the scene starts. It reads every key of the Character
 * schema from the game data and wraps each one in a GDECharacterData. It then spawns one
 * CharacterPrefab entry per character under Align, filling in the character's face object, name
 * and a role icon picked from the three sprites.
 */
using DG.Tweening;
using GameDataEditor;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CharacterCollection : MonoBehaviour
{
    public GameObject Align;

    public List<string> CharacterKey = new List<string>{ };
    public List<GDECharacterData> CharacterList = new List<GDECharacterData> { };

    public GameObject CharacterPrefab;
    public Sprite DealIcon;
    public Sprite TankIcon;
    public Sprite HealIcon;
    // Start is called before the first frame update
    void Start()
    {
        // The out parameter replaces whatever CharacterKey held before with the keys found for the
        // schema.
        GDEDataManager.GetAllDataKeysBySchema(GDESchemaKeys.Character, out CharacterKey);

        foreach (var i in CharacterKey)
        {
            GDECharacterData CD = new GDECharacterData(i);
            CharacterList.Add(CD);
        }
        // Builds one entry for each character in the list.
        for (int i = 0; i < CharacterList.Count; i++)
        {
            var m = Instantiate(CharacterPrefab, Align.transform);
            // The face object is placed under the first child of the entry's first child, so the
            // prefab must have that nesting.
            var mgo = Instantiate(CharacterList[i].FaceOriginChar, m.transform.GetChild(0).GetChild(0));
            m.GetComponent<CharacterPrefab>().CharacterName.text = CharacterList[i].name;

            // The three role checks are independent, and a role that matches none of them leaves
            // the prefab's own sprite in place.
            if(CharacterList[i].Role.Key == GDEItemKeys.CharRole_Role_DPS)
            {
                m.GetComponent<CharacterPrefab>().CharacterRole.sprite = DealIcon;
            }
            if (CharacterList[i].Role.Key == GDEItemKeys.CharRole_Role_Tank)
            {
                m.GetComponent<CharacterPrefab>().CharacterRole.sprite = TankIcon;
            }
            if (CharacterList[i].Role.Key == GDEItemKeys.CharRole_Role_Support)
            {
                m.GetComponent<CharacterPrefab>().CharacterRole.sprite = HealIcon;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
