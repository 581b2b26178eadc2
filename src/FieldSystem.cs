/*
 * Runs the field (exploration) side of the game as a scene-wide singleton: it builds and clears
 * field maps, starts stages, camps and the Ark hub, and hands off to and back from the additively
 * loaded Battle scene. Each frame, Update drives the camera follow, passive item messages, item
 * target selection and the low-spec toggle, and LateUpdate restores player control. Effects that
 * must block the player are queued as coroutines through DelayInput and run one at a time by
 * EffectDelaysCo. Party windows are rebuilt from PlayData.TSavedata.Party whenever the party or
 * stage changes. Item use goes through UseItem or UseItemfieldTarget, then one of the Target
 * overloads, or Cancel.
 */
using DarkTonic.MasterAudio;
using GameDataEditor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FieldSystem : MonoBehaviour
{
	private Vector3 DefaultMapViewPos = new Vector3(0f, 2f, 17f);

	private Vector3 DefaultScrollPos = new Vector3(0f, 5f, 5f);

	/// <summary>
	/// Assigned in Awake; the static helpers such as DelayInput and PartyAdd go through it.
	/// </summary>
	public static FieldSystem instance;

	public StageMapChange NowMap;

	public Canvas MainUICanvas;

	public Animator MainUICanvasAni;

	public GameObject Player;

	public GameObject AllyWindowPrefab;

	public GameObject ObjectDialog;

	public GameObject TextDialog;

	public GameObject TopWindow;

	public GameObject GetMessage;

	public GameObject FieldMap;

	public MiniMap MiniMap;

	public GameObject TutorialTriggers;

	public Transform MainMiniMap;

	public Image ItemUseBack;

	public GameObject ReturnArkButtonObject;

	public bool TargetSelecting;

	public bool FieldTarget;

	public UseitemBase Usingitem;

	public ItemBase UseingItemObject;

	public PlayerController Playercontrol;

	public GameObject FieldAllyAlign;

	public Animator FieldAllyAlignAni;

	public Vector3 CameraPos;

	public Vector3 CameraAngle;

	/// <summary>
	/// Matches the -15 degree pitch that CamChange(false) writes back into CameraAngle.
	/// </summary>
	private Vector3 DefaultView = new Vector3(-15f, 0f, 0f);

	/// <summary>
	/// Pitch used for the scroll view; CamChange(true) copies it into CameraAngle.
	/// </summary>
	private Vector3 ScrollView = new Vector3(-50f, 0f, 0f);

	private float NowCameraSize;

	private float CF;

	/// <summary>
	/// Snapshot of the inspector value of CameraPos, taken in Awake, so CamChange(false) can
	/// restore it after the scroll position has overwritten CameraPos.
	/// </summary>
	private Vector3 DefaultCamPos;

	public Camera BlockCamera;

	public Camera LightCamera;

	public Camera MainCamera;

	/// <summary>
	/// Set false when a target selection opens and back to true at the end of Update, so Escape or
	/// a right click in that same frame does not cancel the selection at once.
	/// </summary>
	private bool RightClick;

	public bool MapView;

	public bool FirstBattle;

	public bool MapCamUpdateStop;

	public Color FogColor;

	private Transform MainCamTrans;

	public SmoothMove MainCamSmooth;

	public Animator FrontAni;

	public Animator MainCameraAni;

	public Animator BackButtonAni;

	public List<GameObject> OffOnBattle;

	public List<GameObject> LowSpec;

	public bool CamStop;

	public LucyM LucyM;

	public ScrollFront ScFront;

	/// <summary>
	/// Replaced in Start by every camera under the main camera, including the main camera itself.
	/// </summary>
	public List<Camera> FieldCameras = new List<Camera>();

	/// <summary>
	/// Items waiting for a passive pickup popup; Update shows them one at a time.
	/// </summary>
	private Queue<ItemBase> PassiveMessgeQueue = new Queue<ItemBase>();

	public Image EventBackground;

	public Canvas BlockLight;

	public PlayerStop FieldDelayPlayerStop;

	public bool BossBattle;

	/// <summary>
	/// True only while a dequeued delay coroutine is running, so DelayWait stays true after the
	/// queue has been emptied but before the last effect finishes.
	/// </summary>
	private bool _DelaywaitFlag;

	public GameObject EffectView;

	public FieldScriptOut FieldScript;

	public LOS.LOSManager lOSManager;

	/// <summary>
	/// Starting value copied into NowCameraSize in Start.
	/// </summary>
	public static float CameraSize = 5f;

	/// <summary>
	/// Built fresh on each read from the AllyWindow components under FieldAllyAlign, so its order
	/// follows the child order and it reflects any windows added or destroyed since.
	/// </summary>
	public List<AllyWindow> PartyWindow
	{
		get
		{
			return FieldAllyAlign.transform.GetComponentsInChildren<AllyWindow>().ToList<AllyWindow>();
		}
	}

	public Transform FieldAllyWindowTrans;

	public bool ShareAllyWindow;

	/// <summary>
	/// Moves the party bar under UIManager's ally window align and turns on the equipment view and
	/// refresh in every window; ShareAllyWindowOff moves it back.
	/// </summary>
	public void ShareAllyWindowEquipOn()
	{
		FieldAllyAlign.transform.SetParent(UIManager.inst.AllyWindowAlign);
		FieldAllyAlign.transform.localPosition = Vector3.zero;
		this.ShareAllyWindow = true;
		UIManager.CharstatClose();
		foreach (AllyWindow allyWindow in this.PartyWindow)
		{
			allyWindow.EquipViewBool = true;
			allyWindow.EquipUpdateBool = true;
		}
	}

	public void ShareAllyWindowOff()
	{
		// Returns the bar to its field parent and turns off only EquipViewBool; EquipUpdateBool
		// keeps whatever value it has.
		FieldAllyAlign.transform.SetParent(this.FieldAllyWindowTrans);
		FieldAllyAlign.transform.localPosition = Vector3.zero;
		this.ShareAllyWindow = false;
		using (List<AllyWindow>.Enumerator enumerator = this.PartyWindow.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				AllyWindow allyWindow;
				allyWindow = enumerator.Current;
				allyWindow.EquipViewBool = false;
			}
		}
	}

	/// <summary>
	/// True while any queued effect is waiting or one is still running.
	/// </summary>
	public bool DelayWait
	{
		get
		{
			return this.EffectDelays.Count != 0 || this._DelaywaitFlag;
		}
	}

	/// <summary>
	/// Endless loop started from Awake: it runs queued coroutines strictly one after another, keeps
	/// FieldDelayPlayerStop enabled while any runs, and disables it once the queue is empty,
	/// checking again every fixed update.
	/// </summary>
	private IEnumerator EffectDelaysCo()
	{
		for (;;)
		{
			while (this.EffectDelays.Count != 0)
			{
				this._DelaywaitFlag = true;
				this.FieldDelayPlayerStop.enabled = true;
				// Waits for the nested coroutine to finish before dequeuing the next one, which
				// gives the order the entries were added in.
				yield return StartCoroutine(this.EffectDelays.Dequeue());
				this._DelaywaitFlag = false;
			}
			if (this.EffectDelays.Count == 0)
			{
				this.FieldDelayPlayerStop.enabled = false;
			}
			yield return new WaitForFixedUpdate();
		}
	}

	public Queue<IEnumerator> EffectDelays = new Queue<IEnumerator>();

	/// <summary>
	/// Queues a coroutine to run after every effect queued before it; it does not start at once.
	/// </summary>
	public static void DelayInput(IEnumerator corutin)
	{
		FieldSystem.instance.EffectDelays.Enqueue(corutin);
	}

	private void OnEnable()
	{
	}

	/// <summary>
	/// The singleton must be set before other scripts call the static helpers, and DefaultCamPos
	/// must be captured before CamChange can overwrite CameraPos.
	/// </summary>
	private void Awake()
	{
		FieldSystem.instance = this;
		this.TopWindow.SetActive(false);
		this.DefaultCamPos = this.CameraPos;
		this.MainCamTrans = Camera.main.transform;
		this.MainCamSmooth = this.MainCamTrans.GetComponent<SmoothMove>();
		base.StartCoroutine(this.EffectDelaysCo());
	}

	private void Start()
	{
		this.FieldCameras = Camera.main.GetComponentsInChildren<Camera>().ToList<Camera>();
		this.NowCameraSize = FieldSystem.CameraSize;
		this.Playercontrol = this.Player.GetComponent<PlayerController>();
		// Records whether the party was empty before PlayData.init runs.
		bool flag = false;
		if (PlayData.TSavedata.Party.Count == 0)
		{
			flag = true;
		}
		PlayData.init();
		PlayData.TSavedata.StageNum = 0;
		this.StartGame();
		// An unfinished tutorial after at least one try starts the tutorial only when the party
		// was empty and otherwise does nothing further; in every other case a pending temporary
		// save is checked.
		if (!SaveManager.NowData.TutorialEnd && SaveManager.NowData.TryNum >= 1)
		{
			if (flag)
			{
				FieldSystem.instance.TutorialStart();
				return;
			}
		}
		else
		{
			base.StartCoroutine(this.Load());
		}
	}

	/// <summary>
	/// After 0.1 s, outside casual mode, a QuickRestart flag is consumed without loading; otherwise
	/// a temporary save with a non-empty party is loaded, replaced by a fresh TempSaveData, deleted
	/// from disk, and the run resumes at the stage from the default stage list.
	/// </summary>
	public IEnumerator Load()
	{
		yield return new WaitForSeconds(0.1f);
		if (!SaveManager.NowData.GameOptions.CasualMode)
		{
			if (SaveManager.savemanager.TempSave.QuickRestart)
			{
				SaveManager.savemanager.TempSave.QuickRestart = false;
			}
			else if (SaveManager.savemanager.TempSave != null && SaveManager.savemanager.TempSave.Party.Count != 0)
			{
				SaveManager.savemanager.OneSaveLoad();
				SaveManager.savemanager.TempSave = new TempSaveData();
				SaveManager.savemanager.DeleteTempSave();
				this.StageStart(string.Empty);
				base.StartCoroutine(UIManager.inst.FadeBlack_In(1f));
			}
		}
		yield break;
	}

	public void MapViewUpdate()
	{
		if (this.NowMap != null)
		{
			this.NowMap.UpdateCam(this);
		}
	}

	/// <summary>
	/// Per-frame field logic; the camera only follows the player when CamStop is off, and the map
	/// view is only refreshed when the scroll mode has not set MapCamUpdateStop.
	/// </summary>
	private void Update()
	{
		if (this.MainUICanvas.worldCamera == null)
		{
			this.MainUICanvas.worldCamera = UIManager.inst.UIcamera;
		}
		this.TutorialUpdate();
		if (!this.CamStop)
		{
			this.CameraUpdate();
			if (!this.MapCamUpdateStop)
			{
				this.MapViewUpdate();
			}
		}
		// Both flags are cleared here; LateUpdate shows the ally bar and re-enables the player
		// controller unless something sets them again before it runs.
		FieldAlignDisable.IsUsing = false;
		PlayerStop.IsUsing = false;
		if (PlayerStop.IsUsing)
		{
			PlayerStop.CanstatOpen = false;
		}
		else
		{
			PlayerStop.CanstatOpen = true;
		}
		// Only one passive popup exists at a time; the next item is shown after
		// ItemGetMessage.ShowPassiveMessage becomes null again.
		if (this.PassiveMessgeQueue.Count != 0 && ItemGetMessage.ShowPassiveMessage == null)
		{
			ItemGetMessage.ShowPassiveMessage = Misc.UIInst(GetMessage);
			ItemGetMessage.ShowPassiveMessage.GetComponent<ItemGetMessage>().Init(this.PassiveMessgeQueue.Dequeue());
		}
		// M or Escape closes map mode, but not while an ally target is being chosen; a pending
		// map-position target is dropped along with it.
		if (this.MiniMap.MapMode && (Input.GetKeyDown(KeyCode.M) || Input.GetKeyDown(KeyCode.Escape)) && !this.TargetSelecting)
		{
			if (this.FieldTarget)
			{
				this.TopWindow.SetActive(false);
				this.FieldTarget = false;
			}
			this.MiniMap.MapMode = false;
		}
		// During ally targeting a half-transparent dark overlay is shown and a mouse release
		// cancels; otherwise the overlay is fully transparent.
		if (this.TargetSelecting)
		{
			if (Input.GetMouseButtonUp(0))
			{
				this.Cancel();
			}
			this.ItemUseBack.color = new Color(0f, 0f, 0f, 0.5f);
			if (this.RightClick && (Input.GetKeyDown(KeyCode.Escape) || Input.GetMouseButtonDown(1)))
			{
				this.Cancel();
			}
		}
		else
		{
			this.ItemUseBack.color = new Color(0f, 0f, 0f, 0f);
		}
		// Only the first LowSpec object is checked, so toggling happens once when the option and
		// the current state disagree, not every frame; the list must have at least one entry.
		if (SaveManager.NowData.GameOptions.LowSpecMode)
		{
			if (this.LowSpec[0].activeInHierarchy)
			{
				using (List<GameObject>.Enumerator enumerator = this.LowSpec.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GameObject gameObject = enumerator.Current;
						gameObject.SetActive(false);
					}
				}
				this.lOSManager.enabled = false;
			}
		}
		else if (!this.LowSpec[0].activeInHierarchy)
		{
			using (List<GameObject>.Enumerator enumerator = this.LowSpec.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GameObject gameObject2 = enumerator.Current;
					gameObject2.SetActive(true);
				}
			}
			this.lOSManager.enabled = true;
		}
		this.RightClick = true;
	}

	/// <summary>
	/// Drops the current item target selection without using the item.
	/// </summary>
	public void Cancel()
	{
		this.TopWindow.SetActive(false);
		this.TargetSelecting = false;
		this.UseingItemObject = null;
		this.Usingitem = null;
		TargetSelects.Clear();
	}

	private void LateUpdate()
	{
		if (!FieldAlignDisable.IsUsing)
		{
			this.FieldAllyAlignAni.SetBool("On", true);
		}
		if (!PlayerStop.IsUsing)
		{
			this.Playercontrol.enabled = true;
			this.MainCameraAni.SetBool("Blur", false);
		}
	}

	/// <summary>
	/// Destroys every existing party window and creates one per party member in party order, so
	/// window index i shows Party[i].
	/// </summary>
	public void PartyWindowInit()
	{
		this.FieldAllyAlign.SetActive(true);
		this.MainMiniMap.gameObject.SetActive(true);
		using (List<AllyWindow>.Enumerator enumerator = this.PartyWindow.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				AllyWindow allyWindow;
				allyWindow = enumerator.Current;
				UnityEngine.Object.Destroy(allyWindow.gameObject);
			}
		}
		for (int i = 0; i < PlayData.TSavedata.Party.Count; i++)
		{
			GameObject gameObject = Misc.UIInst(this.AllyWindowPrefab, this.FieldAllyAlign.transform);
			AllyWindow component = gameObject.GetComponent<AllyWindow>();
			component.init(PlayData.TSavedata.Party[i]);
		}
	}

	public void TutorialUpdate()
	{
	}

	/// <summary>
	/// Moves the camera toward the clamped follow position and turns it to CameraAngle through
	/// SmoothMove.
	/// </summary>
	public void CameraUpdate()
	{
		Vector3 direction = this.CamClamp();
		this.MainCamSmooth.Move(direction);
		this.MainCamSmooth.Rotate(Quaternion.Euler(this.CameraAngle));
	}

	/// <summary>
	/// Subtracts the CameraPos offset from the player position and, when a map is loaded, clamps x
	/// and y to the map bounds offset by the map position. Example: player at (20, 10, 0) and
	/// CameraPos (0, 5, 5) give (20, 5, -5); with the map at the origin and X bounds 10..20, Y
	/// bounds 4.5..19.2, the result stays (20, 5, -5).
	/// </summary>
	public Vector3 CamClamp()
	{
		Vector3 position = this.Player.transform.position;
		Vector3 vector = position - this.CameraPos;
		if (this.NowMap != null)
		{
			float x = Mathf.Clamp(vector.x, this.NowMap.transform.position.x + this.NowMap.minPosX, this.NowMap.transform.position.x + this.NowMap.maxPosX);
			float y = Mathf.Clamp(vector.y, this.NowMap.transform.position.y + this.NowMap.minPosY, this.NowMap.transform.position.y + this.NowMap.maxPosY);
			vector = new Vector3(x, y, vector.z);
		}
		return vector;
	}

	/// <summary>
	/// Uses CameraPos.z as the view height and the main camera aspect for the width, with x and y
	/// at the half sizes. Example: z 10 and aspect 16/9 give width 17.78, x 8.89 and y 5.
	/// </summary>
	public Rect CameraRect()
	{
		Rect result = new Rect();
		result.height = this.CameraPos.z;
		result.width = result.height * this.MainCamera.aspect;
		result.x = result.width * 0.5f;
		result.y = result.height * 0.5f;
		return result;
	}

	/// <summary>
	/// Loads the Battle scene additively with activation held back, records the battle settings in
	/// PlayData, blocks the player, and picks the music while the load runs. It activates the
	/// scene, hides the OffOnBattle objects, and makes Battle the active scene.
	/// </summary>
	private IEnumerator BattleStartCo(GDEEnemyQueueData QueueData, string MapKey, bool curse = false, string RewardKey = "")
	{
		PlayData.BattleQueue = QueueData.Key;
		MasterAudio.PlaySound("BattleStart", 1f, null, 0f, null);
		StageSystem.instance.MainStageTitleAni.Play("PlayNameAni", 0, 1f);
		AsyncOperation Temp = SceneManager.LoadSceneAsync("Battle", LoadSceneMode.Additive);
		Temp.allowSceneActivation = false;
		// A reward set on the queue data wins; otherwise an empty RewardKey means the default
		// battle reward, "Noreward" means none, and any other value is used as the reward key.
		if (QueueData.BattleReward.Key != "null")
		{
			PlayData.BattleReward = QueueData.BattleReward.Key;
		}
		else if (RewardKey == string.Empty)
		{
			PlayData.BattleReward = GDEItemKeys.Reward_Battle;
		}
		else if (RewardKey == "Noreward")
		{
			PlayData.BattleReward = string.Empty;
		}
		else
		{
			PlayData.BattleReward = RewardKey;
		}
		PlayData.BattleMap = MapKey;
		PlayData.BattleCurse = curse;
		UIManager.inst.TextDialogue.Pause();
		base.GetComponent<PlayerStop>().enabled = true;
		this.MainCamera.GetComponent<Animator>().SetTrigger("Battle");
		yield return new WaitForSeconds(0.3f);
		// With allowSceneActivation off, Unity stops the load progress at 0.9, so this waits until
		// loading is done except for activation.
		while (Temp.progress < 0.9f)
		{
			yield return new WaitForSeconds(0.01f);
		}
		this.BossBattle = false;
		// The battle counts as a boss battle if any enemy in the queue is a boss.
		foreach (GDEEnemyData gdeenemyData in QueueData.Enemys)
		{
			if (gdeenemyData.Boss)
			{
				this.BossBattle = true;
			}
		}
		if (this.BossBattle)
		{
			MasterAudio.FadeBusToVolume("FieldBGM", 0f, 1f, null, false, false);
			MasterAudio.FadeBusToVolume("BattleBGM", 0f, 1f, null, false, false);
			MasterAudio.StopBus("BGM");
			// Boss intros by stage number: up to 1, up to 3, exactly 4 (the third branch only ever
			// sees 4), and 5. Higher stage numbers play no intro but still raise the BGM bus.
			if (PlayData.TSavedata.StageNum <= 1)
			{
				if (QueueData.Key == GDEItemKeys.EnemyQueue_Queue_Witch)
				{
					MasterAudio.PlaySound("04 Hope for Existence (Boss intro)", 1f, null, 0f, null);
				}
				else
				{
					MasterAudio.PlaySound("CA_Boss01", 1f, null, 0f, null);
				}
			}
			else if (PlayData.TSavedata.StageNum <= 3)
			{
				if (QueueData.Key == GDEItemKeys.EnemyQueue_Queue_S2_Joker || QueueData.Key == GDEItemKeys.EnemyQueue_Queue_S2_BombClown)
				{
					MasterAudio.PlaySound("06 Show Time (Boss Front)", 1f, null, 0f, null);
				}
				else
				{
					MasterAudio.PlaySound("2st_Boss", 1f, null, 0f, null);
				}
			}
			else if (PlayData.TSavedata.StageNum <= 4)
			{
				MasterAudio.PlaySound("CA_Boss03_Intro", 1f, null, 0f, null);
			}
			else if (PlayData.TSavedata.StageNum == 5)
			{
				MasterAudio.PlaySound("CA_Boss_04_Intro", 1f, null, 0f, null);
			}
			MasterAudio.FadeBusToVolume("BGM", 1f, 0.5f, null, false, false);
		}
		else
		{
			MasterAudio.FadeBusToVolume("FieldBGM", 0f, 1f, null, false, false);
			MasterAudio.FadeBusToVolume("BattleBGM", 1f, 0.5f, null, false, false);
		}
		Temp.allowSceneActivation = true;
		while (!Temp.isDone)
		{
			yield return new WaitForSeconds(0.01f);
		}
		foreach (GameObject gameObject in this.OffOnBattle)
		{
			gameObject.SetActive(false);
		}
		this.MainCamera.GetComponent<Animator>().Play("DefultCamera");
		SceneManager.SetActiveScene(SceneManager.GetSceneByName("Battle"));
		yield break;
	}

	public void BattleStart(GDEEnemyQueueData QueueData, string MapKey, bool Curse = false, string RewardKey = "")
	{
		base.StartCoroutine(this.BattleStartCo(QueueData, MapKey, Curse, RewardKey));
	}

	/// <summary>
	/// Reverses BattleStartCo: it makes Field the active scene, unloads Battle, removes the monster
	/// on the player's tile, restores the hidden objects and low-spec state, crossfades back to
	/// field music, releases the player, and rebuilds the party windows.
	/// </summary>
	public IEnumerator BattleEnd()
	{
		SceneManager.SetActiveScene(SceneManager.GetSceneByName("Field"));
		SceneManager.UnloadSceneAsync("Battle");
		yield return new WaitForSeconds(0.1f);
		if (StageSystem.instance != null && StageSystem.instance.enabled)
		{
			// Only a tile that still holds a monster effect at the player's position is deleted
			// before movement options are refreshed.
			if (StageSystem.instance.Map.MapObject[(int)StageSystem.instance.PlayerPos.x, (int)StageSystem.instance.PlayerPos.y].MonsterEffect != null)
			{
				StageSystem.instance.MonsterTileDelete(StageSystem.instance.PlayerPos);
			}
			StageSystem.instance.UpdateMove();
		}
		yield return new WaitForSeconds(0.2f);
		foreach (GameObject gameObject in this.OffOnBattle)
		{
			gameObject.SetActive(true);
		}
		if (SaveManager.NowData.GameOptions.LowSpecMode)
		{
			using (List<GameObject>.Enumerator enumerator = this.LowSpec.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GameObject gameObject2 = enumerator.Current;
					gameObject2.SetActive(false);
				}
			}
			this.lOSManager.enabled = false;
		}
		else
		{
			using (List<GameObject>.Enumerator enumerator = this.LowSpec.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GameObject gameObject3 = enumerator.Current;
					gameObject3.SetActive(true);
				}
			}
			this.lOSManager.enabled = true;
		}
		MasterAudio.FadeBusToVolume("BGM", 0f, 1f, null, false, false);
		MasterAudio.FadeBusToVolume("FieldBGM", 1f, 0.5f, null, false, false);
		MasterAudio.FadeBusToVolume("BattleBGM", 0f, 1f, null, false, false);
		SaveManager.AudioInit();
		this.FirstBattle = true;
		base.GetComponent<PlayerStop>().enabled = false;
		// Clears the battle singleton left over from the unloaded scene.
		BattleSystem.instance = null;
		PartyInventory.InvenM.ItemStatUpdate();
		UIManager.inst.TextDialogue.Play();
		// Starts the delay-queue loop again for the field.
		base.StartCoroutine(this.EffectDelaysCo());
		this.PartyWindowInit();
		yield return null;
		yield break;
	}

	/// <summary>
	/// Creates the character at full HP, records its key in DonAliveChars and appends it to the
	/// party. Each Levelup step upgrades the last character window, which is the new member's
	/// because it was just appended.
	/// </summary>
	public static void PartyAdd(GDECharacterData CData, int Levelup = 0)
	{
		Character character;
		character = new Character();
		character.Set_AllyData(CData);
		character.Hp = character.get_stat.maxhp;
		PlayData.TSavedata.DonAliveChars.Add(CData.Key);
		PlayData.TSavedata.Party.Add(character);
		if (FieldSystem.instance != null)
		{
			FieldSystem.instance.PartyWindowInit();
		}
		UIManager.inst.CharstatUI.GetComponent<CharStatV3>().Init();
		for (int i = 0; i < Levelup; i++)
		{
			UIManager.inst.CharstatUI.GetComponent<CharStatV3>().CWindows[PlayData.TSavedata.Party.Count - 1].Upgrade(true);
		}
	}

	public static void PartyAdd(string key)
	{
		FieldSystem.PartyAdd(new GDECharacterData(key), 0);
	}

	/// <summary>
	/// Does nothing when the party already has 4 members; otherwise it draws random character keys
	/// until one is not in DonAliveChars and adds that character.
	/// </summary>
	public void RandomPartyAdd()
	{
		if (PlayData.TSavedata.Party.Count != 4)
		{
			string rKey;
			for (;;)
			{
				rKey = GDEDataManager.GetRandom<GDECharacterData>().Key;
				bool flag = true;
				foreach (string text in PlayData.TSavedata.DonAliveChars)
				{
					if (text == rKey)
					{
						flag = false;
					}
				}
				if (flag)
				{
					break;
				}
			}
			FieldSystem.PartyAdd(rKey);
		}
	}

	public void ItemAdd(string key)
	{
		PartyInventory.InvenM.AddNewItem(key);
	}

	/// <summary>
	/// Opens ally targeting for an item. Any Lucy's Necklace tier preselects the first window;
	/// other items preselect the first ally who is not incapacitated.
	/// </summary>
	public void UseItem(UseitemBase _UseingItem)
	{
		this.Usingitem = _UseingItem;
		this.TargetSelecting = true;
		this.TopWindow.SetActive(true);
		if (_UseingItem.MyItem.itemkey == GDEItemKeys.Item_Active_LucysNecklace || _UseingItem.MyItem.itemkey == GDEItemKeys.Item_Active_LucysNecklace2 || _UseingItem.MyItem.itemkey == GDEItemKeys.Item_Active_LucysNecklace3 || _UseingItem.MyItem.itemkey == GDEItemKeys.Item_Active_LucysNecklace4)
		{
			TargetSelects.FieldTarget(this.PartyWindow[0]);
		}
		else
		{
			foreach (AllyWindow allyWindow in this.PartyWindow)
			{
				if (!allyWindow.Info.Incapacitated)
				{
					TargetSelects.FieldTarget(allyWindow);
					break;
				}
			}
		}
		this.RightClick = false;
		if (UIManager.inst.CharstatUI.activeInHierarchy)
		{
			UIManager.CharstatClose();
		}
	}

	/// <summary>
	/// Opens position targeting on the minimap instead of choosing an ally.
	/// </summary>
	public void UseItemfieldTarget(UseitemBase _UseingItem)
	{
		this.Usingitem = _UseingItem;
		this.FieldTarget = true;
		this.MiniMap.MapMode = true;
		this.TopWindow.SetActive(true);
		this.MiniMap.RaycastMini();
		this.RightClick = false;
	}

	/// <summary>
	/// Applies the item to the chosen ally, then has the item's manager handle the used item and
	/// clears all targeting state; UseingItemObject must be set before this is called.
	/// </summary>
	public void Target(AllyWindow Ally)
	{
		this.Usingitem.Use(Ally.Info);
		this.TopWindow.SetActive(false);
		this.TargetSelecting = false;
		this.UseingItemObject.MyManager.UseItem(this.UseingItemObject);
		this.UseingItemObject = null;
		this.Usingitem = null;
		TargetSelects.Clear();
	}

	/// <summary>
	/// Same flow as the ally overload, but the item is applied to a map position and field
	/// targeting ends.
	/// </summary>
	public void Target(Vector2 Pos)
	{
		this.Usingitem.Use(Pos);
		this.TopWindow.SetActive(false);
		this.FieldTarget = false;
		this.UseingItemObject.MyManager.UseItem(this.UseingItemObject);
		this.UseingItemObject = null;
		this.Usingitem = null;
		TargetSelects.Clear();
	}

	/// <summary>
	/// The message is shown later by Update, not at once.
	/// </summary>
	public void ItemMessage(ItemBase Item)
	{
		this.PassiveMessgeQueue.Enqueue(Item);
	}

	/// <summary>
	/// Saves progress, replaces the current map with the stage, and enables the stage UI. An empty
	/// key picks the stage at index StageNum in the normal stage list, so for example StageNum 2
	/// loads the third entry.
	/// </summary>
	public void StageStart(string StageKey = "")
	{
		SaveManager.savemanager.ProgressOneSave();
		this.ClearMap();
		base.GetComponent<StageSystem>().enabled = true;
		this.PartyWindowInit();
		PlayData.GameStarted = true;
		if (StageKey == string.Empty)
		{
			StageKey = new GDEStageListData(GDEItemKeys.StageList_NomalStage).Stages[PlayData.TSavedata.StageNum].Key;
		}
		StageSystem.instance.StageInit(StageKey);
		this.LucyM.gameObject.SetActive(true);
		UIManager.inst.PartyInven.gameObject.SetActive(true);
		UIManager.inst.TimeMoney.gameObject.SetActive(false);
		this.FieldAllyAlign.SetActive(true);
		this.MainMiniMap.gameObject.SetActive(true);
		this.MiniMap.gameObject.SetActive(true);
		StageSystem.instance.LucyNeckButton.SetActive(true);
		// Run start rewards are granted only on stage 0 before the run is marked started, and only
		// when the data was not just loaded.
		if (PlayData.TSavedata.StageNum == 0 && !PlayData.TSavedata.GameStarted)
		{
			if (!PlayData.TSavedata.IsLoaded)
			{
				// Grants one necklace, the best tier unlocked: upgrade 3 gives tier 4, 2 gives
				// tier 3, 1 gives tier 2, otherwise the base necklace.
				if (SaveManager.IsUnlock(GDEItemKeys.ArkUpgrade_Neckless3))
				{
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Active_LucysNecklace4));
				}
				else if (SaveManager.IsUnlock(GDEItemKeys.ArkUpgrade_Neckless2))
				{
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Active_LucysNecklace3));
				}
				else if (SaveManager.IsUnlock(GDEItemKeys.ArkUpgrade_Neckless1))
				{
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Active_LucysNecklace2));
				}
				else
				{
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Active_LucysNecklace));
				}
				// Difficulty 2 starts with 1 bread, any other difficulty with 2.
				if (SaveManager.NowData.GameOptions.Difficulty == 2)
				{
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, 1));
				}
				else
				{
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Consume_Bread, 2));
				}
				PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(GDEItemKeys.Item_Misc_Item_Key));
				if (SaveManager.NowData.LianTutorialBook)
				{
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(new GDESkillData(GDEItemKeys.Skill_S_LianUnlock)));
					PartyInventory.InvenM.AddNewItem(ItemBase.GetItem(new GDESkillData(GDEItemKeys.Skill_S_LianUnlock)));
					SaveManager.NowData.LianTutorialBook = false;
				}
				// A saved carry-over item is added and then registered in the run's unique,
				// legendary or passive lists, based on its key or class number: 3 goes to unique
				// and 4 to legendary. The key is cleared and saved so it is granted only once.
				if (!string.IsNullOrEmpty(SaveManager.NowData.SaveedKey))
				{
					ItemBase item = ItemBase.GetItem(SaveManager.NowData.SaveedKey);
					PartyInventory.InvenM.AddNewItem(item);
					if (item.GetisEquip)
					{
						if (SaveManager.NowData.SaveedKey == GDEItemKeys.Item_Equip_FoxOrb_0)
						{
							PlayData.TSavedata.EquipList_Unique.Add(GDEItemKeys.Item_Equip_FoxOrb);
						}
						if (SaveManager.NowData.SaveedKey == GDEItemKeys.Item_Equip_SweetPotato_1 || SaveManager.NowData.SaveedKey == GDEItemKeys.Item_Equip_SweetPotato_0)
						{
							PlayData.TSavedata.EquipList_Unique.Add(GDEItemKeys.Item_Equip_SweetPotato);
						}
						if (item.ItemClassNum == 3)
						{
							PlayData.TSavedata.EquipList_Unique.Add(SaveManager.NowData.SaveedKey);
						}
						if (item.ItemClassNum == 4)
						{
							PlayData.TSavedata.EquipList_Legendary.Add(SaveManager.NowData.SaveedKey);
						}
					}
					else if (item is Item_Passive)
					{
						PlayData.TSavedata.PassiveList.Add(SaveManager.NowData.SaveedKey);
					}
					SaveManager.NowData.SaveedKey = string.Empty;
					SaveManager.savemanager.Save();
				}
				List<string> list = new List<string>();
				list.Add(GDEItemKeys.Item_Equip_King_Sword);
				list.Add(GDEItemKeys.Item_Equip_King_Armor);
				list.Add(GDEItemKeys.Item_Equip_King_Cape);
				// Registers two of the three King equipment keys, chosen at random, as legendary
				// for this run.
				PlayData.TSavedata.EquipList_Legendary.AddRange(list.Random(2));
				foreach (Character member in PlayData.TSavedata.Party)
				{
					Statistics_Character played = SaveManager.NowData.statistics.GetCharData(member.KeyData);
					if (SaveManager.NowData.GameOptions.CasualMode)
					{
						played.HopePlayNum++;
					}
					else
					{
						played.PlayNum++;
					}
				}
				PlayData.TSavedata.GameStarted = true;
			}
			else
			{
				// A loaded save skips the start rewards once and clears the flag for later stage
				// starts.
				PlayData.TSavedata.IsLoaded = false;
			}
			this.PartyWindowInit();
		}
		this.FogColor = Color.black;
		SaveManager.savemanager.Save();
		base.StartCoroutine(UIManager.inst.FadeSquare_In());
	}

	/// <summary>
	/// Clears the party and map, then runs the tutorial stage's demo with the tutorial triggers and
	/// the party bar hidden.
	/// </summary>
	public void TutorialStart()
	{
		this.ClearMap();
		base.GetComponent<StageSystem>().enabled = true;
		this.FogColor = Color.black;
		PlayData.TSavedata.Party.Clear();
		StageSystem.instance.StageInit(GDEItemKeys.Stage_StageDemo_Tutorial);
		FieldSystem.instance.StartCoroutine(StageSystem.instance.DemoStart(this.TutorialTriggers));
		FieldSystem.instance.FieldAllyAlign.SetActive(false);
	}

	/// <summary>
	/// Picks the one-time story return during the story part until Try1Ark is set; both routes are
	/// queued so they run after pending effects with the player stopped.
	/// </summary>
	public void ReturnArkButton()
	{
		StageSystem.instance.ClearBoss = false;
		if (PlayData.StoryPart && !SaveManager.NowData.Try1Ark)
		{
			FieldSystem.DelayInput(this._ReturnArkStory1());
			return;
		}
		FieldSystem.DelayInput(this._ReturnArkbutton());
	}

	/// <summary>
	/// Plays the teleport light, fades out, ends the tutorial state, and rebuilds the Ark hub at
	/// stage 0 with an empty party and silenced music, then shows story scene 7 and fades in.
	/// </summary>
	public IEnumerator _ReturnArkStory1()
	{
		FieldSystem.instance.MiniMap.MapMode = false;
		FieldSystem.instance.TopWindow.SetActive(false);
		GameObject Temp = UnityEngine.Object.Instantiate<GameObject>(StageSystem.instance.TeleportEffect);
		Temp.transform.position = FieldSystem.instance.Player.transform.position;
		Temp.GetComponentInChildren<DLight>().Radius = 9f;
		yield return new WaitForSeconds(0.1f);
		Temp.GetComponentInChildren<DLight>().smoothtime = 0.8f;
		Temp.GetComponentInChildren<DLight>().LightOn = false;
		yield return new WaitForSeconds(0.4f);
		yield return StartCoroutine(UIManager.inst.FadeBlack_Out(1f));
		yield return new WaitForSeconds(1f);
		FieldSystem.instance.Playercontrol.StopRun = false;
		PlayData.TSavedata.Party.Clear();
		SaveManager.NowData.TutorialEnd = true;
		SaveManager.NowData.Try1Ark = true;
		if (StageSystem.instance.minimap.MapMode)
		{
			StageSystem.instance.minimap.MapMode = false;
		}
		PlayData.TSavedata.StageNum = 0;
		this.ClearMap();
		GDEFieldMapsData gdefieldMapsData = new GDEFieldMapsData(GDEItemKeys.FieldMaps_Map_Ark);
		GameObject Tempm = UnityEngine.Object.Instantiate<GameObject>(gdefieldMapsData.Map, default(Vector3), default(Quaternion));
		base.GetComponent<StageSystem>().enabled = false;
		FogColor = Color.gray;
		this.PartyWindowInit();
		MasterAudio.StopBus("Ambi");
		MasterAudio.StopBus("FieldBGM");
		MasterAudio.StopBus("BattleBGM");
		MasterAudio.StopBus("FieldBGM");
		MasterAudio.StopBus("BattleBGM");
		MasterAudio.StopBus("BGM");
		yield return new WaitForSeconds(1f);
		Tempm.GetComponent<ArkCode>().Story_7.SetActive(true);
		yield return StartCoroutine(UIManager.inst.FadeBlack_In(1f));
		yield break;
	}

	/// <summary>
	/// Hides the stage switch behind a fade out and fade in.
	/// </summary>
	public IEnumerator _ReturnArkbutton()
	{
		yield return StartCoroutine(UIManager.inst.FadeBlack_Out(1f));
		ReturnArk();
		yield return StartCoroutine(UIManager.inst.FadeBlack_In(1f));
		yield break;
	}

	/// <summary>
	/// Moves on to the next camp: it raises StageNum, clears horror and every field buff, loads the
	/// camp stage for the new number, places a campfire, fixes the camera bounds for the camp
	/// layout, and saves.
	/// </summary>
	public void ReturnArk()
	{
		if (StageSystem.instance.minimap.MapMode)
		{
			StageSystem.instance.minimap.MapMode = false;
		}
		PlayData.TSavedata.StageNum++;
		this.ClearMap();
		PlayData.ArkUnlockUpdate();
		base.GetComponent<StageSystem>().enabled = false;
		FogColor = Color.gray;
		Player.transform.position = Vector3.zero;
		PlayData.Horror = 0;
		PlayData.StoreNewItem();
		this.Playercontrol.HorrorBattleCount = 0;
		PlayData.TSavedata.LucyInfo.Buffs_Field.Clear();
		ChildClear.Clear(LucyM.Align.transform);
		PlayData.TSavedata.FieldBuffs.Clear();
		using (List<Character>.Enumerator enumerator = PlayData.TSavedata.Party.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Character character;
				character = enumerator.Current;
				character.Buffs_Field.Clear();
			}
		}
		GameObject campObj = null;
		// Camp choice by the new StageNum: 1 or 2 use the first camp and campfire, 3 or 4 the
		// second, 5 the third and 6 the fourth. For example, leaving stage 2 makes StageNum 3 and
		// loads the second camp.
		if (PlayData.TSavedata.StageNum == 1 || PlayData.TSavedata.StageNum == 2)
		{
			StageStart(GDEItemKeys.Stage_Stage_Camp);
			campObj = Instantiate(new GDEFieldObjectData(GDEItemKeys.FieldObject_Campfire
				).Object, StageSystem.instance.StageMapObject.transform);
		}
		if (PlayData.TSavedata.StageNum == 2 || PlayData.TSavedata.StageNum == 4)
		{
			PlayData.TSavedata.GetRecord = false;
		}
		if (PlayData.TSavedata.StageNum == 3 || PlayData.TSavedata.StageNum == 4)
		{
			StageStart(GDEItemKeys.Stage_Stage2_Camp);
			campObj = Instantiate(new GDEFieldObjectData(GDEItemKeys.FieldObject_Campfire
				).Object2, StageSystem.instance.StageMapObject.transform);
		}
		if (PlayData.TSavedata.StageNum == 5)
		{
			StageStart(GDEItemKeys.Stage_Stage3_Camp);
			campObj = Instantiate(new GDEFieldObjectData(GDEItemKeys.FieldObject_Campfire
				).Object3, StageSystem.instance.StageMapObject.transform);
		}
		if (PlayData.TSavedata.StageNum == 6)
		{
			StageStart(GDEItemKeys.Stage_Stage4_Camp);
			campObj = Instantiate(new GDEFieldObjectData(GDEItemKeys.FieldObject_Campfire
				).Object4, StageSystem.instance.StageMapObject.transform);
		}
		// Overrides the bounds of the map that StageStart just set, so CamClamp keeps the camera
		// within this camp area.
		this.NowMap.minPosX = 10f;
		this.NowMap.maxPosX = 20f;
		this.NowMap.minPosY = 4.5f;
		this.NowMap.maxPosY = 19.2f;
		campObj.transform.localPosition = new Vector3(17f, 11.5f);
		this.PartyWindowInit();
		FieldSystem.instance.MainMiniMap.gameObject.SetActive(false);
		SaveManager.savemanager.Save();
		MasterAudio.StopBus("Ambi");
		MasterAudio.StopBus("FieldBGM");
		MasterAudio.StopBus("BattleBGM");
		MasterAudio.StopBus("FieldBGM");
		MasterAudio.StopBus("BattleBGM");
	}

	/// <summary>
	/// Fully recharges every chargeable active item, then starts the next stage from the default
	/// list.
	/// </summary>
	public void DemoNextStage()
	{
		foreach (ItemBase itemBase in PlayData.TSavedata.Inventory)
		{
			if (itemBase is Item_Active && (itemBase as Item_Active).IsCharge)
			{
				(itemBase as Item_Active).ChargeNow = (itemBase as Item_Active).ChargeMax;
			}
		}
		PlayData.TSavedata.StageNum++;
		this.StageStart(string.Empty);
	}

	/// <summary>
	/// Loads game data, clears the map, and builds the Ark hub under FieldMap with the player in
	/// Lucy's room. The first-start sequence runs only when TryNum is 0 and the save file is
	/// missing.
	/// </summary>
	public void StartGame()
	{
		GDEDataManager.Init("gdata", false);
		this.ClearMap();
		base.GetComponent<StageSystem>().enabled = false;
		this.FogColor = Color.gray;
		GDEFieldMapsData gdefieldMapsData = new GDEFieldMapsData(GDEItemKeys.FieldMaps_Map_Ark);
		GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(gdefieldMapsData.Map, default(Vector3), default(Quaternion));
		gameObject.transform.SetParent(this.FieldMap.transform);
		this.Player.transform.position = gameObject.GetComponent<ArkCode>().LucyRoomStartPos.position;
		if (SaveManager.NowData.TryNum == 0 && !File.Exists(SaveManager.savemanager.DataPath2_Steam))
		{
			base.StartCoroutine(gameObject.GetComponent<ArkCode>().FirstStart());
		}
		else
		{
			gameObject.GetComponent<ArkCode>().LucyRoomStart();
		}
		this.PartyWindowInit();
	}

	/// <summary>
	/// Destroys every child of FieldMap except maps whose StageMapChange has Test set. Children are
	/// collected first and destroyed afterwards, so the loop never changes the child list it is
	/// walking.
	/// </summary>
	public void ClearMap()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < this.FieldMap.transform.childCount; i++)
		{
			if (!(this.FieldMap.transform.GetChild(i).GetComponent<StageMapChange>() != null) || !this.FieldMap.transform.GetChild(i).GetComponent<StageMapChange>().Test)
			{
				list.Add(this.FieldMap.transform.GetChild(i));
			}
		}
		foreach (Transform transform in list)
		{
			UnityEngine.Object.Destroy(transform.gameObject);
		}
	}

	public void FieldMapDisable()
	{
		// FindGameObjectsWithTag returns only active objects, so objects that are already inactive
		// are left as they are.
		GameObject[] array = GameObject.FindGameObjectsWithTag("FieldMap");
		for (int i = 0; i < array.Length; i++)
		{
			array[i].SetActive(false);
		}
	}

	/// <summary>
	/// Mode false restores the default camera position and -15 degree pitch and hides the front
	/// overlay. Mode true switches to the scroll position and -50 degree pitch.
	/// </summary>
	public void CamChange(bool Mode, bool front = false)
	{
		if (!Mode)
		{
			this.CameraPos = this.DefaultCamPos;
			this.CameraAngle = new Vector3(-15f, 0f, 0f);
			if (this.FrontAni.isActiveAndEnabled)
			{
				this.FrontAni.SetBool("On", false);
			}
		}
		else
		{
			this.CameraPos = this.DefaultScrollPos;
			this.CameraAngle = this.ScrollView;
			// The front overlay is shown only when entering scroll mode from normal mode with
			// front requested, not when the mode is set again.
			if (Mode != this.MapCamUpdateStop && front)
			{
				if (this.FrontAni.isActiveAndEnabled)
				{
					this.FrontAni.SetBool("On", true);
				}
				this.ScFront.OnEnable();
			}
		}
		// Keeps MapViewUpdate from running in Update while the scroll mode is on.
		this.MapCamUpdateStop = Mode;
	}
}
