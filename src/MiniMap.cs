/*
 * Drives a minimap of the hex stage. init places one MiniHex image for each hex that is not Block
 * or Border, at the hex's world position scaled by Add, and adds a player marker. While the map is
 * closed, Update keeps the marker on the player and recentres the view. The MapMode setter opens
 * or closes the full map through the animator: it enables the PlayerStop and ScrollRect and arms
 * revealed tiles as clickable teleport targets, then undoes all of this on close. MapMode reads a
 * copy that LateUpdate refreshes, so readers see an assignment only from the next frame.
 */
using System;
using DarkTonic.MasterAudio;
using GameDataEditor;
using static TileType;
using UnityEngine;
using UnityEngine.UI;

public class MiniMap : MonoBehaviour
{
	/// <summary>
	/// The getter returns _MapModeBefore, not _MapMode. Because MapModeChange toggles from this
	/// lagging value, two toggles in one frame both set the same state.
	/// </summary>
	public bool MapMode
	{
		get
		{
			return this._MapModeBefore;
		}
		set
		{
			// While the object is inactive in the hierarchy the assignment is dropped entirely,
			// and _MapMode, the animator and the tiles keep their state.
			bool flag = !base.gameObject.activeInHierarchy;
			if (!flag)
			{
				this._MapMode = value;
				this.Ani.SetBool("Open", this._MapMode);
				bool mapMode = this._MapMode;
                if (mapMode)
                {
                    this.Stop.enabled = true;
                    this.Sc.enabled = true;
                    for (int i = 0; i < this.MaxX; i++)
                    {
                        for (int j = 0; j < this.MaxY; j++)
                        {
                            // init never creates images for Block and Border hexes, so MapImages
                            // holds nulls at those positions.
                            bool flag2 = this.MapImages[i, j] != null;
                            if (flag2)
                            {
                                // Only entries with On set and FalseView clear are armed.
                                bool on = this.MapImages[i, j].On;
                                if (on)
                                {
                                    bool flag3 = this.MapImages[i, j].FalseView;
                                    if (!flag3)
                                    {
                                        // Tiles with the null or light sprite can never be
                                        // teleport targets. In fast mode, battle and boss tiles
                                        // can be, but normally they are excluded as well.
                                        bool fastMode = SaveManager.NowData.GameOptions.FastMode;
                                        if (fastMode)
                                        {
                                            bool flag4 = this.MapImages[i, j].MyTile.Info.Type.SpriteType != TILESPRITE.NULL;
                                            if (flag4)
                                            {
                                                bool flag5 = this.MapImages[i, j].MyTile.Info.Type.SpriteType != TILESPRITE.LIGHT;
                                                if (flag5)
                                                {
                                                    // As a raycast target the image can receive clicks;
                                                    // Rebind resets the teleport animator so that it
                                                    // starts fresh.
                                                    this.MapImages[i, j].GetComponent<Image>().raycastTarget = true;
                                                    this.MapImages[i, j].TeleportImage.SetActive(true);
                                                    this.MapImages[i, j].TeleportAni.enabled = true;
                                                    this.MapImages[i, j].TeleportAni.Rebind();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            bool flag6 = this.MapImages[i, j].MyTile.Info.Type.SpriteType != TILESPRITE.NULL;
                                            if (flag6)
                                            {
                                                bool flag7 = this.MapImages[i, j].MyTile.Info.Type.SpriteType != TILESPRITE.LIGHT;
                                                if (flag7)
                                                {
                                                    bool flag8 = this.MapImages[i, j].MyTile.Info.Type.SpriteType != TILESPRITE.BATTLE;
                                                    if (flag8)
                                                    {
                                                        bool flag9 = this.MapImages[i, j].MyTile.Info.Type.SpriteType != TILESPRITE.BOSS;
                                                        if (flag9)
                                                        {
                                                            this.MapImages[i, j].GetComponent<Image>().raycastTarget = true;
                                                            this.MapImages[i, j].TeleportImage.SetActive(true);
                                                            this.MapImages[i, j].TeleportAni.enabled = true;
                                                            this.MapImages[i, j].TeleportAni.Rebind();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // As first sibling the back button draws beneath the tile images while the map
                    // is open. On close it is moved to last sibling, so it draws on top.
                    this.BackButton.SetAsFirstSibling();
                }
                else
                {
                    this.Stop.enabled = false;
                    this.Sc.enabled = false;
                    // Closing also cancels any pending field target and hides its top window.
                    FieldSystem.instance.FieldTarget = false;
                    FieldSystem.instance.TopWindow.SetActive(false);
                    for (int k = 0; k < this.MaxX; k++)
                    {
                        for (int l = 0; l < this.MaxY; l++)
                        {
                            bool flag10 = this.MapImages[k, l] != null;
                            if (flag10)
                            {
                                bool on2 = this.MapImages[k, l].On;
                                if (on2)
                                {
                                    // Disarming covers every revealed entry whatever its FalseView
                                    // or sprite type, so anything the opening pass armed is reset.
                                    this.MapImages[k, l].GetComponent<Image>().raycastTarget = false;
                                    this.MapImages[k, l].TeleportImage.SetActive(false);
                                    this.MapImages[k, l].TeleportAni.enabled = false;
                                }
                            }
                        }
                    }
                    this.BackButton.SetAsLastSibling();
                }
				// Recentres the view after every accepted change, whether opening or closing.
				this.MoveCenter();
			}
		}
	}

	private void Start()
	{
	}

	private void LateUpdate()
	{
		// Runs after all Update calls, so code that reads MapMode during a frame sees the state
		// from before that frame's assignments.
		this._MapModeBefore = this._MapMode;
	}

	public void MoveCenter()
	{
		this.Move.Move(-this.MiniLocation.GetComponent<SmoothMove>().SavePos);
	}

	public void RaycastMini()
	{
	}

	/// <summary>
	/// Scales each axis separately by Add: world (2, 1) maps to (13.4, 12).
	/// </summary>
	public Vector2 WorldToMinimap(Vector2 WorldPos)
	{
		return new Vector2(WorldPos.x * this.Add.x, WorldPos.y * this.Add.y);
	}

	public void Update()
	{
		// Tracking checks FieldSystem's MiniMap instead of this instance and starts only once init
		// has stored a map. While the map is open, the marker and view are not moved.
		bool flag = this.NowMap != null && !FieldSystem.instance.MiniMap.MapMode;
		if (flag)
		{
			this.MiniLocation.GetComponent<SmoothMove>().Move(this.WorldToMinimap(StageSystem.instance.Player.transform.position));
			this.MoveCenter();
		}
    }

    public void MapModeChange()
    {
        if (FieldSystem.instance.FieldTarget)
        {
            FieldSystem.instance.TopWindow.SetActive(false);
            FieldSystem.instance.FieldTarget = false;
        }
        // Opening is refused while PlayerStop.IsUsing is set, but closing is always allowed. The
        // field-target reset above runs even when the toggle is refused.
        bool flag = !this.MapMode && PlayerStop.IsUsing;
        if (!flag)
        {
            this.MapMode = !this.MapMode;
            MasterAudio.PlaySound("SE_ClickButton", 1f, null, 0f, null, null, false, false);
        }
    }

	public void init(HexMap hexmap)
	{
		ChildClear.Clear(base.transform);
		// MaxX and MaxY bound the loops in the MapMode setter, so they must match the dimensions
		// of MapImages.
		this.MaxX = (int)hexmap.Size.x;
		this.MaxY = (int)hexmap.Size.y;
		this.MapImages = new MiniHex[(int)hexmap.Size.x, (int)hexmap.Size.y];
		for (int i = 0; i < hexmap.Size.x; i++)
		{
			for (int j = 0; j < hexmap.Size.y; j++)
			{
				bool flag2 = hexmap.MapObject[i, j].Info.Type is TileTypes.Block || hexmap.MapObject[i, j].Info.Type is TileTypes.Border;
				if (!flag2)
				{
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.HexTilePrefab, Vector2.zero, Quaternion.identity, base.transform);
					gameObject.transform.localPosition = this.WorldToMinimap(hexmap.MapObject[i, j].TileObject.transform.position);
					this.MapImages[i, j] = gameObject.GetComponent<MiniHex>();
					gameObject.GetComponent<MiniHex>().MyTile = hexmap.MapObject[i, j];
					gameObject.GetComponent<MiniHex>().Pos = new Vector2((float)i, (float)j);
					gameObject.GetComponent<MiniHex>().Master = this;
					// Images are created inactive, and init never activates them.
					gameObject.SetActive(false);
                    gameObject.GetComponent<MiniHex>().transform.localRotation = Quaternion.identity;
				}
			}
		}
		GameObject gameObject2 = UnityEngine.Object.Instantiate<GameObject>(this.MiniLPrefab, Vector2.zero, Quaternion.identity, base.transform);
		gameObject2.transform.localPosition = this.WorldToMinimap(StageSystem.instance.Player.transform.position);
        gameObject2.transform.localRotation = Quaternion.identity;
        this.MiniLocation = gameObject2;
		// The view is centred only on the first init. Later maps rely on Update's per-frame
		// recentring, which runs only while the map is closed.
		bool flag3 = this.NowMap == null;
		if (flag3)
		{
			this.MoveCenter();
		}
		this.NowMap = hexmap;
	}
    public GameObject HexTilePrefab;

    public GameObject MiniLPrefab;

    public GameObject MiniLocation;

    public Transform BackButton;

    private bool _MapMode;

    private bool _MapModeBefore;

    public Sprite IBattle;

    public Sprite IBoss;

    public Sprite IStart;

    public Sprite IEvent;

    public Sprite IPosition;

    public Sprite IGhost;

    public Sprite ITeleport;

    public Sprite ILight;

    public Sprite INomal;

    public Sprite IStore;

    public Sprite ITreasure;

    public GameObject Cursed;

    public SmoothMove Move;

    public PlayerStop Stop;

    public Animator Ani;

    public ScrollRect Sc;

    public MiniHex[,] MapImages;

    public int MaxX;

    public int MaxY;

    public HexMap NowMap;

    /// <summary>
    /// Per-axis scale from world units to minimap local units, stretching y more than x.
    /// </summary>
    private Vector2 Add = new Vector2(6.7f, 12f);
}
