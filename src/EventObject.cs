/*
 * Makes a field map object interactive. Start gives plain child sprites a shared tint material, or
 * records the RGB values of sprites that carry a _2dxFX_ColorRGB effect. OnPlayer brightens those
 * sprites and OutPlayer restores them. EventTrigger runs the configured UnityEvent either at once
 * in fast mode or through EventCo, which may fade the screen and show a full-screen event sprite;
 * ReturnMap undoes that presentation. Init supplies ObjectData and Tile, and BUseless grays the
 * object out and marks its tile's event ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using GameDataEditor;

public class EventObject : MonoBehaviour
{
    public GameObject MainObject;
    private Material MyMat;
    public GDEFieldObjectData ObjectData;
    /// <summary>
    /// Tint values written to the material's _tintColor: HighlightColor in OnPlayer and DefultColor
    /// in OutPlayer.
    /// </summary>
    private static Color DefultColor = new Color(0f, 0f, 0f);
    private static Color HighlightColor = new Color(0.2f, 0.2f, 0.2f);
    /// <summary>
    /// Matched by reference in Start; listed sprites keep their own material and are left out of
    /// SpriteColors.
    /// </summary>
    public List<SpriteRenderer> DontModifymaterial = new List<SpriteRenderer>(); //오브젝트 등장 연출, ect에 필요한 스프라이트에는 머티리얼을 넣지 않습니다.
    public MapTile Tile;
    /// <summary>
    /// Backing field for BUseless, whose setter only ever writes true.
    /// </summary>
    public bool _Useless;
    public bool UselessLight;
    public bool IsPlayerStop;
    /// <summary>
    /// When true, EventCo wraps the event in a camera change and a fade to black and back.
    /// </summary>
    public bool In;
    /// <summary>
    /// When true, OnPlayer and OutPlayer leave every sprite color untouched.
    /// </summary>
    public bool Collision;

    public UnityEvent TargetEvent;
    public UnityEvent TargetInit;
    public UnityEvent TargetEvent_FastMode;
    /// <summary>
    /// Only objects with this set take the instant path when the save's FastMode option is on.
    /// </summary>
    public bool FastModeObject;
    public bool Monster;
    public bool Lock;
    public MonsterGuardEvent MonsterEvent;
    public UnlockEvent unlockEvent;

    /// <summary>
    /// Original RGB of each effect sprite, in GetComponentsInChildren order at Start; OutPlayer
    /// reads it back by counting effect sprites in the same order.
    /// </summary>
    private List<Vector3> SpriteColors = new List<Vector3>();

    public bool BUseless
    {
        get => _Useless;
        // Only true is handled; assigning false neither clears _Useless nor restores colors.
        set
        {
            if (value == true)
            {
                _Useless = value;
                OutPlayer();
                // Unless UselessLight is set, every child sprite turns gray, including those in
                // DontModifymaterial.
                if (UselessLight == false)
                {
                    foreach (SpriteRenderer _sprite in MainObject.GetComponentsInChildren<SpriteRenderer>())
                    {
                        _sprite.GetComponent<SpriteRenderer>().color = Color.gray;
                    }
                }

                FieldSystem.instance.Playercontrol.InteractExit();

                // The tile is marked ended only in a stage where StageSystem exists and is
                // enabled, and only after Init supplied a tile.
                if (StageSystem.instance != null && StageSystem.instance.enabled && Tile != null)
                    Tile.Info.Type.Eventend = true;
            }
        }
    }
    public Sprite SpriteEvent;
    public Sprite SpriteBlur;
    private PlayerStop InstPlayerstop;

    private void Start()
    {
        // Built once here and assigned to every child sprite that is neither exempt nor carrying a
        // _2dxFX_ColorRGB effect.
        MyMat = new Material(Resources.Load<Shader>("Materials/TextShader"));

        if (MainObject != null)
        {
            SpriteRenderer[] find = MainObject.GetComponentsInChildren<SpriteRenderer>();
            foreach (var VARIABLE in find)
            {
                if (DontModifymaterial.Find(a => a == VARIABLE) == null)
                {
                    if (VARIABLE.GetComponent<_2dxFX_ColorRGB>() == null)
                    {
                        VARIABLE.material = MyMat;
                    }
                    else
                    {
                        _2dxFX_ColorRGB add = VARIABLE.GetComponent<_2dxFX_ColorRGB>();
                        // Saved so OutPlayer can undo the +0.2 added by OnPlayer.
                        SpriteColors.Add(new Vector3(add._ColorR, add._ColorG, add._ColorB));
                    }
                }
            }

        }

        // Added disabled. EventTrigger enables it when IsPlayerStop is set, and OutPlayer and
        // _ReturnMap disable it again.
        InstPlayerstop = this.gameObject.AddComponent<PlayerStop>();
        InstPlayerstop.enabled = false;
    }

    public bool Stop;
    void Update()
    {

    }

    public bool Key;
    public ChainObject MainChain;
    /// <summary>
    /// Hands this object to MainChain and plays the chain sound; with no chain assigned it only
    /// logs.
    /// </summary>
    public void ChainUse()
    {
        Debug.Log("체인");
        if (MainChain != null)
        {
            MainChain.UseObject(this);
            MasterAudio.PlaySound("Chain");
        }
    }
    void OnEnable()
    {
        // Clears a Stop left true if the object was deactivated while _EventStop was still
        // waiting.
        Stop = false;
    }

    /// <summary>
    /// Stores the placed object's data and tile first, so TargetInit listeners can read them.
    /// </summary>
    public void Init(GDEFieldObjectData Data, MapTile tile)
    {
        ObjectData = Data;
        Tile = tile;
        TargetInit.Invoke();
    }
    public void MonsterInit()
    {
        Monster = true;
        // Instantiates the MonsterGuard field object's prefab as a child, centers it on this
        // object and gives it a back reference.
        MonsterEvent = Instantiate(new GDEFieldObjectData(GDEItemKeys.FieldObject_MonsterGuard).Object, this.transform).GetComponent<MonsterGuardEvent>();
        MonsterEvent.transform.localPosition = Vector3.zero;
        MonsterEvent.MyEventObject = this;
    }


    void OnTriggerStay2D(Collider2D coll)
    {
        
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        // Leaving the player's trigger restores colors and releases PlayerStop.
        if (coll.gameObject.tag == "Player")
        {
            OutPlayer();
        }
    }

    public void EventStop()
    {
        // Stop stays true for 0.8 scaled seconds after each trigger.
        Stop = true;
        StartCoroutine(_EventStop());
    }

    IEnumerator _EventStop()
    {
        yield return new WaitForSeconds(0.8f);
        Stop = false;
        yield return null;
    }

    public void EventTrigger()
    {
        EventStop();
        if (IsPlayerStop)
        {
            InstPlayerstop.enabled = true;
        }

        // The fast path shows the event sprite, if any, and invokes TargetEvent_FastMode at once,
        // without fading or hiding the minimap and LucyM.
        if (SaveManager.NowData.GameOptions.FastMode == true && FastModeObject == true)
        {

            if (SpriteEvent != null)
            {
                FieldSystem.instance.EventBackground.gameObject.SetActive(true);
                FieldSystem.instance.EventBackground.sprite = SpriteEvent;
            }
            TargetEvent_FastMode.Invoke();
        }
        else
            FieldSystem.DelayInput(EventCo());
    }
        
    IEnumerator EventCo()
    {

        // SpriteEvent is tested with Unity's object-to-bool check, so the cutscene branch runs if
        // any of the three is set; otherwise TargetEvent is invoked with no waits.
        if (IsPlayerStop == true || In == true || SpriteEvent)
        {
            if (In) //이녀석이 있을경우, 펲돈 시스템을 적용합니다.
            {
                FieldSystem.instance.CamChange(true, false); //하나의 컷씬으로 만들기
                // Moves the camera 2 units down and 1.5 units back along z before fading to black.
                FieldSystem.instance.CameraPos += new Vector3(0, -2f, -1.5f);
                MasterAudio.PlaySound("MapMove");
                yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_Out(1));
            }

            if (SpriteEvent != null)
            {
                FieldSystem.instance.MainMiniMap.gameObject.SetActive(false);
                FieldSystem.instance.LucyM.gameObject.SetActive(false);
                FieldSystem.instance.EventBackground.gameObject.SetActive(true);
                FieldSystem.instance.EventBackground.sprite = SpriteEvent;
            }
            // With In set, listeners run while the screen is still black, so the background swap
            // happens out of view.
            TargetEvent.Invoke();
            yield return new WaitForSecondsRealtime(0.1f); //이벤트가 조금늦게 시작하니까
            // The total real-time wait before fading back in is 0.6 s: 0.1 s above plus 0.5 s
            // here.
            if (In == true)
            {
                yield return new WaitForSecondsRealtime(0.5f);
                yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_In(1));
            }
        }
        else
        {
            TargetEvent.Invoke();
        }
        yield return null;
    }

    public void OnPlayer()
    {
        if (MainObject != null && Collision == false)
        {
            // Effect sprites get 0.2 added to each channel; other sprites get HighlightColor as
            // _tintColor.
            foreach (SpriteRenderer _sprite in MainObject.GetComponentsInChildren<SpriteRenderer>())
            {
                if (_sprite.GetComponent<_2dxFX_ColorRGB>() != null)
                {
                    _2dxFX_ColorRGB temp = _sprite.GetComponent<_2dxFX_ColorRGB>();
                    temp._ColorR = temp._ColorR + 0.2f;
                    temp._ColorG = temp._ColorG + 0.2f;
                    temp._ColorB = temp._ColorB + 0.2f;

                }
                else
                {
                    _sprite.material.SetColor("_tintColor", HighlightColor);
                }



            }
        }
    }

    public void OutPlayer()
    {
        if (InstPlayerstop != null)
        {
            InstPlayerstop.enabled = false;
        }
        if (MainObject != null && Collision == false)
        {
                // i counts effect sprites only, matching the order in which Start filled
                // SpriteColors; if nothing was recorded, each effect sprite is reset to 0, 0, 0.
                int i = 0;
                foreach (SpriteRenderer _sprite in MainObject.GetComponentsInChildren<SpriteRenderer>())
                {
                    if (_sprite.GetComponent<_2dxFX_ColorRGB>() != null)
                    {
                        _2dxFX_ColorRGB temp = _sprite.GetComponent<_2dxFX_ColorRGB>();
                        if (SpriteColors.Count == 0)
                        {
                            temp._ColorR = 0f;
                            temp._ColorG = 0f;
                            temp._ColorB = 0f;
                        }
                        else
                        {
                            // Effect sprites beyond the recorded count keep their current values.
                            if (SpriteColors.Count > i)
                            {
                                temp._ColorR = SpriteColors[i].x;
                                temp._ColorG = SpriteColors[i].y;
                                temp._ColorB = SpriteColors[i].z;
                            }
                            i++;
                        }

                        
                    }

                    else
                    {
                        _sprite.material.SetColor("_tintColor", DefultColor);
                    }


                }
            
        }
        
    }

    /// <summary>
    /// Marks the object useless through the BUseless setter, graying it and ending its tile event.
    /// </summary>
    public void Useless()
    {
        BUseless = true;
    }

    public void ReturnMap()
    {
        FieldSystem.DelayInput(_ReturnMap());
    }
    /// <summary>
    /// Only objects with a SpriteEvent have a presentation to undo. It fades out, hides the
    /// background, restores the camera, minimap and LucyM, and fades in. PlayerStop is released
    /// after a further 1 s of real time.
    /// </summary>
    IEnumerator _ReturnMap()
    {
        if (SpriteEvent)
        {
            yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_Out(1));
            FieldSystem.instance.EventBackground.gameObject.SetActive(false);
            yield return new WaitForSecondsRealtime(0.1f);
            FieldSystem.instance.CamChange(false, false);
            FieldSystem.instance.MainMiniMap.gameObject.SetActive(true);
            FieldSystem.instance.LucyM.gameObject.SetActive(true);
            yield return FieldSystem.instance.StartCoroutine(UIManager.inst.FadeBlack_In(1));
            yield return new WaitForSecondsRealtime(1f);
            if (InstPlayerstop != null)
            {
                InstPlayerstop.enabled = false;
            }
        }
        yield return null;
    }
}
