/*
 * One entry in a save-file list. Init reads a file through SaveManager and shows the party names
 * and stage number, Load applies that save and starts the stage, and Delete removes the file and
 * then the entry. Load relies on the data stored by Init, so Init must have read the file first.
 */
using System.Collections.Generic;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugLoadBox : MonoBehaviour
{
    public string Filename;
    public TempSaveData Tempsaved;
    public List<TextMeshProUGUI> Partys = new List<TextMeshProUGUI> ();
    public TextMeshProUGUI Mapname = new TextMeshProUGUI();

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Init(string fileName)
    {
        Filename = fileName;

        Tempsaved = SaveManager.savemanager.XMLDeserialize_TempData(fileName);
        if (Tempsaved != null)
        {
            // Partys needs a label for each saved party member, and any extra labels keep their
            // old text.
            for (int i = 0; i < Tempsaved.Party.Count; i++)
            {
                Partys[i].text = Tempsaved.Party[i].Name;
            }
            Mapname.text = Tempsaved.StageNum.ToString();
        }
    }
    public void Load()
    {
        Tempsaved.Load();
        PlayData.TSavedata.IsLoaded = true;
        FieldSystem.instance.StageStart(string.Empty);
        StartCoroutine(UIManager.inst.FadeBlack_In(1));
        SaveManager.savemanager.TempSave = new TempSaveData();
    }

    public void Delete()
    {
        File.Delete(Filename);
        Destroy(gameObject);
    }
}
