/*
 * Static helpers for a Unity game: placeholder substitution and rich-text wrapping for display
 * strings, UI instantiation with transform resets, RectTransform anchor and pivot changes that
 * keep an element in place, weighted random picks, and a localized stat summary. A few small
 * components sit alongside. One swaps a sprite by a game option. One is a singleton party
 * inventory HUD that mirrors save data every frame, and there is also a passive that finds its
 * battle character and a clonable buff tag. The Misc helpers keep no state of their own and read
 * global PlayData, SaveManager and UIManager data. ScreenDetect and ScreenDetectcheck rely on
 * SetAnchors, which relies on SetPivot, and RandomDropToClass builds on RandomListPer.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DarkTonic.MasterAudio;
using System;
using UnityEngine.UI;
using System.Text;
using System.IO;
using System.Reflection;
using GameDataEditor;
using I2.Loc;

public class Misc
{
    /// <summary>
    /// Replaces "&amp;P1", "&amp;P2" and so on with the names of the party members in order, so
    /// "&amp;P1" takes Party[0].Name, then replaces "&amp;HuzGold" with the unlock gold from the
    /// current save; text without these tokens comes back unchanged.
    /// </summary>
    public static string SS(string st)
    {
        for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
        {
            st = st.Replace("&P" + (i + 1), PlayData.TSavedata.Party[i].Name);
        }
        st = st.Replace("&HuzGold", SaveManager.NowData.HuzUnlockGold + "");

        return st;
    }
    /// <summary>
    /// Uses composite formatting, so st carries placeholders such as {0}; if a placeholder index
    /// has no matching argument, AppendFormat throws a FormatException.
    /// </summary>
    public static string StringFormat(string st, params object[] args)
    {
        StringBuilder Builder = new StringBuilder();
        Builder.AppendFormat(st, args);
        return Builder.ToString();
    }
    /// <summary>
    /// Appends to the caller's builder instead of creating one, so several formatted pieces collect
    /// in one buffer.
    /// </summary>
    public static void StringFormat(ref StringBuilder Builder, string st, params object[] args)
    {
        Builder.AppendFormat(st, args);
    }

    /// <summary>
    /// Loads the prefab at Path from a Resources folder, clones it and passes the clone to its
    /// PositionSave component; the GameObject that SetPerent returns is what the caller gets, with
    /// local rotation reset. The prefab must carry PositionSave.
    /// </summary>
    public static GameObject UIInst(string Path)
    {
        GameObject GO = GameObject.Instantiate((GameObject)Resources.Load(Path)).GetComponent<PositionSave>().SetPerent();
        GO.transform.localRotation = Quaternion.identity;

        return GO;
    }
    /// <summary>
    /// Same as the path overload, but clones an object that is already loaded.
    /// </summary>
    public static GameObject UIInst(GameObject OB)
    {
        GameObject GO = GameObject.Instantiate(OB).GetComponent<PositionSave>().SetPerent();
        GO.transform.localRotation = Quaternion.identity;

        return GO;
    }
    /// <summary>
    /// Skips PositionSave; the clone is attached to Parent and its local transform is reset by
    /// UIInit.
    /// </summary>
    public static GameObject UIInst(GameObject OB, Transform Parent)
    {
        GameObject GO = GameObject.Instantiate(OB);
        UIInit(GO, Parent);


        return GO;
    }
    /// <summary>
    /// Covers the whole texture with a centred pivot at 100 pixels per world unit, so a 200x100
    /// texture becomes a 2x1 unit sprite.
    /// </summary>
    public static Sprite CreatSprite(Texture2D Texture)
    {
        return Sprite.Create(Texture, new Rect(0, 0, Texture.width, Texture.height), new Vector2(0.5f, 0.5f), 100);
    }

    /// <summary>
    /// Adds a component of the original's runtime type, which may be a subclass of T, then copies
    /// each public field by reflection. Properties and non-public fields are not copied and start
    /// at their defaults on the copy. Reference-typed fields end up pointing at the same objects as
    /// the original.
    /// </summary>
    public static T CopyComponent<T>(T original, GameObject destination) where T : Component
    {
        System.Type type = original.GetType();
        Component copy = destination.AddComponent(type);

        System.Reflection.FieldInfo[] fields = type.GetFields();
        foreach (System.Reflection.FieldInfo field in fields)
        {
            field.SetValue(copy, field.GetValue(original));
        }
        return copy as T;
    }


    /// <summary>
    /// Resets the local transform so the object sits at its parent's origin with unit scale and no
    /// rotation.
    /// </summary>
    public static void UIInit(GameObject OB)
    {
        OB.transform.localPosition = Vector3.zero;
        OB.transform.localScale = new Vector3(1f, 1f, 1f);
        OB.transform.localRotation = Quaternion.identity;
    }
    /// <summary>
    /// SetParent keeps the world position by default, so it is the reset that follows which places
    /// the object at the parent's origin.
    /// </summary>
    public static void UIInit(GameObject OB, Transform Parent)
    {
        OB.transform.SetParent(Parent);
        UIInit(OB);
    }
    /// <summary>
    /// The comparisons go through UnityEngine.Object equality, so a destroyed component counts as
    /// null, just as a null reference does.
    /// </summary>
    public static bool NullCheck(MonoBehaviour OB)
    {
        if (OB == null || OB.Equals(null))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// A record whose Key is the text "null" or is empty is treated the same as a missing record.
    /// </summary>
    public static bool NullCheck(IGDEData Data)
    {
        if (Data == null || Data.Key == "null"  || Data.Key == string.Empty)
        {
            return true;
        }
        return false;
    }
    public static bool NullCheck(GameObject OB)
    {
        if (OB == null || OB.Equals(null))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Walks up from transform itself through its parents and returns the first object that has a
    /// Canvas, so a nested canvas is found before an outer one.
    /// </summary>
    public static GameObject FindCanvas(Transform transform)
    {
        Transform tm = transform;
        while (true)
        {
            if (tm.GetComponent<Canvas>() != null)
            {
                return tm.gameObject;
            }
            tm = tm.parent;
        }
    }

    /// <summary>
    /// Gives Num as a percentage of Full: Full 200 and Num 50 give 25. With Full 0, float division
    /// yields infinity or NaN instead of throwing.
    /// </summary>
    public static float NumToPer(float Full,float Num)
    {
        return (Num / Full) * 100;
    }
    /// <summary>
    /// Inverse of NumToPer: Full 200 and Per 25 give 50. A negative Per is made positive, scaled
    /// and then negated, so Per -25 gives -50.
    /// </summary>
    public static float PerToNum(float Full, float Per)
    {
        if (Per < 0)
        {
            Per = -Per;
            return -(Full * Per / 100);
        }
        return Full * Per / 100;
    }

    /// <summary>
    /// Goes through the float overload and casts back, clamping negatives to zero: -7 becomes 0 and
    /// 7 stays 7.
    /// </summary>
    public static int AntiMinus(int num)
    { return (int)AntiMinus((float)num); }
    public static float AntiMinus(float num)
    {
        if (num < 0) { num = 0; }
        return num;
    }
    /// <summary>
    /// Creates type through its parameterless constructor and casts the result to T; the cast
    /// throws if type is not assignable to T.
    /// </summary>
    public static T GetInstance<T>(Type type) { return (T)Activator.CreateInstance(type); }

    /// <summary>
    /// Alpha is dropped here, and Vector3ToColor rebuilds the color with alpha 1 because the
    /// three-argument Color constructor sets it that way.
    /// </summary>
    public static Vector3 ColorToVector3(Color color)
    {
        return new Vector3(color.r, color.g, color.b);
    }
    public static Color Vector3ToColor(Vector3 vector)
    {
        return new Color(vector.x, vector.y, vector.z);
    }

    /// <summary>
    /// Wraps st in rich-text color tags; Hexcode is given without the leading '#', as in "FF0000".
    /// </summary>
    public static string InputColor(string st, string Hexcode)
    {
        return "<color=#" + Hexcode + ">" + st + "</color>";
    }
    public static string InputSize(string st, int Size)
    {
        return "<size=" + Size + ">" + st + "</size>";
    }
    /// <summary>
    /// A single newline inside a line-height tag, giving a spacer line of the given height.
    /// </summary>
    public static string InputLine(int linehight)
    {
        return "<line-height=" + linehight + ">" + "\n" + "</line-height>";
    }

    /// <summary>
    /// Integer Range excludes MaxPer, so the roll runs from 0 to MaxPer-1 and the chance is
    /// Per/MaxPer. For example, (100, 30) succeeds on rolls 0 to 29, which is 30 percent. With a
    /// positive MaxPer, a Per of MaxPer or more always succeeds and a Per of 0 or less never does.
    /// </summary>
    public static bool RandomPer(int MaxPer, int Per)
    {
        if (UnityEngine.Random.Range(0, MaxPer) < Per)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Weights are listed as no item first, then Common through Legendary, and the chosen index is
    /// shifted down by one. So no item gives -1, Common gives 0 and Legendary gives 4. If every
    /// weight is zero or negative, RandomListPer returns 0, which also yields -1.
    /// </summary>
    public static int RandomDropToClass(GameDataEditor.GDERandomDropData RandomData)
    {
        return RandomListPer(new List<int>() { RandomData.NoItem, RandomData.Common, RandomData.UnCommon, RandomData.Rare, RandomData.Unique, RandomData.Legendary }) - 1;
    }

    /// <summary>
    /// Weighted pick that returns an index into PerList, with negative weights counted as zero in
    /// the total.
    /// </summary>
    public static int RandomListPer(List<int> PerList)
    {
        int MaxPer = 0;
        foreach (int info in PerList)
        {
            int num = info;
            if (num <= 0)
            {
                num = 0;
            }
            MaxPer += num;
        }
        int selection = UnityEngine.Random.Range(0, MaxPer);
        if (MaxPer > 0)
        {
            int lastMax = 0;
            int temp2=0;
            for (int i = 0; i < PerList.Count; i++)
            {
                // Entries that are not positive are skipped, so they own no slice of the roll, and
                // the running bounds move only over positive weights. With [0, 50, 30, 20] the
                // total is 100: a roll of 0 to 49 gives index 1, 50 to 79 gives 2 and 80 to 99
                // gives 3. Index 0 can never be picked.
                if (PerList[i] > 0) { 
                int num = PerList[i];
                if (num <= 0)
                {
                    num = 0;
                }
                temp2 += num;
                if (selection >= lastMax && selection < temp2)
                {
                    return i;
                }
                lastMax += num;
                }

            }
        }
        // Reached only when the total is zero; with a positive total the slices cover every
        // possible roll.
        return 0;
    }

    /// <summary>
    /// "&amp;d1" and "&amp;d2" must be replaced before "&amp;d" because "&amp;d" is a prefix of
    /// both; in the other order, "&amp;d1" would become the name followed by "1".
    /// </summary>
    public static  string DesChar(string desstring, GDECharacterData character)
    {
        desstring = desstring.Replace("&d1", character.NameAfter1);
        desstring = desstring.Replace("&d2", character.NameAfter2);
        desstring = desstring.Replace("&d", character.name);
        return desstring;
    }

    /// <summary>
    /// Joins the strings with newlines and no trailing separator; an empty list gives an empty
    /// string.
    /// </summary>
    public static string DesStrings(List<string> Strings)
    {
        string temp = string.Empty;
        for (int i = 0; i < Strings.Count; i++)
        {          
            temp += Strings[i];
            if (i != Strings.Count-1)
            {
                temp += "\n";
            }
        }        
        return temp;
    }
    /// <summary>
    /// Joins the strings with ". " inside bold tags; an empty list still gives
    /// "&lt;b&gt;&lt;/b&gt;".
    /// </summary>
    public static string DesStringsRest(List<string> Strings)
    {
        string temp = "<b>";
        for (int i = 0; i < Strings.Count; i++)
        {
            temp += Strings[i];
            if (i != Strings.Count-1)
            {
                temp += ". ";
            }
        }
        temp += "</b>";
        return temp;
    }

    /// <summary>
    /// Builds a new list in random order by repeatedly drawing an element through the Random
    /// extension and removing it from the source. The list passed in is empty afterwards.
    /// </summary>
    public static List<T> Shuffle<T>(List<T> shuffle)
    {
        List<T> temploat = new List<T>();

        while (shuffle.Count > 0)
        {
            T temp = shuffle.Random();
            temploat.Add(temp);
            // Remove deletes the first equal element, so each occurrence of a duplicate value
            // still lands in the result once.
            shuffle.Remove(temp);
        }
        return temploat;
    }

    /// <summary>
    /// True only for the character keys compared here; any other key, including an unknown one,
    /// gives false.
    /// </summary>
    public static bool IsFemale(string Key)
    {
        if (Key == GameDataEditor.GDEItemKeys.Character_Lian || Key == GameDataEditor.GDEItemKeys.Character_MissChain || Key == GameDataEditor.GDEItemKeys.Character_Priest || Key == GameDataEditor.GDEItemKeys.Character_ShadowPriest || Key == GameDataEditor.GDEItemKeys.Character_Sizz || Key == GameDataEditor.GDEItemKeys.Character_Trisha || Key == GameDataEditor.GDEItemKeys.Character_Queen || Key == GameDataEditor.GDEItemKeys.Character_TW_Blue || Key == GameDataEditor.GDEItemKeys.Character_TW_Red)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds a multi-line summary of the non-zero or set entries of stat and Perstat in a fixed
    /// order, using localized format strings. Each entry starts with a newline, so a non-empty
    /// result begins with "\n" and a stat with nothing set gives an empty string. The format
    /// "+0;-#" shows positives with a plus sign and negatives with a minus, with no decimals, so 5
    /// becomes "+5" and -3 becomes "-3".
    /// </summary>
    public static string StatString (Stat stat,PerStat Perstat)
    {
        StringBuilder temp = new StringBuilder();
        if (stat.invincibility)
        {
            temp.Append("\n");
            // Flag entries pass no arguments, so their localized text is used as it stands.
            temp.AppendFormat(ScriptLocalization.System_StatDesc.invincible);
        }
        if (stat.DMGTaken!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.DMGTaken, stat.DMGTaken.ToString("+0;-#"));
        }
        if (stat.HEALTaken != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.HEALTaken, stat.HEALTaken.ToString("+0;-#"));
        }
        if (stat.Penetration != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Penetration, stat.Penetration.ToString("+0;-#"));
        }
        if (Perstat.Damage!= 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Damage, Perstat.Damage.ToString("+0;-#"));
        }
        if (stat.atk!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.atk, stat.atk.ToString("+0;-#"));
        }
        if (Perstat.Heal != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Heal, Perstat.Heal.ToString("+0;-#"));
        }
        if (stat.reg!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.reg, stat.reg.ToString("+0;-#"));
        }
        if (Perstat.MaxHP != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.MaxHPPer, Perstat.MaxHP.ToString("+0;-#"));
        }
        if (stat.maxhp != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.maxhp, stat.maxhp.ToString("+0;-#"));
        }
        if (stat.def!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.def, stat.def.ToString("+0;-#"));

        }
        if (stat.MPR != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.PlusMP, stat.MPR.ToString("+0;-#"));
        }
        if (stat.cri!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Cri, stat.cri.ToString("+0;-#"));

        }
        if (stat.PlusCriDmg!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.CriDMG, stat.PlusCriDmg.ToString("+0;-#"));
        }
        if (stat.CRIGetDMG != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.PlusGetCri, stat.CRIGetDMG.ToString("+0;-#"));
        }
        if (stat.PlusCriHeal != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.CriHeal, stat.PlusCriHeal.ToString("+0;-#"));
        }
        if (stat.dod != 0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.dod, stat.dod.ToString("+0;-#"));
        }
        if (stat.hit!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Hit, stat.hit.ToString("+0;-#"));
        }
        if (stat.spd!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Spd, stat.spd.ToString("+0;-#"));
        }
        if (stat.crihit!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.CriHit, stat.crihit.ToString("+0;-#"));
        }

        // The three resistances collapse into one "all" line only when they are equal and
        // non-zero. For example, 10, 10, 10 gives a single "+10" line, while 10, 10, 5 gives three
        // separate lines.
        if (stat.RES_CC != 0 && stat.RES_CC == stat.RES_DOT && stat.RES_CC == stat.RES_DEBUFF)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Allres, stat.RES_CC.ToString("+0;-#"));
        }
        else
        {
            if (stat.RES_CC != 0)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.Res_CC, stat.RES_CC.ToString("+0;-#"));
            }
            if (stat.RES_DOT != 0)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.Res_DOT, stat.RES_DOT.ToString("+0;-#"));
            }
            if (stat.RES_DEBUFF != 0)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.Res_DEBUFF, stat.RES_DEBUFF.ToString("+0;-#"));
            }
        }

        // The three hit values follow the same collapsing rule as the resistances.
        if (stat.HIT_CC != 0 && stat.HIT_CC == stat.HIT_DOT && stat.HIT_CC == stat.HIT_DEBUFF)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Allhit, stat.HIT_CC.ToString("+0;-#"));
        }
        else
        {
            if (stat.HIT_CC != 0)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.Hit_CC, stat.HIT_CC.ToString("+0;-#"));
            }
            if (stat.HIT_DOT != 0)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.Hit_DOT, stat.HIT_DOT.ToString("+0;-#"));
            }
            if (stat.HIT_DEBUFF != 0)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.Hit_DEBUFF, stat.HIT_DEBUFF.ToString("+0;-#"));
            }
        }


        if (stat.DeadImmune!=0)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.DeadImmune, stat.DeadImmune.ToString("+0;-#"));
        }
        if (stat.PerfectShield)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.PerfectShield);
        }
        if (stat.Strength)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Strength);
        }
        if (stat.Weak)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.Weak);
        }
        if (stat.HitMaximum)
        {
            temp.Append("\n");
            temp.AppendFormat(ScriptLocalization.System_StatDesc.HitMaximum);
        }

        // Aggro is shown as a band rather than a number: above 0 up to 33 is low, up to 66 is mid
        // and up to 100 is high. The negative side mirrors this, and values beyond plus or minus
        // 100 add no line.
        if (stat.AggroPer!=0)
        {
            if (stat.AggroPer> 0 && stat.AggroPer<= 33)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.AggroPlus_Low);
            }
            else if (stat.AggroPer > 0 && stat.AggroPer <= 66)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.AggroPlus_Mid);
            }else if (stat.AggroPer > 0 && stat.AggroPer <= 100)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.AggroPlus_High);
            }

            if (stat.AggroPer <0 && stat.AggroPer >= -33)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.AggroMinus_Low);
            }
            else if (stat.AggroPer <0 && stat.AggroPer >= -66)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.AggroMinus_Mid);
            }
            else if (stat.AggroPer < 0 && stat.AggroPer >= -100)
            {
                temp.Append("\n");
                temp.AppendFormat(ScriptLocalization.System_StatDesc.AggroMinus_High);
            }

        }

        return temp.ToString();
    }

    /// <summary>
    /// x becomes the widest element's sizeDelta.x, and y is the sum of all heights plus Space after
    /// each one, including the last. For example, heights 40 and 60 with Space 10 give a y of 120.
    /// GetComponentsInChildren also counts GObject itself if it has a LayoutSize, and skips
    /// inactive children by default.
    /// </summary>
    public static Vector2 ChildsSizeHeight(GameObject GObject,int Space)
    {
        List<LayoutSize> LayoutSizes = GObject.transform.GetComponentsInChildren<LayoutSize>().ToList();
        Vector2 temp;
        temp = new Vector2();
        foreach (LayoutSize OB in LayoutSizes)
        {
            if (temp.x< OB.GetComponent<RectTransform>().sizeDelta.x)
            {
                temp.x = OB.GetComponent<RectTransform>().sizeDelta.x;
            }
            temp.y += OB.GetComponent<RectTransform>().sizeDelta.y+ Space;
        }
        return temp;

    }

    /// <summary>
    /// Angle in degrees of the line from vStart to vEnd, measured from the positive x axis and
    /// counterclockwise positive, in the range -180 to 180; z is ignored. From (0,0,0) to (0,1,0)
    /// the result is 90.
    /// </summary>
    public static float GetAngle(Vector3 vStart, Vector3 vEnd)
    {
        Vector3 v = vEnd - vStart;
        return Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
    }


    /// <summary>
    /// The caller passes hex digits without '#'. The parse result flag is not checked, so the
    /// returned color is whatever TryParseHtmlString left in temp.
    /// </summary>
    public static Color HexColor(string hexstring)
    {
        Color temp;
        temp = new Color();
        ColorUtility.TryParseHtmlString("#" + hexstring, out temp);
        return temp;
    }

    /// <summary>
    /// Moves rectt so it lies inside its parent's rectangle. Re-anchoring to the lower-left makes
    /// anchoredPosition the offset of the rect's lower-left corner from the parent's lower-left
    /// corner, and a negative offset is added back so that edge lines up. Re-anchoring to the
    /// upper-right then makes anchoredPosition the overhang past that corner, which is subtracted.
    /// A rect larger than its parent ends up flush with the upper-right, and rectt stays anchored
    /// there afterwards.
    /// </summary>
    public static void ScreenDetect(RectTransform rectt)
    {
        //리사이징 영역 강제 갱신
        Canvas.ForceUpdateCanvases();
        //앵커는 좌하단으로 고정

        Transform Paretemp = rectt.parent;
        Vector2 tempPosition = rectt.anchoredPosition;
        Rect tempRect = rectt.rect;

        SetAnchors(rectt, Vector2.zero, Vector2.zero, Vector2.zero);

        if (rectt.anchoredPosition.x <= 0)
        {
            rectt.localPosition = new Vector3(rectt.localPosition.x + (-rectt.anchoredPosition.x), rectt.localPosition.y);
        }
        if (rectt.anchoredPosition.y <= 0)
        {
            rectt.localPosition = new Vector3(rectt.localPosition.x, rectt.localPosition.y + (-rectt.anchoredPosition.y));
        }
        SetAnchors(rectt, new Vector2(1, 1), new Vector2(1, 1), new Vector2(1, 1));

        if (rectt.anchoredPosition.x >= 0)
        {
            rectt.localPosition -= new Vector3(rectt.anchoredPosition.x, 0);
        }
        if (rectt.anchoredPosition.y >= 0)
        {
            rectt.localPosition -= new Vector3(0, rectt.anchoredPosition.y);
        }
    }
    /// <summary>
    /// Reports whether rectt sits in the right half of the main canvas. It is moved under the main
    /// canvas, keeping its world position, re-anchored to the lower-left, and its anchored x is
    /// compared to half the canvas width. On a 1920-wide canvas, a lower-left corner at x 1000
    /// gives true. The original parent is restored, but the new anchors and pivot stay.
    /// </summary>
    public static bool ScreenDetectcheck(RectTransform rectt)
    {
        //리사이징 영역 강제 갱신
        //앵커는 좌하단으로 고정
        Transform Paretemp = rectt.parent;
        rectt.SetParent(UIManager.inst.MainCanvas.transform);
        Vector2 tempPosition = rectt.anchoredPosition;
        Rect tempRect = rectt.rect;
        bool isRight = false;
        SetAnchors(rectt, Vector2.zero, Vector2.zero, Vector2.zero);
        Canvas.ForceUpdateCanvases();

        if (rectt.anchoredPosition.x >= UIManager.inst.MainCanvas.GetComponent<RectTransform>().rect.width / 2)
        {
            isRight = true;
        }
        rectt.SetParent(Paretemp);
        return isRight;
    }
    /// <summary>
    /// The world position is saved before the anchors change and restored after, so the element
    /// does not jump; SetPivot then offsets its own shift.
    /// </summary>
    public static void SetAnchors(RectTransform This, Vector2 AnchorMin, Vector2 AnchorMax, Vector2 Pivot)
    {
        Vector3 tempPos = This.position;
        This.anchorMax = AnchorMax;
        This.anchorMin = AnchorMin;
        This.position = tempPos;

        SetPivot(This, Pivot);
    }
    /// <summary>
    /// Moves localPosition by the pivot change times the rect size so the rectangle stays where it
    /// was. A 200 by 100 rect going from pivot (0.5, 0.5) to (0, 0) gets a deltaPosition of (100,
    /// 50), and localPosition drops by that amount to land on the old lower-left corner. A null
    /// rectTransform is left alone.
    /// </summary>
    public static void SetPivot(RectTransform rectTransform, Vector2 pivot)
    {
        if (rectTransform == null) return;

        Vector2 size = rectTransform.rect.size;
        Vector2 deltaPivot = rectTransform.pivot - pivot;
        Vector3 deltaPosition = new Vector3(deltaPivot.x * size.x, deltaPivot.y * size.y);
        rectTransform.pivot = pivot;
        rectTransform.localPosition -= deltaPosition;
    }
}
/// <summary>
/// Switches an Image between its starting sprite and NoglassVer every frame according to the
/// DeleteGlasses option, so a toggle takes effect at once.
/// </summary>
public class NoglassImageChange : MonoBehaviour
{
    public Image Change;
    public Sprite NoglassVer;
    private Sprite Main;

    // Use this for initialization
    void Start()
    {
        if (Change==null)
        {
            // Falls back to an Image on the same object when none is assigned.
            Change = this.GetComponent<Image>();
        }
        // The starting sprite is captured once here, so a sprite that other code sets on Change
        // later is overwritten on the next frame.
        Main = Change.sprite;
    }

    // Update is called once per frame
    void Update()
    {
        if (SaveManager.NowData.GameOptions.DeleteGlasses)
        {
            Change.sprite = NoglassVer;
        }
        else
        {
            Change.sprite = Main;
        }
    }
}
public class OneAnimation : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
public class ParticleLaps : MonoBehaviour
{

    public ParticleSystem PS;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

}
/// <summary>
/// HUD for gold, soul, time money, ark items, difficulty and hope level, kept as a singleton
/// through the static Ins; InvenM is the InventoryManager on the same object.
/// </summary>
public class PartyInventory : MonoBehaviour
{

    public static InventoryManager InvenM;
    public static PartyInventory Ins;

    public Text GoldText;
    public Animator GoldAni;
    public Text SoulText;
    public Animator SoulAni;
    public Text TimeText;
    public Animator TimeAni;

    public InventoryManager _EquipInven;

    public Sprite InvenTapOn;
    public Sprite InvenTapOff;
    public GameObject ItemAdView;

    public ArkItemView[] Arkitems;

    public GameObject ExpertIcon;
    public GameObject HopeLevel1;
    public GameObject HopeLevel2;
    public GameObject HopeLevel3;

    /// <summary>
    /// Pads the saved inventory with null slots until it holds PlayData.MaxInventory entries, so
    /// every slot index exists before the inventory UI is built.
    /// </summary>
    public static void Init()
    {
        int temp = PlayData.MaxInventory;
        while (PlayData.TSavedata.Inventory.Count != temp)
        {
            if (PlayData.TSavedata.Inventory.Count < temp)
            {
                PlayData.TSavedata.Inventory.Add(null);
            }
        }
    }


    void Awake()
    {
        // The first instance becomes the static singleton and builds the inventory UI; any later
        // instance destroys its whole game object.
        if (Ins == null)
        {
            InvenM = this.GetComponent<InventoryManager>();
            Ins = this;
            UpdateInvenUI();
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The counters are rewritten every frame from play and save data rather than only when
        // they change.
        GoldText.text = PlayData.Gold + "";
        SoulText.text = PlayData.Soul + "";
        TimeText.text = SaveManager.NowData.TimeMoney + "";

        // Arkitems is indexed in step with Passive_Itembase, so it needs at least as many views as
        // that list has entries; a null entry hides its view.
        for (int i = 0; i < PlayData.TSavedata.Passive_Itembase.Count; i++)
        {
            if (PlayData.TSavedata.Passive_Itembase[i] != null)
            {
                Arkitems[i].gameObject.SetActive((true));

                Arkitems[i].Init(PlayData.TSavedata.Passive_Itembase[i] as Item_Passive);
            }
            else
            {
                Arkitems[i].gameObject.SetActive((false));
            }
        }

        // Difficulty value 2 shows the expert icon; any other value hides it.
        if (SaveManager.NowData.GameOptions.Difficulty == 2)
        {
            ExpertIcon.SetActive((true));
        }
        else
        {
            ExpertIcon.SetActive((false));
        }

        // All three icons are hidden first so that at most one shows: levels 1 and 2 have their
        // own icon, every level from 3 up shares HopeLevel3, and 0 or below shows none.
        HopeLevel1.SetActive((false));
        HopeLevel2.SetActive((false));
        HopeLevel3.SetActive((false));
        if (PlayData.TSavedata.HopeModeLevel == 1)
        {
            HopeLevel1.SetActive(true);
        }
        else if (PlayData.TSavedata.HopeModeLevel == 2)
        {
            HopeLevel2.SetActive(true);
        }
        else if (PlayData.TSavedata.HopeModeLevel >= 3)
        {
            HopeLevel3.SetActive(true);
        }

    }

    /// <summary>
    /// An empty slot container is taken as the first build, when Init pads the saved inventory; the
    /// slots are then cleared and recreated from the saved list.
    /// </summary>
    public void UpdateInvenUI()
    {
        if (InvenM.Align.transform.childCount == 0)
        {
            Init();
        }
        InvenM.SlotClear();
        InvenM.CreateInven(PlayData.TSavedata.Inventory);
    }
}
/// <summary>
/// XmlIgnore keeps the runtime character and battle references out of XML serialization of this
/// passive.
/// </summary>
public class Passive_Char : PassiveBase
{
    [System.Xml.Serialization.XmlIgnore]
    public Character MyChar;

    [System.Xml.Serialization.XmlIgnore]
    private BattleChar _Bchar;

    [System.Xml.Serialization.XmlIgnore]
    public virtual BattleChar BChar
    {
        // Finds the BattleChar whose Info is MyChar, and gives null when no BattleSystem instance
        // exists. The cached value is trusted only while its Info equals MyChar; otherwise the
        // global character list is scanned and the first match is cached. If nothing matches, the
        // ally team's DummyChar is cached and returned.
        get
        {
            if (BattleSystem.instance != null)
            {
                if (_Bchar != null)
                {
                    if (_Bchar.Info == MyChar)
                    {
                        return _Bchar;
                    }
                    else
                    {
                        foreach (BattleChar Bc in BattleSystem.instance.GetGlobalChar())
                        {
                            if (Bc.Info == MyChar)
                            {
                                _Bchar = Bc;
                                return Bc;
                            }
                        }
                    }
                    _Bchar = BattleSystem.instance.AllyTeam.DummyChar;
                    return BattleSystem.instance.AllyTeam.DummyChar;
                }
                else
                {
                    foreach (BattleChar Bc in BattleSystem.instance.GetGlobalChar())
                    {
                        if (Bc.Info == MyChar)
                        {
                            _Bchar = Bc;
                            return Bc;
                        }
                    }
                }
                _Bchar = BattleSystem.instance.AllyTeam.DummyChar;
                return BattleSystem.instance.AllyTeam.DummyChar;
            }
            return null;
        }
    }
}
public class BuffTag
{
    public GameDataEditor.GDEBuffData BuffData;
    public int PlusTagPer;
    /// <summary>
    /// 태그를 붙인 플레이어 캐릭터
    /// </summary>
    public BattleChar User;
    /// <summary>
    /// MemberwiseClone makes a shallow copy, so BuffData and User still refer to the same objects
    /// as the original, and only value fields such as PlusTagPer are independent.
    /// </summary>
    public BuffTag Clone()
    {
        BuffTag temp;
        temp = (BuffTag)this.MemberwiseClone();
        temp.PlusTagPer = PlusTagPer;

        return temp;
    }
}
