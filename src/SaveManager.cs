/*
 * Keeps the player's lasting profile and the run in progress on disk, and applies the saved
 * options to audio, graphics and language. One SaveManager instance survives scene loads and is
 * reached through the static savemanager field; static helpers such as NowData, IsUnlock and
 * ClearUnlock read or change its _NowData. Awake sets up the cipher, the file paths and the extra
 * serializer types, then Load reads the profile from a legacy binary file, the XML file or its
 * backup, or falls back to fresh data; Start then applies the options. Save writes the profile as
 * plain XML after copying the previous file aside. The run state in TempSave goes through a
 * DES-encrypted XML stream, and SaveData is the older profile shape, read only by Load's binary
 * path and handed to OldDataInput.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Reflection;
using UnityEngine.Audio;
using DG.Tweening;


/// <summary>
/// Older profile layout, read by Load through BinaryFormatter. That formatter matches fields by
/// name, so renaming or retyping a field here stops existing binary files from loading.
/// SaveDataBinder only admits types from this assembly, primitives, strings and three list types.
/// </summary>
[Serializable]
public class SaveData
{
    public int TimeMoney;
    public int LoopNum;
    public int TryNum;
    public bool TutorialEnd;
    public bool ViewDream1;
    public bool ViewLoop;
    public bool ViewReti;
    public string SaveedKey;
    public bool Try1Ark;
    public List<string> LerrynShop; 
    public int Journals;
    public bool MiyaTalk;
    public Option GameOptions;
    public UnlockList unlockList;
    public List<bool> TutorialFlags = new List<bool>();
    public int GameVersion = 3;
    public int Stage1ClearNum;

    public int PharosKill;
    public int WitchKill;
    public List<string> ClearChar;

    /// <summary>
    /// Builds empty unlock lists and sets default money, loop count, volumes and resolution. It
    /// appends 30 false tutorial flags, saves, then picks a language from the OS language and
    /// applies it without touching graphics. Flags are appended to the existing list, so a second
    /// call leaves 60 entries. SaveManager.savemanager must already exist, because both Save and
    /// OptionApply are reached through it.
    /// </summary>
    public void SaveInit()
    {
        unlockList = new UnlockList();
        unlockList.EquipKey = new List<string>();
        unlockList.PassiveKey = new List<string>();
        unlockList.LucySkillKey = new List<string>();
        unlockList.PublicSkillKey = new List<string>();
        unlockList.UnlockItems = new List<string>();
        unlockList.UnlockBoss = new List<string>();
        unlockList.SkillPreView = new List<string>();
        unlockList.UnlockCharacter = new List<string>();
        TimeMoney = 0;
        LoopNum = 499;
        GameOptions.Language = 1;
        GameOptions.SoundMainVolume = 90;
        GameOptions.SoundBGMVolume = 70;
        GameOptions.SoundEffectVolume = 100;
        // Stores the last index of Screen.resolutions; on a machine reporting 5 modes this is 4.
        // OptionApply clamps the index again if the list is shorter on a later launch.
        GameOptions.resolution = Screen.resolutions.Length - 1;
        TutorialEnd = false;
        Debug.Log("Save Inited");
        for (int i = 0; i < 30; i++)
        {
            TutorialFlags.Add(false);
        }
        // This write happens before the language below is chosen, so the language set here is not
        // part of it.
        SaveManager.savemanager.Save();

        //언어 초기화
        if(Application.systemLanguage == SystemLanguage.Korean)
        {
            // Indices must match the switch in LangSetOnly: 0 Korean, 2 Japanese, 3 Simplified
            // Chinese, 4 Traditional Chinese, and 1 English for every other OS language.
            // OptionApply(false, true) reloads audio, analytics and language but leaves screen and
            // quality settings alone.
            GameOptions.Language = 0;
            SaveManager.savemanager.OptionApply(false,true);
        }

        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            GameOptions.Language = 2;
            SaveManager.savemanager.OptionApply(false, true);
        }

        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            GameOptions.Language = 3;
            SaveManager.savemanager.OptionApply(false, true);
        }

        else if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            GameOptions.Language = 4;
            SaveManager.savemanager.OptionApply(false, true);
        }

        else
        {
            GameOptions.Language = 1;
            SaveManager.savemanager.OptionApply(false, true);
        }



    }

}

/// <summary>
/// Scene-persistent owner of the profile and run saves. Static members reach it through
/// savemanager, so most of them fail or fall back while no instance has run Awake.
/// </summary>
public class SaveManager : MonoBehaviour
{
    /// <summary>
    /// The live profile. Static NowData reads and replaces it, and IsUnlock(string) reads it
    /// directly.
    /// </summary>
    public NewSaveData _NowData = new NewSaveData();

    //오리지널
    private string DataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/My Games/Chrono Ark/Save.sav";
    private string DataPath2 = Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments) + "/My Games/Chrono Ark/Save0.xml";
    //스팀
    private string DataPath_Steam;
    /// <summary>
    /// Profile file, written as plain XML by Save and read by XMLDeserialize.
    /// </summary>
    private string DataPath_Steam_XML;
    /// <summary>
    /// Copy of the previous profile, taken on each Save when that file is at least 1024 bytes. Load
    /// reads it when the main file fails to parse.
    /// </summary>
    private string DataPath_Steam_XML_BackUp;
    /// <summary>
    /// Run file holding TempSave in encrypted XML. DeleteTempSave removes it, and TempSaveLoad
    /// reads it back.
    /// </summary>
    public string DataPath2_Steam;
    public string HopeModeDataPath_Steam;
    public bool DebugMode;
    public bool GameplayDemoMode;

    /// <summary>
    /// Replaced by every serialize and deserialize call, so it only holds the type setup of the
    /// most recent call.
    /// </summary>
    XmlSerializer serializer;

    /// <summary>
    /// After Awake this holds only the filtered subclasses. They are passed to XmlSerializer as
    /// extra known types, so fields declared as a base type can hold those subclasses.
    /// </summary>
    private System.Type[] PassiveCharTypes;


    public TempSaveData TempSave;
    /// <summary>
    /// The single persistent instance, set in Awake.
    /// </summary>
    public static SaveManager savemanager;

    /// <summary>
    /// Every encryptor and decryptor for the run file is created from this one instance. Writing
    /// and reading therefore always use the key and IV set in Awake.
    /// </summary>
    private SymmetricAlgorithm Secretkey;

    public AudioMixer MainAudio;

    /// <summary>
    /// Shortcut to NowData.GameOptions.Difficulty. ClearUnlock and CharacterItemUnlock compare that
    /// value with 0, 1 and 2.
    /// </summary>
    public static int Difficalty
    {
        get { return NowData.GameOptions.Difficulty; }
    }

    /// <summary>
    /// Tweens the mixer's exposed BGMCutoff to 22000 and BGMPitch to 1 over one second through
    /// DOTween. Both names must match parameters exposed in MainAudio, or the tween has nothing to
    /// drive.
    /// </summary>
    public static void AudioInit()
    {
        savemanager.MainAudio.DOSetFloat("BGMCutoff", 22000, 1);
        savemanager.MainAudio.DOSetFloat("BGMPitch", 1, 1);
    }

    /// <summary>
    /// The getter catches the exception thrown while savemanager is null and returns a new
    /// NewSaveData that is never stored. Changes made through it before Awake are lost. The setter
    /// has no such guard and throws in that case.
    /// </summary>
    public static NewSaveData NowData
    {
        get
        {
            try
            {
                return savemanager._NowData;
            }
            catch
            {
                return new NewSaveData();
            }
        }
        set
        {
            savemanager._NowData = value;
        }
    }


    /// <summary>
    /// Removes the run file unless CasualMode is on, so in that mode an unfinished run survives.
    /// Deleting a file that does not exist does not throw.
    /// </summary>
    public void DeleteTempSave()
    {
        if (!NowData.GameOptions.CasualMode)
        {
            File.Delete(DataPath2_Steam);
        }
    }


    /// <summary>
    /// Quitting outside the Main and MainOption scenes drops the run file through DeleteTempSave.
    /// The profile is then copied to a time-stamped backup.
    /// </summary>
    public void OnApplicationQuit()
    {
        if (SceneManager.GetActiveScene().name == "Main" || SceneManager.GetActiveScene().name == "MainOption")
        { }
        else {
            savemanager.DeleteTempSave();
        }




        // The stamp carries only month, day and hour. Several quits within one clock hour
        // overwrite the same backup, and the same stamp recurs every year.
        string bath = Application.persistentDataPath + "/Save1BackUp" + DateTime.Now.ToString("MM-dd-HH") + ".sav";

        if (File.Exists(DataPath_Steam_XML))
        {
            FileInfo file = new FileInfo(DataPath_Steam_XML);

            // Profiles under 1024 bytes are not copied, so a file shorter than 1 KB never
            // overwrites an existing backup.
            if (file.Length >= 1024)
            {
                File.Copy(DataPath_Steam_XML, bath, true);
            }
        }

        Debug.Log("종료됨");
    }


    /// <summary>
    /// Runs on every instance, but only the first one keeps going past the singleton check to load
    /// data.
    /// </summary>
    void Awake()
    {
        Secretkey = new DESCryptoServiceProvider();
        // DES takes an 8-byte key and an 8-byte IV, and the same bytes serve as both. Changing
        // either makes every run file already on disk unreadable through XMLDeserialize_TempData.
        Secretkey.Key = System.Text.Encoding.ASCII.GetBytes("dkrldkwj");
        Secretkey.IV = System.Text.Encoding.ASCII.GetBytes("dkrldkwj");



        // All save paths are built here under persistentDataPath, so no save or load call may run
        // before Awake.
        DataPath_Steam = Application.persistentDataPath + "/Save.sav";
        DataPath2_Steam = Application.persistentDataPath + "/Save0.sav";
        HopeModeDataPath_Steam = Application.persistentDataPath + "/Hopemode.sav";
        DataPath_Steam_XML = Application.persistentDataPath + "/Save1.sav";
        DataPath_Steam_XML_BackUp = Application.persistentDataPath + "/Save1BackUp.sav";

        var assembly = Assembly.GetExecutingAssembly();
        PassiveCharTypes = assembly.GetTypes();

        // Only types whose direct base class is one of these five are kept. A class derived from a
        // subclass of Passive_Char, for instance, is not found.
        var ExtendedClassTypes = PassiveCharTypes.Where(t => t.BaseType == typeof(Passive_Char) || t.BaseType == typeof(EquipBase) || t.BaseType == typeof(ItemEnchant) || t.BaseType == typeof(EquipCurse) || t.BaseType == typeof(ItemBase)).ToList();

        for (int a = 0; a < ExtendedClassTypes.Count; a++)
        {

            // After RemoveAt, the a-- keeps the index on the element that slid into the removed
            // slot, so two matching types in a row are both removed.
            if (ExtendedClassTypes[a].Name == "Buff" || ExtendedClassTypes[a].Name == "EquipBase" || ExtendedClassTypes[a].Name == "Skill_Extended")
            {
                ExtendedClassTypes.RemoveAt(a);
                a--;

            }
        }

        PassiveCharTypes = ExtendedClassTypes.ToArray();


        // The first instance persists across scenes and becomes the static one. Later copies are
        // destroyed and return before Init and Load, so the profile is read once per session.
        if (savemanager == null)
        {
            DontDestroyOnLoad(gameObject);
            savemanager = this;

            if (SceneManager.GetActiveScene().name == "Battle")
            {
                LocalizeManager temp = gameObject.AddComponent<LocalizeManager>();
            }


        }
        else if (savemanager != this)
        {
            Destroy(gameObject);
            return;
        }

        
        // Game data is initialised before Load. LangSetOnly, reached later through OptionApply,
        // rebuilds keys in this same data manager.
        GameDataEditor.GDEDataManager.Init("gdata", false);
        Load();
    }


    /// <summary>
    /// Start runs after every Awake, so the loaded profile is applied here with both graphics and
    /// language.
    /// </summary>
    public void Start()
    {
        OptionApply(true, true);
    }


    /// <summary>
    /// Plays the save animation when a UIManager exists, then backs up and writes the profile.
    /// </summary>
    public void Save()
    {
        if(UIManager.inst != null)
        {
            UIManager.inst.SaveProgress.SetTrigger("Save");
        }

     



        // The current file is copied aside before it is rewritten. If the write below fails
        // partway, the previous profile is still in the backup that Load falls back to. Errors in
        // both steps are swallowed, so Save never reports a failure to its caller.
        try {
            if (File.Exists(DataPath_Steam_XML))
            {
                FileInfo file = new FileInfo(DataPath_Steam_XML);

                if (file.Length >= 1024)
                {
                    File.Copy(DataPath_Steam_XML, DataPath_Steam_XML_BackUp, true);
                }
            }
        }
        catch { }

        try
        {
            // Written as plain XML without the cipher. XMLDeserialize reads files like this
            // through its unencrypted second attempt.
            XMLSerialize(NowData, DataPath_Steam_XML);

        }
        catch
        {

        }

    }

    /// <summary>
    /// Same as ProgressOneSave, but writes into a Debug folder, creating it if needed, with one
    /// file per minute stamp. The real run file is left alone.
    /// </summary>
    public void ProgressOneSaveDebug()
    {
        TempSave = PlayData.TSavedata;

        TempSave.Save();


        //직렬화함
        if (TempSave != null)
        {
            DirectoryInfo dir = new DirectoryInfo(Application.persistentDataPath + "/Debug");

            if (!dir.Exists)
            {
                dir.Create();
            }

            XMLSerialize(TempSave, Application.persistentDataPath+"/Debug/" + DateTime.Now.ToString("MM-dd-HH-mm") + ".sav");
        }
    }

    /// <summary>
    /// Takes the run state from PlayData.TSavedata, calls its Save, then writes it encrypted to the
    /// run file that TempSaveLoad and Load read back.
    /// </summary>
    public void ProgressOneSave()
    {
        TempSave = PlayData.TSavedata;

        TempSave.Save();


        //직렬화함
        if (TempSave != null)
        {
            XMLSerialize(TempSave, DataPath2_Steam);
        }
    }

    /// <summary>
    /// Calls Load on the TempSave already held; it opens no file itself.
    /// </summary>
    public void OneSaveLoad()
    {
        TempSave.Load();
    }

    /// <summary>
    /// StreamWriter on a path creates or truncates the file, so the old contents are gone as soon
    /// as this starts. The finally block closes the writer even when Serialize throws.
    /// </summary>
    void XMLSerialize(NewSaveData data, string filePath)
    {
        serializer = new XmlSerializer(typeof(NewSaveData));
        TextWriter textWriter = new StreamWriter(filePath);
        try
        {
            serializer.Serialize(textWriter, data);

        }
        finally
        {
            textWriter.Close();
        }
    }


    
    /// <summary>
    /// FileMode.Create truncates the run file. Text flows from the writer through the DES encryptor
    /// into the file.
    /// </summary>
    void XMLSerialize(TempSaveData data, string filePath)
    {
        //암호화되서 리드, 라이트 하는 새로운 방식
        using (FileStream fs = File.Open(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
        using (CryptoStream cs = new CryptoStream(fs, Secretkey.CreateEncryptor(), CryptoStreamMode.Write))
        using (StreamWriter SW = new StreamWriter(cs, Encoding.UTF8))
        {
            try
            {
                // The extra types let base-typed fields hold the subclasses gathered in Awake. A
                // serialization error is swallowed, leaving whatever had been written so far.
                serializer = new XmlSerializer(typeof(TempSaveData), PassiveCharTypes);
                serializer.Serialize(SW, data);
            }
            catch
            {

            }

            // The writer closes first so its buffered text is flushed into cs. Closing cs then
            // writes the final padded DES block before the file closes; without that block the
            // data cannot be decrypted.
            SW.Close();
            cs.Close();
            fs.Close();
        }

    }

    /// <summary>
    /// Tries an encrypted read first, then a plain read. It returns null when both fail. File.Open
    /// throws on a missing path, so callers check existence first.
    /// </summary>
    NewSaveData XMLDeserialize(string filePath)
    {
        NewSaveData data = null;
        bool failtoXTS = false;
        using (FileStream fs = File.Open(filePath, FileMode.Open))
        using (CryptoStream cs = new CryptoStream(fs, Secretkey.CreateDecryptor(), CryptoStreamMode.Read))
        using (StreamReader SR = new StreamReader(cs, Encoding.UTF8))
            try
            {

                serializer = new XmlSerializer(typeof(NewSaveData));
                data = (NewSaveData)serializer.Deserialize(SR);

            }
            catch
            {
                // Any failure here, including the cipher rejecting plain text, sends control to
                // the plain-XML attempt below.
                failtoXTS = true;
            }

            finally
            {
                SR.Close();
                cs.Close();
                fs.Close();
            }

        if (failtoXTS)
        {

            
            FileStream str = null;
            // This second attempt reads the file unencrypted and with the extra types, which is
            // the format Save writes. If it also fails, data stays null.
            serializer = new XmlSerializer(typeof(NewSaveData), PassiveCharTypes);
            str = new FileStream(filePath, FileMode.Open);
            try
            {
                data = (NewSaveData)serializer.Deserialize(str);
                str.Close();
            }
            catch
            {
                str.Close();

                
                Debug.Log("Load2 Error");
            }

            return data;

        }
        else
        {
            return data;
        }
    }

    /// <summary>
    /// Stores the result in TempSave as well as returning it. On failure the field keeps its
    /// previous value and that value is returned, so a bad file gives back the last loaded run
    /// rather than null.
    /// </summary>
    public TempSaveData XMLDeserialize_TempData(string filePath)
    {
        using (FileStream fs = File.Open(filePath, FileMode.Open))
        using (CryptoStream cs = new CryptoStream(fs, Secretkey.CreateDecryptor(), CryptoStreamMode.Read))
        using (StreamReader SR = new StreamReader(cs, Encoding.UTF8))
            try
            {
                serializer = new XmlSerializer(typeof(TempSaveData), PassiveCharTypes);
                TempSave = (TempSaveData)serializer.Deserialize(SR);


            }
            catch
            {

            }
            finally
            {
                try
                {
                    SR.Close();
                    cs.Close();
                    fs.Close();
                }
                catch
                {

                }
            }

        return TempSave;
    }


    /// <summary>
    /// 과거 버전의 Formatter 역직렬화 처리법도 포함
    /// </summary>
    public void Load()
    {
        // Three cases. With no profile file, fresh data is created. A legacy binary Save.sav is
        // converted and then deleted, and it takes priority even when an XML profile also exists.
        // Otherwise the XML profile is read, then its backup, then fresh data as a last resort.
        if (!File.Exists(DataPath_Steam_XML) && !File.Exists(DataPath_Steam))
        {

            NowData = new NewSaveData();
            NowData.SaveInit(new Option());

        }
        else if (File.Exists(DataPath_Steam))
        {
            try
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder checks every type named in the stream before it is created. A type
                // outside its list throws, and the exception leaves Load after the finally copy.
                bf.Binder = new SaveDataBinder();
                FileStream f;

                f = File.Open(DataPath_Steam, FileMode.Open);
                //객체의 Deserialize메소드 통해 객체의 캐스팅이 필셨요
                SaveData data = bf.Deserialize(f) as SaveData;

                NowData.OldDataInput(data);

                f.Close();
            }
            finally
            {
                // Runs even when deserialization threw; the exception then continues out of Load.
                // In that case the delete at the end is never reached, so the legacy file stays on
                // disk.
                File.Copy(DataPath_Steam, DataPath_Steam + "backup", true);
            }

            // The version checks are separate ifs, so one load can carry a profile forward several
            // steps. Version 1 gets default volumes and becomes 2, then the next block resets run
            // progress and difficulty and sets 3. Version 0 goes through SaveDelete instead.
            if (NowData.LoopNum == 0)
            {
                NowData.LoopNum = 499;
            }
            if (NowData.GameVersion == 0)
            {
                SaveDelete();



            }
            if (NowData.GameVersion == 1)
            {
                NowData.GameOptions.SoundMainVolume = 90;
                NowData.GameOptions.SoundBGMVolume = 70;
                NowData.GameOptions.SoundEffectVolume = 100;

                NowData.GameVersion = 2;

            }

            if (NowData.GameVersion == 2)
            {
                NowData.Try1Ark = false;
                NowData.LoopNum = 499;
                NowData.TryNum = 0;
                NowData.ViewDream1 = false;
                NowData.TutorialEnd = false;
                NowData.GameOptions.Difficulty = 0;


                NowData.GameVersion = 3;
            }

            // All three lists are created together, keyed only on UnlockBoss being null.
            if (NowData.unlockList.UnlockBoss == null)
            {
                NowData.unlockList.UnlockBoss = new List<string>();
                NowData.unlockList.SkillPreView = new List<string>();
                NowData.unlockList.UnlockCharacter = new List<string>();
            }

            //스테이크 1트 다시 하기 버튼 보일지 말지 결정
            NowData.Try1Ark = false;
            Debug.Log("Load");

            if (File.Exists(DataPath2_Steam))
            {
                TempSave = XMLDeserialize_TempData(DataPath2_Steam);
                Debug.Log("Load2");

                
            }

            // Reached only after conversion succeeded, so the next launch takes the XML branch.
            // The converted profile reaches the XML file at the next Save.
            File.Delete(DataPath_Steam);
        }
        else if (File.Exists(DataPath_Steam_XML))
        {
            // A null result from both formats leads to the backup attempt below.
            NowData = XMLDeserialize(DataPath_Steam_XML);

            // 실패시 백업 로드
            if(NowData == null && File.Exists(DataPath_Steam_XML_BackUp))
            {
                NowData = XMLDeserialize(DataPath_Steam_XML_BackUp);
            }
            // The run file is loaded whichever profile source succeeded.
            TempSaveLoad();

            if (NowData == null)
            {
                
                NowData = new NewSaveData();
                NowData.SaveInit(new Option());
            
            }

        }
    }

    /// <summary>
    /// For a name like System.Int32[], the element type Int32 is primitive, so the array is
    /// admitted. A type from another assembly that is not in the list throws SerializationException
    /// and aborts the whole Deserialize call.
    /// </summary>
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            Type check = (type != null && type.IsArray) ? type.GetElementType() : type;
            if (check != null && (check.Assembly == typeof(SaveData).Assembly || check.IsPrimitive || check == typeof(string)
                || check == typeof(List<string>) || check == typeof(List<bool>) || check == typeof(List<int>)))
            {
                return type;
            }
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }
    }

    /// <summary>
    /// Reads the run file into TempSave when it exists. Otherwise TempSave keeps its current value.
    /// </summary>
    public void TempSaveLoad()
    {
        if (File.Exists(DataPath2_Steam))
        {
            TempSave = XMLDeserialize_TempData(DataPath2_Steam);
            Debug.Log("Load2");
        }
    }

    /// <summary>
    /// Wipes progress but keeps the current options with difficulty set to 0, then writes at once.
    /// Save first copies the old profile to the backup when that file is at least 1024 bytes.
    /// </summary>
    public void SaveDelete()
    {

        Option backup_Op = NowData.GameOptions;

        backup_Op.Difficulty = 0;

        NowData = new NewSaveData();
        NowData.SaveInit(backup_Op);
        Save();
    }



    /// <summary>
    /// Audio and analytics settings are applied on every call. Graphicset adds screen mode,
    /// resolution and quality settings, and LangSet adds the language switch.
    /// </summary>
    public void OptionApply(bool Graphicset , bool LangSet)
    {
        

        // 20·log10(x + 0.0001) turns a linear gain into decibels for the mixer. If PerToNum
        // returns 0.9, the mixer gets about -0.91 dB. A value of 0 gives -80 dB instead of
        // negative infinity.
        MainAudio.SetFloat("MasterVolume", Mathf.Log10((float)(Misc.PerToNum(1, NowData.GameOptions.SoundMainVolume) + 0.0001)) * 20);
        MainAudio.SetFloat("BGMVolume", Mathf.Log10((float)(Misc.PerToNum(1, NowData.GameOptions.SoundBGMVolume) + 0.0001)) * 20);
        MainAudio.SetFloat("SEVolume", Mathf.Log10((float)(Misc.PerToNum(1, NowData.GameOptions.SoundEffectVolume) + 0.0001)) * 20);

        if (NowData.GameOptions.Analytics)
        {
            Analytics.enabled = false;
            Analytics.deviceStatsEnabled = false;
            PerformanceReporting.enabled = false;
        }
        else
        {
            Analytics.enabled = true;
            Analytics.deviceStatsEnabled = true;
            PerformanceReporting.enabled = true;
            Analytics.ResumeInitialization();
        }

        if (Graphicset)
        {
            // Clamps an index past the end of the list. A stored 12 with 8 modes reported becomes
            // 7, and the clamped value is kept in the options.
            if(Screen.resolutions.Length <= NowData.GameOptions.resolution)
            {
                NowData.GameOptions.resolution = Screen.resolutions.Length - 1;
            }

            Resolution resolution = Screen.resolutions[NowData.GameOptions.resolution];
            // ScreenMode 0 selects exclusive full screen, 1 a maximized window and 2 a window. Any
            // other value leaves the display mode unchanged.
            if (NowData.GameOptions.ScreenMode == 0)
            {
                Screen.fullScreen = true;
                Screen.SetResolution(resolution.width, resolution.height, FullScreenMode.ExclusiveFullScreen, resolution.refreshRate);
            }
            else if (NowData.GameOptions.ScreenMode == 1)
            {
                Screen.fullScreen = false;
                Screen.SetResolution(resolution.width, resolution.height, FullScreenMode.MaximizedWindow, resolution.refreshRate);
            }
            else if (NowData.GameOptions.ScreenMode == 2)
            {
                Screen.fullScreen = false;
                Screen.SetResolution(resolution.width, resolution.height, FullScreenMode.Windowed, resolution.refreshRate);
            }

            // masterTextureLimit 0 uses full-size textures, 1 half size and 2 quarter size.
            // TextureQuality 0 picks full size even in LowSpecMode.
            if (NowData.GameOptions.TextureQuality == 0)
            {
                QualitySettings.masterTextureLimit = 0;
            }
            else if (NowData.GameOptions.LowSpecMode)
            {
                QualitySettings.masterTextureLimit = 2;
            }
            else
            {
                QualitySettings.masterTextureLimit = 1;
            }

            if (NowData.GameOptions.VSync)
            {
                QualitySettings.vSyncCount = 1;

            }
            else
            {
                QualitySettings.vSyncCount = 0;
            }

            if (NowData.GameOptions.Antialiasing)
            {
                QualitySettings.antiAliasing = 0;
            }
            else
            {
                QualitySettings.antiAliasing = 2;
            }

            if (NowData.GameOptions.Shadow)
            {
                QualitySettings.shadows = ShadowQuality.Disable;
            }
            else
            {
                QualitySettings.shadows = ShadowQuality.All;
            }



            if (NowData.GameOptions.LowSpecMode)
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
                QualitySettings.pixelLightCount = 0;
            }
            else
            {
                QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
                QualitySettings.pixelLightCount = 4;
            }

            // CameraOptionSetting.Start is run again on every object tagged MainCamera, so those
            // cameras repeat their setup against the values set above. Untagged cameras are not
            // reached.
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("MainCamera"))
            {
                if (obj.GetComponent<CameraOptionSetting>() != null)
                {
                    obj.GetComponent<CameraOptionSetting>().Start();
                }
            }

            if (NowData.GameOptions.LowSpecMode)
            {
                Application.targetFrameRate = 60;
            }
            else
            {
                Application.targetFrameRate = 144;
            }

        }

        if (LangSet)
        {
            LangSetOnly();
        }

        Debug.Log("Setting");
    }

    /// <summary>
    /// Maps the language index to an I2 localisation language name. Values outside 0 to 4 match no
    /// case and leave the current language unchanged.
    /// </summary>
    public static void LangSetOnly()
    {
        switch (NowData.GameOptions.Language)
        {
            case 0:
                I2.Loc.SetLanguage.ApplyLanguage("Korean");
                break;


            case 1:
                I2.Loc.SetLanguage.ApplyLanguage("English");
                break;

            case 2:
                I2.Loc.SetLanguage.ApplyLanguage("Japanese");
                break;

            case 3:
                I2.Loc.SetLanguage.ApplyLanguage("Chinese");
                break;

            case 4:
                I2.Loc.SetLanguage.ApplyLanguage("Chinese-TW");
                break;
        }


        // Runs after every call, including when no case matched.
        GameDataEditor.GDEDataManager.BuildDataKeysBySchemaList();

    }




    /// <summary>
    /// Exact, case-sensitive linear search of UnlockItems. It goes through the instance field
    /// directly, so it throws while savemanager is null, unlike NowData.
    /// </summary>
    public static bool IsUnlock(string Key)
    {
        foreach (string a in savemanager._NowData.unlockList.UnlockItems)
        {
            if (a == Key)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// NoDrop makes a skill count as locked before anything else is checked. An unlocked skill
    /// passes; a locked one passes only when its KeyID is in UnlockItems.
    /// </summary>
    public static bool IsUnlock(Skill skill)
    {
        if (skill.MySkill.NoDrop)
        {
            return false;
        }

        if (!skill.MySkill.Lock)
        {
            return true;
        }

        else
        {
            if (SaveManager.IsUnlock(skill.MySkill.KeyID))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same rule as the Skill overload, applied to the raw skill data.
    /// </summary>
    public static bool IsUnlock (GameDataEditor.GDESkillData skill)
    {
        if (skill.NoDrop)
        {
            return false;
        }

        if (!skill.Lock)
        {
            return true;
        }

        else
        {
            if (SaveManager.IsUnlock(skill.KeyID))
            {
                return true;
            }
        }
        return false;
    }



    /// <summary>
    /// Same exact search over a list supplied by the caller; an empty list always gives false.
    /// </summary>
    public static bool IsUnlock(string Key, List<string> UnlockPool)
    {
        foreach (string a in UnlockPool)
        {
            if (a == Key)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only on difficulty 0 or 2. Each party member whose key matches one of these characters
    /// unlocks that character's item through UnlockWindow.ItemUnlock; other characters unlock
    /// nothing.
    /// </summary>
    public static void CharacterItemUnlock()
    {
        foreach (var character in PlayData.TSavedata.Party)
        {

            if (NowData.GameOptions.Difficulty == 0 || NowData.GameOptions.Difficulty == 2)
            {
                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Azar)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_MessiahbladesPrototype);
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Hein)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Passive_Trailofmadness);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Joey)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_GasMask);
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Lian)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_Revenger);
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_MissChain)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_FlameShieldGenerator);
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Phoenix)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_Featheroflife);
                    

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Priest)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_StickofFaith);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Prime)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_GuardsCertificate);
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_ShadowPriest)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_DarkCross);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_SilverStein)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_Analyticalscope);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Sizz)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_MagicThread);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Trisha)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Passive_ShadowOrb);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Queen)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Passive_blackRabbit);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Control)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Passive_MindsEye);

                }
                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_TW_Red)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Passive_Bookofsun);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_TW_Blue)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Passive_Bookofmoon);

                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Mement)
                {
                    UnlockWindow.ItemUnlock(GameDataEditor.GDEItemKeys.Item_Equip_Alicesgift);

                }
            }
        }
    }

    /// <summary>
    /// Marks the run cleared and clears SaveedKey. It raises each party member's clear counter for
    /// the difficulty and grants achievements, then saves once at the end.
    /// </summary>
    public static void ClearUnlock()
    {
        PlayData.TSavedata.GameClear = true;
        NowData.SaveedKey = string.Empty;

        foreach (var character in PlayData.TSavedata.Party)
        {
            Statistics_Character myData = NowData.statistics.GetCharData(character.KeyData);

            //노말
            if (NowData.GameOptions.Difficulty == 0)
            {
                if (NowData.GameOptions.CasualMode)
                {
                    myData.HopeNomalClear++;
                }
                else
                {
                    myData.NomalClear++;
                }

            }

            //캐쥬얼
            if (NowData.GameOptions.Difficulty == 1)
            {
                myData.CasualClear++;
            }

            //하드
            if (NowData.GameOptions.Difficulty == 2)
            {
                if (NowData.GameOptions.CasualMode)
                {
                    myData.HopeExpertClear++;
                }
                else
                {

                    myData.ExpertClear++;
                    // The expert achievement is requested once per party member. It is sent only
                    // when SteamManager.Initialized is true and CasualMode is off.
                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[2]);
                    }
                }
            }

            // Per-character achievements are granted on difficulty 0 or 2 whether or not
            // CasualMode is on. Character_TW_Blue has no entry here, though it has one in
            // CharacterItemUnlock.
            if (NowData.GameOptions.Difficulty == 0 || NowData.GameOptions.Difficulty == 2)
            {


                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Azar)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[3]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Hein)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[9]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Joey)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[4]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Lian)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[5]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_MissChain)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[6]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Phoenix)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[14]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Control)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[15]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Queen)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[16]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Priest)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[7]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Prime)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[10]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_ShadowPriest)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[13]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_SilverStein)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[11]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Sizz)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[12]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Trisha)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[8]);
                    }
                }

                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_TW_Red)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[17]);
                    }
                }


                if (character.KeyData == GameDataEditor.GDEItemKeys.Character_Mement)
                {

                    if (SteamManager.Initialized)
                    {
                        SteamStatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.m_Achievements[18]);
                    }
                }
            }

        }
        // One save after the whole party is processed, so counters, GameClear's profile effects
        // and the cleared SaveedKey reach disk together.
        savemanager.Save();
    }
}
