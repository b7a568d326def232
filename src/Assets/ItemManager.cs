/*
 * Drives a touch-controlled room puzzle from one behaviour whose transform is the viewpoint. Start
 * caches scene objects by name, hides those not yet revealed and restores saved keys. Update turns
 * each single-finger gesture into a tap, a downward flick or a leftward flick. A tap is raycast
 * and matched, by collider name and by the view string in currentPosition, against one else-if
 * chain that moves the viewpoint, picks up an item or schedules an effect. Scheduled effects set
 * trigger and blind.flag, and Update runs them when blindTimer expires. The bar handlers OnClick
 * and DetailOnClick share the same selection and view fields.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
	/// <summary>
	/// Two lightmap sets of two entries each. Start fills their lightmapFar textures from the four
	/// Texture2D fields and applies this first set. RockMoveGimic later swaps in secoundLightmaps.
	/// </summary>
	public LightmapData[] firstLightmaps = new LightmapData[2];
	public LightmapData[] secoundLightmaps = new LightmapData[2];
	public Texture2D firstLightMap1;
	public Texture2D firstLightMap2;
	public Texture2D secoundLightMap1;
	public Texture2D secoundLightMap2;
	/// <summary>
	/// UIAudioSource plays the select, empty-slot and detail sounds and is looked up on the
	/// UICamera object in Start. audioSource sits on this object and plays tap clicks, pickups,
	/// button pushes and puzzle sounds. Start overwrites both public values.
	/// </summary>
	public AudioSource UIAudioSource;
	public AudioSource audioSource; 
	/// <summary>
	/// Overlay found by name in Start. Every scheduled effect sets its flag to true, and the
	/// message timer in Update sets it back to false.
	/// </summary>
	public Dialog blind;
	/// <summary>
	/// Message line for pickups and puzzle feedback. Code that writes it also arms timer and
	/// timerFlag, so Update empties it again later.
	/// </summary>
	public GUIText GUIText;
	/// <summary>
	/// Card label showing one entry of Hints. It starts on entry 0, and ChooseHint updates it.
	/// </summary>
	public UILabel hintLabel;


	/// <summary>
	/// Inspector clips. Click, get, push and puzzle clips go through audioSource. Select,
	/// nullSelect and detail clips go through UIAudioSource.
	/// </summary>
	public AudioClip clickAudio;
	public AudioClip getAudio;
	public AudioClip nullSelectAudio;
	public AudioClip selectAudio;
	public AudioClip detailAudio;
	public AudioClip RockMoveAudio;
	public AudioClip PlateBreakAudio;
	public AudioClip SpoonBreakAudio;
	public AudioClip UnlockAudio;
	public AudioClip ButtonBoxUnlockAudio;
	public AudioClip ButtonPushAudio;
	public AudioClip DoorLocked;
	public AudioClip DoorOpen;
	public AudioClip oilAudio;
	public AudioClip socketopenAudio;
	public AudioClip fireAudio;
	public AudioClip hammerAudio;



	// 手前の引き出しから、上から順にアイテム/鍵格納用の変数
	public string[] GotItems = new string[5];
	/// <summary>
	/// Each key slot mirrors a PlayerPrefs entry, Key1 to Key5, so keys persist across scene loads.
	/// In both GotItems and GotKeys an empty string marks an empty slot.
	/// </summary>
	public string[] GotKeys = new string[5];
	/// <summary>
	/// Hint texts in puzzle order. Each completed step sets its entry to an empty string, and
	/// ChooseHint shows the first entry still non-empty.
	/// </summary>
	public string[] Hints = new string[11];



	// 当たり判定を受けるためのレイ
	private Ray ray;
	// 当たった時の情報を受け取る構造体
	private RaycastHit hit; 

	// ゲーム開始時の初期視点位置
	private Vector3 InitialPosition;


	// 視点位置およびオブジェクトの角度ベクトル
	private Vector3 proximateRotation;
	/// <summary>
	/// Fixed viewpoints, each a position and an x, y, z angle triple in degrees, all set in Start.
	/// A tap branch in Update copies the position and builds the rotation from the triple.
	/// proximateRotation instead holds the viewpoint's own angles, saved whenever the Initial view
	/// is left.
	/// </summary>
	private Vector3 DoorPosition;
	private Vector3 DoorRotation;
	private Vector3 UnderSofaPosition;
	private Vector3 UnderSofaRotation;
	private Vector3 RightSideSofaPosition;
	private Vector3 RightSideSofaRotation;
	private Vector3 LeftShelfPosition;
	private Vector3 LeftShelfRotation;
	private Vector3 RightShelfPosition;
	private Vector3 RightShelfRotation;
	private Vector3 DoorSidePosition;
	private Vector3 DoorSideRotation;
	private Vector3 RockFrontPosition;
	private Vector3 RockFrontRotation;
	private Vector3 PlugPosition;
	private Vector3 PlugRotation;


	/// <summary>
	/// Most of these views are entered from another view rather than from Initial, so entering them
	/// leaves proximateRotation unchanged. ShelfSide is the exception.
	/// </summary>
	private Vector3 LockedBoxOnShelfPosition;
	private Vector3 LockedBoxOnShelfRotation;
	private Vector3 UnlockedBoxOnShelfPosition;
	private Vector3 UnlockedBoxOnShelfRotation;
	private Vector3 ButtonBoxOnShelfPosition;
	private Vector3 ButtonBoxOnShelfRotation;
	private Vector3 ShelfSidePosition;
	private Vector3 ShelfSideRotation;
	private Vector3 PlateFrontPosition;
	private Vector3 PlateFrontRotation;
	private Vector3 RockDetailPosition;
	private Vector3 RockDetailRotation;
	private Vector3 PlateDetailPosition;
	private Vector3 PlateDetailRotation;
	private Vector3 PatternFrontPosition;
	private Vector3 PatternFrontRotation;

	/// <summary>
	/// The rock starts at initialRockPosition. RockMoveGimic moves it to fixedRockPosition, 1.24
	/// units along +x (from -4.24 to -3), with y and z unchanged.
	/// </summary>
	private Vector3 initialRockPosition;
	private Vector3 fixedRockPosition;
	// ローカルなX軸、Y軸、およびZ軸
	private Vector3 Xaxis;
	/// <summary>
	/// Unit world axes passed to Quaternion.AngleAxis when viewpoint rotations are built.
	/// </summary>
	private Vector3 Yaxis;
	private Vector3 Zaxis;



	// 現在の視点位置、および引数から受け取りたい視点位置
	public string currentPosition;
	/// <summary>
	/// currentPosition names the current view and gates every tap branch. setCurrentPosition is the
	/// view to return to when a left flick closes a Detail view. OnClick stores it only when
	/// entering Detail from another view, and DetailOnClick reads it to tell whether the player is
	/// at PatternFront.
	/// </summary>
	public string setCurrentPosition;

	// 指でタッチした位置の座標
	public Vector2 touchBeganPos;
	/// <summary>
	/// Pixel positions of the current touch. Began stores the start and Ended the end, and the tap
	/// test compares the two.
	/// </summary>
	public Vector2 touchEndedPos;

	// タッチした位置の差
	public float touchDeltaY;
	/// <summary>
	/// Both are start minus current. Touch y grows upward, so a positive touchDeltaY means the
	/// finger moved down the screen and a positive touchDeltaX means it moved left.
	/// </summary>
	public float touchDeltaX;


	// 下にフリックしたかどうか
	public bool isTap;
	/// <summary>
	/// isTap is set only on Ended and the flick flags only on Moved. Update clears each flag as
	/// soon as it acts on it.
	/// </summary>
	public bool isFlickToUnder;
	public bool isFlickToLeft;

	// 条件を受け取るための変数
	private string trigger;

	// 一定時間でフェードアウトするための変数
	public float timer;
	/// <summary>
	/// Countdown that empties GUIText and sets blind.flag to false at zero. Scheduled effects also
	/// write timer when they begin, so its value decides how long the message and overlay stay
	/// after the effect runs.
	/// </summary>
	private bool timerFlag;

	// 一定時間で暗転するための変数
	public float blindTimer;
	/// <summary>
	/// Delay between an effect being scheduled and the effect running. After each effect it resets
	/// to 1.0, so only the first effect uses the inspector value.
	/// </summary>
	private bool blindTimerFlag;

	// ゲームオーバー時に一定時間で次のシーンに移行する変数
	public float transitionTimer;
	/// <summary>
	/// Delay before nextScene is loaded; the door-opening effects arm it. It resets to 3.0 after
	/// each load request.
	/// </summary>
	public bool transitionTimerFlag;

	// ヒント表示中かどうか
	public bool isHint;
	/// <summary>
	/// Overlay flags flipped by the three toggle handlers at the end of the class. While any of
	/// them is true, Update treats no touch as a tap or a flick. OnClick also checks isHint and
	/// isHowToPlay.
	/// </summary>
	public bool isHowToPlay;
	public bool isSensitivity;

	// 暗転中かどうか
	private bool blindFlag;

	private string al;

	/// <summary>
	/// Progress through the button-box code. Each flag marks one more correct press, and ButtonTap5
	/// means the whole code was entered. The ButtonRight branch in Update traces the order.
	/// </summary>
	private bool ButtonTap1;
	private bool ButtonTap2;
	private bool ButtonTap3;
	private bool ButtonTap4;
	private bool ButtonTap5;



	// 各オブジェクトの取得
	private GameObject RightShelfCollider, LeftShelfCollider, UnderSofaCollider, MoveRockCollider, DetailCancelCollider, RockFrontCollider, RockDetailCollider, PlateFrontCollider, ButtonBoxOnShelfCollider, ShelfSideCollider, PlugCollider;
	/// <summary>
	/// References cached in Start. GameObject.Find returns only active objects, so each must be
	/// looked up before Start hides it, and afterwards hidden objects are reachable only through
	/// these fields.
	/// </summary>
	private GameObject largeRock, BoxLocked, BoxUnlocked, ButtonBox, ButtonBoxUnlocked;
	private BoxCollider ColliderBoxUnlocked;
	private GameObject breakableFloor, wire, Socket;
	private GameObject spoonAtPlate, filledpattern, emptypattern;
	/// <summary>
	/// An item's icon is shown on pickup and destroyed when the item is used up. Its detail object
	/// is shown while the item is inspected. currentDetail points at the detail now shown, or is
	/// null.
	/// </summary>
	private GameObject spoonIcon, chiselIcon, IronPlateIcon, brokenSpoonIcon, hammerIcon, brushIcon, wireIcon, lighterIcon, brushKeyIcon, sprayIcon;
	private GameObject currentDetail, spoonDetail, chiselDetail, IronPlateDetail, brokenSpoonDetail, hammerDetail, brushDetail, wireDetail, lighterDetail, brushKeyDetail, sprayDetail;


	/// <summary>
	/// selectedButton and selectedItem track the highlighted item slot and the GotItems value it
	/// held when chosen. selectedKeyButton and selectedKey do the same for the key bar. Tap
	/// branches compare selectedItem and selectedKey with item and key names, and using up an item
	/// clears the item fields.
	/// </summary>
	public string selectedKeyButton;
	public string selectedKey;
	public string selectedButton;
	public string selectedItem;
	public string Hint;
	/// <summary>
	/// Scene loaded by the transition timer, set by the door-opening effects.
	/// </summary>
	public string nextScene;



	/// <summary>
	/// Normal and dark background for each item slot. Every change switches a pair together,
	/// keeping one of the two active, and the dark one marks the selected slot.
	/// </summary>
	private GameObject Background01, darkBackground01;
	private GameObject Background02, darkBackground02;
	private GameObject Background03, darkBackground03;
	private GameObject Background04, darkBackground04;
	private GameObject Background05, darkBackground05;

	/// <summary>
	/// The same normal and dark pairs for the five key slots.
	/// </summary>
	private GameObject keyBackground01, keyDarkBackground01;
	private GameObject keyBackground02, keyDarkBackground02;
	private GameObject keyBackground03, keyDarkBackground03;
	private GameObject keyBackground04, keyDarkBackground04;
	private GameObject keyBackground05, keyDarkBackground05;

	/// <summary>
	/// Key sprites in the key bar. Start shows them from saved keys, and GetKey shows the lime one
	/// when that key is made.
	/// </summary>
	private GameObject LimeKeySprite, RedKeySprite;

	/// <summary>
	/// Label shown only while currentPosition is Detail; Update toggles it at the top of every
	/// frame.
	/// </summary>
	private GameObject SwipetoBacklabel;

	/// <summary>
	/// Slider whose value is saved when the sensitivity panel closes.
	/// </summary>
	private GameObject SensitivitySlider;


	/// <summary>
	/// One-time setup, and its order matters. The lightmap arrays must be filled before they are
	/// applied. Every GameObject.Find must run while its target is still active, before the
	/// SetActive(false) calls below hide it.
	/// </summary>
	void Start () {
		// 視点にはじめから付与されている暗転用の画像を読み込む。
		blind = GameObject.Find("Blind").GetComponent <Dialog>();
		blind.alpha = 1f;
		blind.flag = false;
		// LightmapData is a class, and a new array holds null entries, so each slot needs an
		// instance before lightmapFar can be set.
		firstLightmaps[0] = new LightmapData();
		firstLightmaps[1] = new LightmapData();
		firstLightmaps[0].lightmapFar = firstLightMap1;
		firstLightmaps[1].lightmapFar = firstLightMap2;
		secoundLightmaps[0] = new LightmapData();
		secoundLightmaps[1] = new LightmapData();
		secoundLightmaps[0].lightmapFar = secoundLightMap1;
		secoundLightmaps[1].lightmapFar = secoundLightMap2;
		LightmapSettings.lightmaps = firstLightmaps;

		// UIAudioSourceを読み込む
		UIAudioSource = GameObject.Find("UICamera").GetComponent <AudioSource>();

		// audioSourceを読み込む
		audioSource = gameObject.GetComponent <AudioSource>();

		// ヒント表示文字列格納用の変数の初期化
		GUIText = GameObject.Find("Text").GetComponent <GUIText>();
		hintLabel = GameObject.Find("hintCardLabel").GetComponent<UILabel>();
		// Hints follow the order of the puzzle chain. Entry 10 is never cleared in this class, so
		// ChooseHint always finds at least that one.
		Hints[0] = "擬態する床";
		Hints[1] = "小さな力で動かせ";
		Hints[2] = "腰を下ろして足下を見よ";
		Hints[3] = "銀で隅をこじあけろ";
		Hints[4] = "銀を食らう箱";
		Hints[5] = "再び隅をこじあけろ";
		Hints[6] = "3つの記号\n3つの数字\nつじつまを合わせよ";
		Hints[7] = "灰色を回り込んで見よ";
		Hints[8] = "扉の足下にある";
		Hints[9] = "白い箱を開けろ";
		Hints[10] = "岩の上で溶けて姿を変える";
		hintLabel.text = Hints[0];
		// 文章を描画する場所をデバイスに対応させて動的に設定
		GUIText.pixelOffset = new Vector2 (Screen.width / 2, Screen.height / 6);

		// ゲーム開始時の初期視点位置へ移動
		InitialPosition = new Vector3 (0.0f, 1.5f, 0.0f);
		// Viewpoint table: positions in world units and rotations as x, y, z degrees, read by the
		// tap branches in Update.
		DoorPosition = new Vector3 (0.0f, 1.5f, -3.25f);
		DoorRotation = new Vector3 (0, 180f, 0);
		UnderSofaPosition = new Vector3 (0.0f, 0.5f, 2.3f);
		UnderSofaRotation = new Vector3 (16f, 0, 0f);
		RightSideSofaPosition = new Vector3 (2.75f, 1.2f, 4.7f);
		RightSideSofaRotation = new Vector3 (30f, 270f, 0);
		LeftShelfPosition = new Vector3 (3.0f, 2.0f, 0.75f);
		LeftShelfRotation = new Vector3 (0, 90f, 0f);
		RightShelfPosition = new Vector3 (3.0f, 2.0f, -1.0f);
		RightShelfRotation = new Vector3 (0, 90f, 0f);
		DoorSidePosition = new Vector3 (2.25f, 1.0f, -4.0f);
		DoorSideRotation = new Vector3 (30f, 240f, 0f);
		RockFrontPosition = new Vector3 (-2.25f, 1.5f, -1.75f);
		RockFrontRotation = new Vector3 (15f, 225f, 0f);
		PlugPosition = new Vector3 (-4.0f, 0.75f, 4.5f);
		PlugRotation = new Vector3 (30f, 0f, 0f);

		LockedBoxOnShelfPosition = new Vector3 (4.0f, 2.25f, -1.0f);
		LockedBoxOnShelfRotation = new Vector3 (15f, 90f, 0f);
		UnlockedBoxOnShelfPosition = new Vector3 (4.2f, 2.4f, -1.0f);
		UnlockedBoxOnShelfRotation = new Vector3 (50f, 90f, 0f);
		ButtonBoxOnShelfPosition = new Vector3 (4.1f, 2.6f, 0.85f);
		ButtonBoxOnShelfRotation = new Vector3 (45f, 90f, 0f);
		ShelfSidePosition = new Vector3 (0.6f, 1.0f, -3.65f);
		ShelfSideRotation = new Vector3 (45f, 90f, 0f);
		PlateFrontPosition = new Vector3 (-3.95f, 0.26f, -3.5f);
		PlateFrontRotation = new Vector3 (15f, 225f, 0f);
		RockDetailPosition = new Vector3 (-2.30f, 1.56f, -4.0f);
		RockDetailRotation = new Vector3 (30f, 240f, 0f);
		PlateDetailPosition = new Vector3 (-4.5f, 0.9f, -4.75f);
		PlateDetailRotation = new Vector3 (90f, 180f, 0f);
		PatternFrontPosition = new Vector3 (-2.64f, 1.67f, -4.4f);
		PatternFrontRotation = new Vector3 (70f, 270f, -10f);

		initialRockPosition = new Vector3 (-4.24f, 0.67f, -4.24f);
		fixedRockPosition = new Vector3 (-3f, 0.67f, -4.24f);


		// 各オブジェクトを取得
		RightShelfCollider = GameObject.Find ("RightShelfCollider");
		LeftShelfCollider = GameObject.Find ("LeftShelfCollider");
		UnderSofaCollider = GameObject.Find ("UnderSofaCollider");
		MoveRockCollider = GameObject.Find ("MoveRockCollider");
		RockFrontCollider = GameObject.Find ("RockFrontCollider");
		PlateFrontCollider = GameObject.Find ("PlateFrontCollider");
		RockDetailCollider = GameObject.Find ("RockDetailCollider");
		ButtonBoxOnShelfCollider = GameObject.Find("ButtonBoxOnShelfCollider");
		ShelfSideCollider = GameObject.Find("ShelfSideCollider");
		PlugCollider = GameObject.Find("PlugCollider");

		largeRock = GameObject.Find ("Nobiax_rock1");
		// Forces the rock to its start spot regardless of where the scene placed it.
		largeRock.transform.position = initialRockPosition;

		BoxLocked = GameObject.Find ("BoxLocked");
		BoxUnlocked = GameObject.Find ("BoxUnlocked");
		// When the view zooms into the open box, only this collider is switched off, not the whole
		// object. The box stays visible but no longer catches taps.
		ColliderBoxUnlocked = BoxUnlocked.GetComponent<BoxCollider>();
		breakableFloor = GameObject.Find ("breakableFloor");
		wire = GameObject.Find ("wire");
		ButtonBox = GameObject.Find ("ButtonBoxLocked");
		ButtonBoxUnlocked = GameObject.Find ("ButtonBoxUnlocked");
		Socket = GameObject.Find("Socket");

		spoonAtPlate = GameObject.Find ("spoonAtPlate");

		filledpattern = GameObject.Find ("filledpattern");
		emptypattern = GameObject.Find ("emptypattern");

		spoonIcon = GameObject.Find ("spoonIcon");
		chiselIcon = GameObject.Find ("driverIcon");
		IronPlateIcon = GameObject.Find ("plateIcon");
		brokenSpoonIcon = GameObject.Find ("brokenSpoonIcon");
		hammerIcon = GameObject.Find ("hammerIcon");
		brushIcon = GameObject.Find("brushIcon");
		wireIcon = GameObject.Find("wireIcon");
		lighterIcon = GameObject.Find("lighterIcon");
		sprayIcon = GameObject.Find("oilIcon");

		spoonDetail = GameObject.Find ("spoonDetail");
		chiselDetail = GameObject.Find ("chiselDetail");
		IronPlateDetail = GameObject.Find ("IronPlateDetail");
		brokenSpoonDetail = GameObject.Find ("brokenSpoonDetail");
		hammerDetail = GameObject.Find ("hammerDetail");
		brushDetail = GameObject.Find ("brushDetail");
		wireDetail = GameObject.Find("wireDetail");
		lighterDetail = GameObject.Find("lighterDetail");
		brushKeyDetail = GameObject.Find("brushKeyDetail");
		sprayDetail = GameObject.Find("sprayDetail");

		// アイテムのアイコンなどを非表示に
		spoonIcon.SetActive (false);
		chiselIcon.SetActive (false);
		IronPlateIcon.SetActive (false);
		brokenSpoonIcon.SetActive (false);
		hammerIcon.SetActive (false);
		brushIcon.SetActive (false);
		wireIcon.SetActive (false);
		lighterIcon.SetActive (false);
		sprayIcon.SetActive (false);
		spoonDetail.SetActive (false);
		chiselDetail.SetActive (false);
		IronPlateDetail.SetActive (false);
		brokenSpoonDetail.SetActive (false);
		hammerDetail.SetActive (false);
		brushDetail.SetActive (false);
		wireDetail.SetActive (false);
		lighterDetail.SetActive (false);
		brushKeyDetail.SetActive (false);
		sprayDetail.SetActive (false);
		BoxUnlocked.SetActive (false);
		ButtonBoxUnlocked.SetActive (false);
		wire.SetActive (false);
		filledpattern.SetActive (false);
		spoonAtPlate.SetActive (false);
		// These two colliders stay hidden until the rock is moved, so RockDetail and PlateFront
		// cannot be entered before that.
		RockDetailCollider.SetActive(false);
		PlateFrontCollider.SetActive(false);

		Xaxis = new Vector3(1.0f, 0.0f, 0.0f);
		Yaxis = new Vector3(0.0f, 1.0f, 0.0f);
		Zaxis = new Vector3(0.0f, 0.0f, 1.0f);

		// Puts the viewpoint at the Initial view with no rotation.
		if (transform.position != InitialPosition) {
			transform.position = InitialPosition;
		}
		transform.rotation = Quaternion.identity;
		currentPosition = "Initial";


		// Saves that identity rotation as the look direction restored by the first downward flick.
		proximateRotation = transform.localEulerAngles;

		Background01 = GameObject.Find ("01Background");
		darkBackground01 = GameObject.Find ("01darkBackground");
		Background02 = GameObject.Find ("02Background");
		darkBackground02 = GameObject.Find ("02darkBackground");
		Background03 = GameObject.Find ("03Background");
		darkBackground03 = GameObject.Find ("03darkBackground");
		Background04 = GameObject.Find ("04Background");
		darkBackground04 = GameObject.Find ("04darkBackground");
		Background05 = GameObject.Find ("05Background");
		darkBackground05 = GameObject.Find ("05darkBackground");

		keyBackground01 = GameObject.Find ("key01Background");
		keyDarkBackground01 = GameObject.Find ("key01darkBackground");
		keyBackground02 = GameObject.Find ("key02Background");
		keyDarkBackground02 = GameObject.Find ("key02darkBackground");
		keyBackground03 = GameObject.Find ("key03Background");
		keyDarkBackground03 = GameObject.Find ("key03darkBackground");
		keyBackground04 = GameObject.Find ("key04Background");
		keyDarkBackground04 = GameObject.Find ("key04darkBackground");
		keyBackground05 = GameObject.Find ("key05Background");
		keyDarkBackground05 = GameObject.Find ("key05darkBackground");

		LimeKeySprite = GameObject.Find("LimeKeySprite");
		RedKeySprite = GameObject.Find("RedKeySprite");

		SwipetoBacklabel = GameObject.Find("SwipetoBackLabel");

		// Dark, selected backgrounds start hidden, so no item or key slot starts selected.
		darkBackground01.SetActive (false);
		darkBackground02.SetActive (false);
		darkBackground03.SetActive (false);
		darkBackground04.SetActive (false);
		darkBackground05.SetActive (false);

		keyDarkBackground01.SetActive (false);
		keyDarkBackground02.SetActive (false);
		keyDarkBackground03.SetActive (false);
		keyDarkBackground04.SetActive (false);
		keyDarkBackground05.SetActive (false);

		LimeKeySprite.SetActive(false);
		RedKeySprite.SetActive(false);

		// PlayerPrefs.GetString returns an empty string for a missing key, so an unsaved slot
		// reads as empty.
		GotKeys[0] = PlayerPrefs.GetString ("Key1");
		GotKeys[1] = PlayerPrefs.GetString ("Key2");
		GotKeys[2] = PlayerPrefs.GetString ("Key3");
		GotKeys[3] = PlayerPrefs.GetString ("Key4");
		GotKeys[4] = PlayerPrefs.GetString ("Key5");

		// Only the first two slots have sprites, each checked against its expected key name.
		if (GotKeys[0] == "LimeKey") {
			LimeKeySprite.SetActive(true);
		}

		if (GotKeys[1] == "RedKey") {
			RedKeySprite.SetActive(true);
		}


		SensitivitySlider = GameObject.Find ("Slider");



	}

	/// <summary>
	/// Runs once per frame in a fixed order: detail label, gesture reading, flick handling, tap
	/// dispatch, then the button-code check and the three timers. An effect scheduled by this
	/// frame's tap therefore starts counting down in the same frame.
	/// </summary>
	void Update () {

		// 詳細画面でスワイプ操作の説明文を表示
		if (currentPosition == "Detail") {
			SwipetoBacklabel.SetActive(true);
		} else if (currentPosition != "Detail") {
			SwipetoBacklabel.SetActive(false);
		}

		// タップされた場合
		if (Input.touchCount == 1) {
			// Only single-finger input is read; with two or more fingers nothing in this block
			// runs.
			Touch touch = Input.touches[0];

			// タップされた位置情報からレイを作成
			ray = Camera.main.ScreenPointToRay (touch.position);

			// Began and Ended set the tap flag and Moved sets the flick flags. The actions that
			// use them run after the switch in the same frame.
			switch (touch.phase) {
			case TouchPhase.Began:
				// 指が画面に触れたとき
				touchBeganPos = touch.position;
				// Each new touch starts as not a tap, so a tap from an earlier gesture cannot
				// carry over.
				isTap = false;
				break;
			case TouchPhase.Moved:
				// 指が動いたとき
				touchDeltaY = touchBeganPos.y - touch.position.y;
				// The flick test below needs more than 60 pixels. For example, start y 500 and
				// current y 430 give 70, which counts as a downward flick.
				touchDeltaX = touchBeganPos.x - touch.position.x;
			
				// A downward flick returns to Initial from any view except Initial and Detail; in
				// Detail only a leftward flick counts, and open overlays block both. Once the view
				// is Initial the condition fails, so repeated Moved frames of one gesture return
				// only once.
				if (touchDeltaY > 60.0f && currentPosition != "Initial" && currentPosition != "Detail" && isHint == false && isHowToPlay == false && isSensitivity == false) {
					isFlickToUnder = true;
				} else if (touchDeltaX > 60.0f && currentPosition == "Detail" && isHint == false && isHowToPlay == false && isSensitivity == false) {
					isFlickToLeft = true;
				}
				break;
			case TouchPhase.Ended:
				// 指が離れたとき
				touchEndedPos = touch.position;

				// A tap needs the end within 10 pixels of the start on both axes. Start (100, 200)
				// with end (108, 195) qualifies; end (112, 200) does not. The click sounds before
				// any raycast.
				if (isSensitivity == false && isHint == false && isHowToPlay == false && touchBeganPos.x + 10 >= touchEndedPos.x && touchEndedPos.x >= touchBeganPos.x - 10 && touchBeganPos.y + 10 >= touchEndedPos.y && touchEndedPos.y >= touchBeganPos.y - 10) {
					isTap = true;
					audioSource.clip = clickAudio;
					audioSource.Play ();
				}

				break;
			} // end of switch文

			// 下にフリック/スワイプされたら、初期視点へ移動
			if (isFlickToUnder == true) {
				isFlickToUnder = false;

				// Restores the look direction saved when Initial was last left. The angles are
				// composed in X, Y, Z order, the reverse of the viewpoint branches.
				transform.position = InitialPosition;
				// 視点を初期化
				transform.rotation = Quaternion.identity;
				transform.rotation = Quaternion.AngleAxis(proximateRotation.x, Xaxis) * Quaternion.AngleAxis(proximateRotation.y, Yaxis) * Quaternion.AngleAxis(proximateRotation.z, Zaxis);
				currentPosition = "Initial";

				// Re-enables every collider a viewpoint branch switches off on entry, so each view
				// can be chosen again from Initial. The unlocked box gets its collider back here
				// too.
				RightShelfCollider.SetActive (true);
				UnderSofaCollider.SetActive (true);
				RockFrontCollider.SetActive (true);
				LeftShelfCollider.SetActive (true);
				ColliderBoxUnlocked.enabled = true;
				ButtonBoxOnShelfCollider.SetActive (true);
				ShelfSideCollider.SetActive (true);
				PlugCollider.SetActive (true);
			}

			// 左にフリック/スワイプされたら、直前に視線を向けていた位置に戻る
			if (isFlickToLeft == true) {
				// Closing a detail hides the inspected object and returns to the view saved in
				// setCurrentPosition. currentDetail is cleared so OnClick has nothing left to
				// hide.
				UIAudioSource.clip = detailAudio;
				UIAudioSource.Play ();

				isFlickToLeft = false;
				currentDetail.SetActive(false);
				currentPosition = setCurrentPosition;
				currentDetail = null;
			}
			
			// ゲームオブジェクトをタップしたとき
			if (isTap == true && touch.phase ==  TouchPhase.Ended && Physics.Raycast (ray.origin, ray.direction, out hit, Mathf.Infinity)) {
				
				Debug.Log (hit.collider.gameObject);
				// Consumes the tap. Branches are tested top to bottom and only the first match
				// runs, so a specific case must stay above a looser case for the same collider.
				isTap = false;
				// Taps whose ray first hits a collider with either of these names do nothing in
				// the scene.
				if (hit.collider.gameObject.name == "ButtonCollider" || hit.collider.gameObject.name == "KeyButtonCollider") {
					audioSource.clip = null;
				} 

				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "DoorCollider") {
					audioSource.clip = null;
					// Leaving Initial saves the current angles in proximateRotation before the
					// move, so a downward flick can restore them.
					proximateRotation = transform.localEulerAngles;
					currentPosition = "Door";
					// 視点を移動
					transform.position = DoorPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					// Rotation is Z * Y * X, so X is applied first, then Y, then Z, all about the
					// fixed world axes. When z is 0 this equals Quaternion.Euler(x, y, 0). Door
					// uses (0, 180, 0), a half turn about Y.
					transform.rotation = Quaternion.AngleAxis(DoorRotation.z, Zaxis) * Quaternion.AngleAxis(DoorRotation.y, Yaxis) * Quaternion.AngleAxis(DoorRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "UnderSofaCollider") {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "UnderSofa";
					// The view's own collider is switched off on entry so it cannot catch later
					// taps aimed inside the view; the downward flick turns it on again.
					UnderSofaCollider.SetActive (false);
					// 視点を移動
					transform.position = UnderSofaPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(UnderSofaRotation.z, Zaxis) * Quaternion.AngleAxis(UnderSofaRotation.y, Yaxis) * Quaternion.AngleAxis(UnderSofaRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "RightSideSofaCollider") {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "RightSideSofa";
					// 視点を移動
					transform.position = RightSideSofaPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(RightSideSofaRotation.z, Zaxis) * Quaternion.AngleAxis(RightSideSofaRotation.y, Yaxis) * Quaternion.AngleAxis(RightSideSofaRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "LeftShelfCollider") {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "LeftShelf";
					LeftShelfCollider.SetActive (false);
					// 視点を移動
					transform.position = LeftShelfPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(LeftShelfRotation.z, Zaxis) * Quaternion.AngleAxis(LeftShelfRotation.y, Yaxis) * Quaternion.AngleAxis(LeftShelfRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "RightShelfCollider") {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "RightShelf";
					RightShelfCollider.SetActive (false);
					// 視点を移動
					transform.position = RightShelfPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(RightShelfRotation.z, Zaxis) * Quaternion.AngleAxis(RightShelfRotation.y, Yaxis) * Quaternion.AngleAxis(RightShelfRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "DoorSideCollider") {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "DoorSide";
					// 視点を移動
					transform.position = DoorSidePosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(DoorSideRotation.z, Zaxis) * Quaternion.AngleAxis(DoorSideRotation.y, Yaxis) * Quaternion.AngleAxis(DoorSideRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "RockFrontCollider") {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "RockFront";
					RockFrontCollider.SetActive (false);
					// 視点を移動
					transform.position = RockFrontPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(RockFrontRotation.z, Zaxis) * Quaternion.AngleAxis(RockFrontRotation.y, Yaxis) * Quaternion.AngleAxis(RockFrontRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "PlugCollider") {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "Plug";
					PlugCollider.SetActive (false);
					// 視点を移動
					transform.position = PlugPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(PlugRotation.z, Zaxis) * Quaternion.AngleAxis(PlugRotation.y, Yaxis) * Quaternion.AngleAxis(PlugRotation.x, Xaxis);
				}
				
				else if (currentPosition == "RightShelf" && (hit.collider.gameObject.name == "BoxLocked" || hit.collider.gameObject.name == "BoxUnlocked")) {
					audioSource.clip = null;
					// Either box object opens this close-up. These nested moves keep
					// proximateRotation as saved at Initial, so a flick returns to the Initial
					// look direction.
					currentPosition = "LockedBoxOnShelf";
					// 視点を移動
					transform.position = LockedBoxOnShelfPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(LockedBoxOnShelfRotation.z, Zaxis) * Quaternion.AngleAxis(LockedBoxOnShelfRotation.y, Yaxis) * Quaternion.AngleAxis(LockedBoxOnShelfRotation.x, Xaxis);
				}
				
				else if (currentPosition == "LockedBoxOnShelf" && hit.collider.gameObject.name == "BoxUnlocked") {
					// BoxUnlocked stays hidden until LockedBoxOpenGimic, so this deeper close-up
					// opens only after the box is opened.
					audioSource.clip = null;
					currentPosition = "UnlockedBoxOnShelf";
					// 視点を移動
					transform.position = UnlockedBoxOnShelfPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(UnlockedBoxOnShelfRotation.z, Zaxis) * Quaternion.AngleAxis(UnlockedBoxOnShelfRotation.y, Yaxis) * Quaternion.AngleAxis(UnlockedBoxOnShelfRotation.x, Xaxis);
					// Only the collider is disabled, so the open box stays visible while later
					// taps no longer hit it.
					ColliderBoxUnlocked.enabled = false;
				}
				
				else if (currentPosition == "LeftShelf" && hit.collider.gameObject.name == "ButtonBoxOnShelfCollider" ) {
					audioSource.clip = null;
					currentPosition = "ButtonBoxOnShelf";
					// Like the top-level views, this view switches off its own collider on entry.
					ButtonBoxOnShelfCollider.SetActive (false);
					// 視点を移動
					transform.position = ButtonBoxOnShelfPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(ButtonBoxOnShelfRotation.z, Zaxis) * Quaternion.AngleAxis(ButtonBoxOnShelfRotation.y, Yaxis) * Quaternion.AngleAxis(ButtonBoxOnShelfRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Initial" && hit.collider.gameObject.name == "ShelfSideCollider" ) {
					audioSource.clip = null;
					proximateRotation = transform.localEulerAngles;
					currentPosition = "ShelfSide";
					ShelfSideCollider.SetActive (false);
					// 視点を移動
					transform.position = ShelfSidePosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(ShelfSideRotation.z, Zaxis) * Quaternion.AngleAxis(ShelfSideRotation.y, Yaxis) * Quaternion.AngleAxis(ShelfSideRotation.x, Xaxis);
				}
				
				else if (currentPosition == "RockFront" && hit.collider.gameObject.name == "PlateFrontCollider") {
					audioSource.clip = null;
					// PlateFrontCollider is hidden until the rock moves, so this view opens only
					// after that.
					currentPosition = "PlateFront";
					// 視点を移動
					transform.position = PlateFrontPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(PlateFrontRotation.z, Zaxis) * Quaternion.AngleAxis(PlateFrontRotation.y, Yaxis) * Quaternion.AngleAxis(PlateFrontRotation.x, Xaxis);
				}
				
				else if (currentPosition == "PlateFront" && hit.collider.gameObject.name == "PlateFrontCollider" && breakableFloor.activeSelf == false) {
					// Requires breakableFloor to be hidden, so this opens only after the plate is
					// broken. Placed above the hammer branch, so once the floor is gone a tap
					// opens the detail even with the hammer selected.
					audioSource.clip = null;
					currentPosition = "PlateDetail";
					// 視点を移動
					transform.position = PlateDetailPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(PlateDetailRotation.z, Zaxis) * Quaternion.AngleAxis(PlateDetailRotation.y, Yaxis) * Quaternion.AngleAxis(PlateDetailRotation.x, Xaxis);
				}
				
				else if (currentPosition == "RockFront" && hit.collider.gameObject.name == "RockDetailCollider") {
					audioSource.clip = null;
					// RockDetailCollider is likewise shown only after the rock moves.
					currentPosition = "RockDetail";
					// 視点を移動
					transform.position = RockDetailPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					transform.rotation = Quaternion.AngleAxis(RockDetailRotation.z, Zaxis) * Quaternion.AngleAxis(RockDetailRotation.y, Yaxis) * Quaternion.AngleAxis(RockDetailRotation.x, Xaxis);
				}
				
				else if (currentPosition == "RockDetail" && (hit.collider.gameObject.name == "emptypattern" || hit.collider.gameObject.name == "filledpattern")) {
					audioSource.clip = null;
					// Either pattern object opens the close-up, so it stays reachable after the
					// empty pattern is replaced by the filled one.
					currentPosition = "PatternFront";
					// 視点を移動
					transform.position = PatternFrontPosition;
					// 視点を初期化
					transform.rotation = Quaternion.identity;
					// PatternFront is the only viewpoint here with a nonzero z angle, -10, so the
					// Z * Y * X order changes its result.
					transform.rotation = Quaternion.AngleAxis(PatternFrontRotation.z, Zaxis) * Quaternion.AngleAxis(PatternFrontRotation.y, Yaxis) * Quaternion.AngleAxis(PatternFrontRotation.x, Xaxis);
				}
				
				else if (currentPosition == "Door" && selectedKey == string.Empty && hit.collider.gameObject.name == "DoorCollider") {
					// With no key selected the door only reports it is locked. A selected key that
					// is neither LimeKey nor RedKey matches no branch, and the tap does nothing.
					audioSource.clip = DoorLocked;
					audioSource.Play ();
					GUIText.text = "鍵がかかっている。";
					timerFlag = true;
					timer = 2.0f;
					Debug.Log ("Locked!");
				}
				
				else if (currentPosition == "LockedBoxOnShelf" && selectedItem != "brokenSpoon" && hit.collider.gameObject.name == "BoxLocked") {
					// Feedback for a target tapped without the needed item. Each such branch tests
					// the opposite item condition from its action branch further down, so only one
					// of the pair can match.
					GUIText.text = "くぼみがある...。";
					timerFlag = true;
					timer = 2.0f;
				}
				
				
				else if (currentPosition == "RightSideSofa" && selectedItem != "wire" && hit.collider.gameObject.name == "lighter") {
					GUIText.text = "何かあるが、手が届かない。";
					timerFlag = true;
					timer = 2.0f;
				}
				
				else if (currentPosition == "PatternFront" && selectedItem != "replenishedLighter" && hit.collider.gameObject.name == "emptypattern") {
					GUIText.text = "鍵の型か...?";
					timerFlag = true;
					timer = 2.0f;
				}
				
				else if (currentPosition == "PatternFront" && selectedItem != "hammer" && hit.collider.gameObject.name == "filledpattern") {
					GUIText.text = "なんとかして外せれば良いが...。";
					timerFlag = true;
					timer = 2.0f;
				}
				
				else if (currentPosition == "UnderSofa" && hit.collider.gameObject.name == "spoon") {
					// Pickups destroy the scene object, write its name into a fixed GotItems slot
					// and show its icon. The slot is written without checking it. Slots are reused
					// over a game: slot 0 holds spoon, then brokenSpoon, then hammer; slot 2 holds
					// IronPlate, then brush; slot 3 holds wire, then lighter.
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "スプーンを手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [0] = "spoon";
					spoonIcon.SetActive (true);
					// Clearing the hint marks this step done, so ChooseHint moves to the next one.
					Hints[2] = string.Empty;
				}
				
				else if (currentPosition == "DoorSide" && hit.collider.gameObject.name == "chisel") {
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "ドライバーを手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [1] = "chisel";
					chiselIcon.SetActive (true);
					Hints[8] = string.Empty;
				}
				
				else if (currentPosition == "ShelfSide" && hit.collider.gameObject.name == "IronPlate") {
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "木の板を手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [2] = "IronPlate";
					IronPlateIcon.SetActive (true);
					Hints[0] = string.Empty;
				}
				
				else if (currentPosition == "UnlockedBoxOnShelf" && hit.collider.gameObject.name == "hammer") {
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "金槌を手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [0] = "hammer";
					hammerIcon.SetActive (true);
				}
				
				else if (currentPosition == "UnlockedBoxOnShelf" && hit.collider.gameObject.name == "brush") {
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "歯ブラシを手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [2] = "brush";
					brushIcon.SetActive (true);
				}
				
				else if (currentPosition == "ButtonBoxOnShelf" && hit.collider.gameObject.name == "wire") {
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "針金を手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [3] = "wire";
					wireIcon.SetActive(true);
				}
				
				else if (currentPosition == "RightSideSofa" && selectedItem == "wire" && hit.collider.gameObject.name == "lighter") {
					// The wire is used to reach the lighter. The lighter takes slot 3, and the
					// wire's icon and detail are destroyed.
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "空のライターを手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [3] = "lighter";
					Destroy (wireIcon);
					Destroy (wireDetail);
					lighterIcon.SetActive (true);
					Hints[7] = string.Empty;
				}
				
				else if (currentPosition == "Plug" && hit.collider.gameObject.name == "spray") {
					audioSource.clip = getAudio;
					audioSource.Play ();
					GUIText.text = "ライターオイルを手に入れた。";
					timerFlag = true;
					timer = 2.0f;
					// ゲームオブジェクトの削除
					Destroy (hit.collider.gameObject);
					GotItems [4] = "spray";
					sprayIcon.SetActive (true);
				}
				
				else if (currentPosition == "RockFront" && selectedItem == "IronPlate" && hit.collider.gameObject.name == "MoveRockCollider") {
					// Effects are scheduled rather than run here: trigger names the effect,
					// blind.flag darkens the screen, and blindTimer starts. Update runs the effect
					// when blindTimer expires.
					trigger = "RockMoveGimic";
					timer = 2.0f;
					blind.flag = true;
					blindTimerFlag = true;
					Hints[1] = string.Empty;
				}
				
				else if (currentPosition == "PlateFront" && selectedItem == "spoon" && hit.collider.gameObject.name == "SpoonOpenCollider") {
					// The spoon step runs at once. The spoon is used up, its slot and selection
					// cleared, the first slot's highlight reset, and spoonAtPlate shown for the
					// next tap.
					GUIText.text = "スプーンを使って床板を外せそうだ。";
					timerFlag = true;
					timer = 2.0f;
					Destroy (spoonIcon);
					Destroy (spoonDetail);
					GotItems[0] = string.Empty;
					selectedItem = string.Empty;
					selectedButton = string.Empty;
					Background01.SetActive (true);
					darkBackground01.SetActive (false);
					spoonAtPlate.SetActive (true);
					Hints[3] = string.Empty;
				}
				
				else if (currentPosition == "PlateFront" && hit.collider.gameObject.name == "spoonAtPlate") {
					// Tapping the placed spoon schedules its breaking, which later puts
					// brokenSpoon in slot 0.
					trigger = "SpoonBreakGimic";
					timer = 2.0f;
					blind.flag = true;
					blindTimerFlag = true;
				}
				
				else if (currentPosition == "LockedBoxOnShelf" && selectedItem == "brokenSpoon" && hit.collider.gameObject.name == "BoxLocked") {
					// The locked box opens only with the broken spoon selected.
					trigger = "LockedBoxOpenGimic";
					timer = 2.0f;
					blind.flag = true;
					blindTimerFlag = true;
					Hints[4] = string.Empty;
				}
				
				else if (currentPosition =="PlateFront" && selectedItem == "hammer" && hit.collider.gameObject.name == "PlateFrontCollider") {
					// Breaking the plate needs the hammer from the opened box. The hammer is not
					// used up, because the pattern step needs it again.
					trigger = "PlateBreakGimic";
					timer = 2.0f;
					blind.flag = true;
					blindTimerFlag = true;
					Hints[5] = string.Empty;
				}
				
				else if (currentPosition == "Plug" && selectedItem == "chisel" && hit.collider.gameObject.name == "Socket") {
					// The socket needs the chisel, and SocketOff then uses the chisel up.
					trigger = "SocketOff";
					timer = 2.0f;
					blind.flag = true;
					blindTimerFlag = true;
					Hints[9] = string.Empty;
				}
				
				else if (currentPosition == "PatternFront" && selectedItem == "hammer" && hit.collider.gameObject.name == "filledpattern") {
					// Hammering the filled pattern schedules GetKey, which saves the lime key.
					trigger = "GetKey";
					timer = 2.0f;
					blind.flag = true;
					blindTimerFlag = true;
				}
				
				else if (currentPosition == "Door" && selectedKey == "LimeKey" && hit.collider.gameObject.name == "DoorCollider") {
					// LimeKey leads to GARAGE and RedKey to ENDING, both through the transition
					// timer. The 5-second timer keeps the message and overlay up longer than other
					// effects.
					trigger = "ToGarageGimic";
					timer = 5.0f;
					blind.flag = true;
					blindTimerFlag = true;
				}
				
				else if (currentPosition == "Door" && selectedKey == "RedKey" && hit.collider.gameObject.name == "DoorCollider") {
					trigger = "ToGardenGimic";
					timer = 5.0f;
					blind.flag = true;
					blindTimerFlag = true;
				}
				
				else if (hit.collider.gameObject.name == "ButtonRight" ) {
					// The three box buttons match by collider name in any view. The code is Right,
					// Center, Right, Left, Center. Right sets ButtonTap1; Center moves 1 to 2;
					// Right moves 2 to 3 and sets 1 again; Left moves 3 to 4 and clears 1 to 3;
					// Center moves 4 to 5. Right always leaves ButtonTap1 set, so it also starts a
					// new attempt.
					audioSource.clip = null;
					audioSource.PlayOneShot (ButtonPushAudio);
					if (ButtonTap2 == true && ButtonTap3 == false) {
						ButtonTap2 = false;
						ButtonTap3 = true;
					} else {
						ButtonTap2 = false;
						ButtonTap3 = false;
						ButtonTap4 = false;
						ButtonTap5 = false;
					}
					ButtonTap1 = true;
					Debug.Log(ButtonTap1);
					Debug.Log(ButtonTap2);
					Debug.Log(ButtonTap3);
					Debug.Log(ButtonTap4);
					Debug.Log(ButtonTap5);
					Debug.Log("\n\n");
				}
				
				else if (hit.collider.gameObject.name == "ButtonCenter" ) {
					audioSource.clip = null;
					audioSource.PlayOneShot(ButtonPushAudio);
					// Center after Right advances to step 2 unless step 4 is already set. In that
					// case the next test finishes the code.
					if (ButtonTap1 == true && ButtonTap2 == false  && ButtonTap4 == false ) {
						ButtonTap1 = false;
						ButtonTap2 = true;
					} else if (ButtonTap4 == true && ButtonTap5 == false) {
						ButtonTap1 = false;
						ButtonTap2 = false;
						ButtonTap3 = false;
						ButtonTap4 = false;
						ButtonTap5 = true;
					} else {
						ButtonTap1 = false;
						ButtonTap2 = false;
						ButtonTap3 = false;
						ButtonTap4 = false;
						ButtonTap5 = false;
					}
					Debug.Log(ButtonTap1);
					Debug.Log(ButtonTap2);
					Debug.Log(ButtonTap3);
					Debug.Log(ButtonTap4);
					Debug.Log(ButtonTap5);
					Debug.Log("\n\n");
				}
				
				else if (hit.collider.gameObject.name == "ButtonLeft" ) {
					audioSource.clip = null;
					audioSource.PlayOneShot(ButtonPushAudio);
					if (ButtonTap3 == true && ButtonTap4 == false) {
						ButtonTap1 = false;
						ButtonTap2 = false;
						ButtonTap3 = false;
						ButtonTap4 = true;
					} else {
						ButtonTap1 = false;
						ButtonTap2 = false;
						ButtonTap3 = false;
						ButtonTap4 = false;
						ButtonTap5 = false;
					}
					Debug.Log(ButtonTap1);
					Debug.Log(ButtonTap2);
					Debug.Log(ButtonTap3);
					Debug.Log(ButtonTap4);
					Debug.Log(ButtonTap5);
					Debug.Log("\n\n");
				}
				
			} // end of if文 タップしたとき
		} // end of if文 タップされた場合
		
		// Checked every frame, outside the touch block. Clearing ButtonTap5 makes the unlock
		// schedule once per completed code.
		if (ButtonTap5 == true) {
			trigger = "ButtonBoxUnlockGimic";
			timer = 2.0f;
			blind.flag = true;
			blindTimerFlag = true;
			ButtonTap5 = false;
			Hints[6] = string.Empty;
		}
		// On expiry the message timer empties the text, sets blind.flag to false and resets timer
		// to 2.0.
		if (timerFlag == true) {
			timer -= Time.deltaTime;
			if (timer <= 0.0f) {
				timerFlag = false;
				GUIText.text = "";
				blind.flag = false;
				timer = 2.0f;
			}
		}
		if (transitionTimerFlag == true) {
			transitionTimer -= Time.deltaTime;
			if (transitionTimer <= 0.0f) {
				transitionTimerFlag = false;
				Application.LoadLevel (nextScene);
				transitionTimer = 3.0f;
			}
		}
		// Runs the effect named by trigger once blindTimer expires, then hands over to the message
		// timer. Example: the rock move sets timer to 2.0, so its text appears when blindTimer
		// ends (1.0 s after the first run) and clears about 2 seconds later.
		if (blindTimerFlag == true) {
			blindTimer -= Time.deltaTime;
			if (blindTimer <= 0.0f) {
				if (trigger == "RockMoveGimic") {
					GUIText.text = "てこを使って岩を動かした。";
					audioSource.clip = RockMoveAudio;
					audioSource.Play ();
					// The rock move swaps in the second lightmap set and reveals the colliders
					// hidden in Start. The plate is used up, and its slot, selection and highlight
					// are cleared.
					largeRock.transform.position = fixedRockPosition;
					LightmapSettings.lightmaps = secoundLightmaps;
					MoveRockCollider.SetActive (false);
					RockDetailCollider.SetActive(true);
					PlateFrontCollider.SetActive(true);
					Destroy (IronPlateIcon);
					Destroy (IronPlateDetail);
					GotItems[2] = string.Empty;
					selectedItem = string.Empty;
					Background03.SetActive (true);
					darkBackground03.SetActive (false);
					selectedButton = string.Empty;
					Debug.Log ("Move Rocks!");
					trigger = string.Empty;
				} else if (trigger == "SpoonBreakGimic") {
					GUIText.text = "スプーンが折れてしまった。";
					audioSource.clip = SpoonBreakAudio;
					audioSource.Play ();
					Destroy (spoonAtPlate);
					brokenSpoonIcon.SetActive(true);
					// selectedItem is set directly, without touching selectedButton or the slot
					// highlight, so the locked box can be tried without selecting again.
					GotItems[0] = "brokenSpoon";
					selectedItem = "brokenSpoon";
					trigger = string.Empty;
				} else if (trigger == "LockedBoxOpenGimic") {
					GUIText.text = "スプーンの柄を差し込むと箱が開いた。";
					audioSource.clip = UnlockAudio;
					audioSource.Play();
					// The locked and unlocked boxes swap by activation, and the broken spoon is
					// used up.
					BoxLocked.SetActive(false);
					BoxUnlocked.SetActive(true);
					Destroy (brokenSpoonIcon);
					Destroy (brokenSpoonDetail);
					GotItems[0] = string.Empty;
					selectedItem = string.Empty;
					Background01.SetActive (true);
					darkBackground01.SetActive (false);
					selectedButton = string.Empty;
					trigger = string.Empty;
				} else if (trigger == "PlateBreakGimic") {
					GUIText.text = "金槌で床板を割った。";
					audioSource.clip = PlateBreakAudio;
					audioSource.Play ();
					// Hiding breakableFloor is what lets the PlateFront tap branch open
					// PlateDetail.
					breakableFloor.SetActive(false);
					trigger = string.Empty;
				} else if (trigger == "SocketOff") {
					GUIText.text = "蓋をはずした。";
					audioSource.clip = socketopenAudio;
					audioSource.Play ();
					// Hides the socket cover and uses up the chisel in slot 1.
					Socket.SetActive(false);
					Destroy (chiselIcon);
					Destroy (chiselDetail);
					Background02.SetActive (true);
					darkBackground02.SetActive (false);
					selectedItem = string.Empty;
					selectedButton = string.Empty;
					GotItems[1] = string.Empty;
					trigger = string.Empty;
				} else if (trigger == "BrushMelt") {
					GUIText.text = "溶かした歯ブラシを型に流し込んだ。";
					audioSource.clip = fireAudio;
					audioSource.Play ();
					// Melting uses up the brush in slot 2 and the lighter in slot 3 and replaces
					// the empty pattern with the filled one. currentPosition is set to
					// PatternFront directly, leaving the detail view without a flick.
					Destroy (brushIcon);
					Destroy (brushDetail);
					Destroy (lighterIcon);
					Destroy (lighterDetail);
					Destroy (emptypattern);
					filledpattern.SetActive(true);
					Background04.SetActive (true);
					darkBackground04.SetActive (false);
					selectedButton = string.Empty;
					GotItems[3] = string.Empty;
					GotItems[2] = string.Empty;
					selectedItem = string.Empty;
					currentPosition = "PatternFront";
					trigger = string.Empty;
				} else if (trigger == "GetKey") {
					GUIText.text = "金槌で叩いて黄緑の鍵を手に入れた。";
					audioSource.clip = hammerAudio;
					audioSource.Play ();
					Destroy (filledpattern);
					Destroy (hammerIcon);
					Destroy (hammerDetail);
					brushKeyDetail.SetActive (true);
					// The lime key is stored under Key1 and saved at once, matching what Start
					// reads. The key detail then opens as the current detail, so a left flick
					// returns to the view in setCurrentPosition.
					PlayerPrefs.SetString ("Key1", "LimeKey");
					PlayerPrefs.Save();
					GotKeys[0] = "LimeKey";
					Background01.SetActive (true);
					darkBackground01.SetActive (false);
					currentDetail = brushKeyDetail;
					currentPosition = "Detail";
					GotItems[0] = string.Empty;
					selectedButton = string.Empty;
					selectedItem = string.Empty;
					LimeKeySprite.SetActive (true);
					trigger = string.Empty;
				} else if (trigger == "ButtonBoxUnlockGimic") {
					GUIText.text = "箱が開いた。";
					audioSource.clip = ButtonBoxUnlockAudio;
					audioSource.Play ();
					// Destroys the button box and shows the open box and the wire.
					Destroy(ButtonBox);
					ButtonBoxUnlocked.SetActive(true);
					wire.SetActive (true);
				} else if (trigger == "ReplenishOil") {
					GUIText.text = "ライターオイルを補充した。";
					audioSource.clip = oilAudio;
					audioSource.Play ();
					// The refill turns slot 3 into replenishedLighter, the value the melting
					// checks look for, and uses up the spray in slot 4.
					GotItems[3] = "replenishedLighter";
					Destroy (sprayDetail);
					Destroy (sprayIcon);
					GotItems[4] = string.Empty;
					selectedItem = string.Empty;
					selectedButton = string.Empty;
					Background05.SetActive (true);
					darkBackground05.SetActive (false);
					trigger = string.Empty;
				} else if (trigger == "ToGarageGimic") {
					GUIText.text = "黄緑の鍵でドアを開けた。";
					audioSource.clip = DoorOpen;
					audioSource.Play ();
					// Setting nextScene and transitionTimerFlag hands the scene change to the
					// transition timer.
					nextScene = "GARAGE";
					transitionTimerFlag = true;
					trigger = string.Empty;
				} else if (trigger == "ToGardenGimic") {
					GUIText.text = "赤の鍵でドアを開けた。";
					audioSource.clip = DoorOpen;
					audioSource.Play();
					nextScene = "ENDING";
					transitionTimerFlag = true;
					trigger = string.Empty;
				}
				// Hand-over: the blind timer stops and resets to 1.0. The message timer starts
				// from the value timer was given when the effect was scheduled, 2.0 or 5.0.
				blindTimerFlag = false;
				timerFlag = true;
				blindTimer = 1.0f;
			}
		}
	} //End of Update function


	/// <summary>
	/// Handles the inventory and key bar buttons, told apart by UIButton.current.name. A first tap
	/// on a filled item slot selects it: its background turns dark and the previously selected slot
	/// is restored. A second tap on the selected slot opens that item's detail object. An empty
	/// slot only plays nullSelectAudio and leaves the selection unchanged.
	/// </summary>
	public void OnClick(){
		if (isHint == false && isHowToPlay == false) {
			Debug.Log (UIButton.current.name);

			// 手前の引き出しから、上から順に選択時の処理
			if (UIButton.current.name == "ItemButton01" && GotItems [0] != string.Empty) {
				Debug.Log (GotItems [0]);

				// 初めてアイテム1を選択した場合
				if (selectedButton != "ItemButton01") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					// Only the previously selected slot needs restoring, since at most one slot is
					// dark at a time.
					if (selectedButton == "ItemButton02") {
						Background02.SetActive (true);
						darkBackground02.SetActive (false);
					} else if (selectedButton == "ItemButton03") {
						Background03.SetActive (true);
						darkBackground03.SetActive (false);
					} else if (selectedButton == "ItemButton04") {
						Background04.SetActive (true);
						darkBackground04.SetActive (false);
					} else if (selectedButton == "ItemButton05") {
						Background05.SetActive (true);
						darkBackground05.SetActive (false);
					}
					Background01.SetActive (false);
					darkBackground01.SetActive (true);
					selectedButton = "ItemButton01";
					// selectedItem copies the slot's value at selection time. A later change to
					// the slot does not reach it until the slot is selected again.
					selectedItem = GotItems [0];

				} else if (selectedButton == "ItemButton01") {
					// アイテム1を2回以上選択した場合
					// 直前に詳細表示していたアイテムがある場合
					if (currentDetail != null) {
						// Hides any detail already shown, including another item's, before this
						// one is shown.
						currentDetail.SetActive (false);
					}
					if (GotItems[0] == "spoon") {
						spoonDetail.SetActive (true);
						GUIText.text = "普通のスプーンだ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = spoonDetail;
					} else if (GotItems[0] == "brokenSpoon") {
						brokenSpoonDetail.SetActive (true);
						GUIText.text = "折れたスプーンの柄だ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = brokenSpoonDetail;
					} else if (GotItems[0] == "hammer") {
						hammerDetail.SetActive (true);
						GUIText.text = "金槌だ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = hammerDetail;
					}
					// The return view is saved only when coming from a real view. Example: in
					// RightShelf, the second tap saves RightShelf; a third tap re-shows the detail
					// and keeps RightShelf.
					if (currentPosition != "Detail") {
						setCurrentPosition = currentPosition;
						UIAudioSource.clip = detailAudio;
						UIAudioSource.Play ();
					}
					currentPosition = "Detail";
				} 
			} else if (UIButton.current.name == "ItemButton01" && GotItems [0] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "ItemButton02" && GotItems [1] != string.Empty) {
				Debug.Log (GotItems [1]);

				// 初めてアイテム2を選択した場合
				if (selectedButton != "ItemButton02") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					if (selectedButton == "ItemButton01") {
						Background01.SetActive (true);
						darkBackground01.SetActive (false);
					} else if (selectedButton == "ItemButton03") {
						Background03.SetActive (true);
						darkBackground03.SetActive (false);
					} else if (selectedButton == "ItemButton04") {
						Background04.SetActive (true);
						darkBackground04.SetActive (false);
					} else if (selectedButton == "ItemButton05") {
						Background05.SetActive (true);
						darkBackground05.SetActive (false);
					}
					Background02.SetActive (false);
					darkBackground02.SetActive (true);
					selectedButton = "ItemButton02";
					selectedItem = GotItems [1];
				} else if (selectedButton == "ItemButton02") {
					// アイテム2を2回以上選択した場合
					// 直前に詳細表示していたアイテムがある場合
					if (currentDetail != null) {
						currentDetail.SetActive (false);
					}
					if (GotItems[1] == "chisel") {
						chiselDetail.SetActive (true);
						GUIText.text = "マイナスドライバーだ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = chiselDetail;
					}
					if (currentPosition != "Detail") {
						setCurrentPosition = currentPosition;
						UIAudioSource.clip = detailAudio;
						UIAudioSource.Play ();
					}
					currentPosition = "Detail";
				}
			} else if (UIButton.current.name == "ItemButton02" && GotItems [1] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "ItemButton03" && GotItems [2] != string.Empty) {
				Debug.Log (GotItems [2]);

				// 初めてアイテム3を選択した場合
				if (selectedButton != "ItemButton03") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					if (selectedButton == "ItemButton02") {
						Background02.SetActive (true);
						darkBackground02.SetActive (false);
					} else if (selectedButton == "ItemButton01") {
						Background01.SetActive (true);
						darkBackground01.SetActive (false);
					} else if (selectedButton == "ItemButton04") {
						Background04.SetActive (true);
						darkBackground04.SetActive (false);
					} else if (selectedButton == "ItemButton05") {
						Background05.SetActive (true);
						darkBackground05.SetActive (false);
					}
					Background03.SetActive (false);
					darkBackground03.SetActive (true);
					selectedButton = "ItemButton03";
					selectedItem = GotItems [2];
				} else if (selectedButton == "ItemButton03") {
					// アイテム3を2回以上選択した場合
					// 直前に詳細表示していたアイテムがある場合
					if (currentDetail != null) {
						currentDetail.SetActive (false);
					}
					if (GotItems[2] == "IronPlate") {
						IronPlateDetail.SetActive (true);
						GUIText.text = "頑丈そうな大きめの木の板だ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = IronPlateDetail;
					} else if (GotItems[2] == "brush") {
						brushDetail.SetActive (true);
						GUIText.text = "プラスチックの歯ブラシだ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = brushDetail;
					}
					if (currentPosition != "Detail") {
						setCurrentPosition = currentPosition;
						UIAudioSource.clip = detailAudio;
						UIAudioSource.Play ();
					}
					currentPosition = "Detail";
				}
			} else if (UIButton.current.name == "ItemButton03" && GotItems [2] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "ItemButton04" && GotItems [3] != string.Empty) {
				Debug.Log (GotItems [3]);

				// 初めてアイテム4を選択した場合
				if (selectedButton != "ItemButton04") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					if (selectedButton == "ItemButton02") {
						Background02.SetActive (true);
						darkBackground02.SetActive (false);
					} else if (selectedButton == "ItemButton03") {
						Background03.SetActive (true);
						darkBackground03.SetActive (false);
					} else if (selectedButton == "ItemButton01") {
						Background01.SetActive (true);
						darkBackground01.SetActive (false);
					} else if (selectedButton == "ItemButton05") {
						Background05.SetActive (true);
						darkBackground05.SetActive (false);
					}
					Background04.SetActive (false);
					darkBackground04.SetActive (true);
					selectedButton = "ItemButton04";
					selectedItem = GotItems [3];
				} else if (selectedButton == "ItemButton04") {
					// アイテム4を2回以上選択した場合
					// 直前に詳細表示していたアイテムがある場合
					if (currentDetail != null) {
						currentDetail.SetActive (false);
					}
					if (GotItems[3] == "wire"){
						wireDetail.SetActive(true);
						GUIText.text = "針金だ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = wireDetail;
					} else if (GotItems[3] == "lighter") {
						lighterDetail.SetActive(true);
						GUIText.text = "オイルが入っていないようだ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = lighterDetail;
					} else if (GotItems[3] == "replenishedLighter") {
						lighterDetail.SetActive(true);
						GUIText.text = "オイルが入ったライターだ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = lighterDetail;
					}
					if (currentPosition != "Detail") {
						setCurrentPosition = currentPosition;
						UIAudioSource.clip = detailAudio;
						UIAudioSource.Play ();
					}
					currentPosition = "Detail";
				}
			} else if (UIButton.current.name == "ItemButton04" && GotItems [3] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "ItemButton05" && GotItems [4] != string.Empty) {
				Debug.Log (GotItems [4]);

				// 初めてアイテム5を選択した場合
				if (selectedButton != "ItemButton05") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					if (selectedButton == "ItemButton02") {
						Background02.SetActive (true);
						darkBackground02.SetActive (false);
					} else if (selectedButton == "ItemButton03") {
						Background03.SetActive (true);
						darkBackground03.SetActive (false);
					} else if (selectedButton == "ItemButton04") {
						Background04.SetActive (true);
						darkBackground04.SetActive (false);
					} else if (selectedButton == "ItemButton01") {
						Background01.SetActive (true);
						darkBackground01.SetActive (false);
					}
					Background05.SetActive (false);
					darkBackground05.SetActive (true);
					selectedButton = "ItemButton05";
					selectedItem = GotItems [4];
				} else if (selectedButton == "ItemButton05") {
					// アイテム5を2回以上選択した場合
					// 直前に詳細表示していたアイテムがある場合
					if (currentDetail != null) {
						currentDetail.SetActive (false);
					}
					if (GotItems[4] == "spray") {
						sprayDetail.SetActive (true);
						GUIText.text = "ライターオイルだ。";
						timerFlag = true;
						timer = 2.0f;
						currentDetail = sprayDetail;
					}
					if (currentPosition != "Detail") {
						setCurrentPosition = currentPosition;
						UIAudioSource.clip = detailAudio;
						UIAudioSource.Play ();
					}
					currentPosition = "Detail";
				}
			} else if (UIButton.current.name == "ItemButton05" && GotItems [4] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();
			}

			// 上の鍵から、上から順に選択時の処理
			if (UIButton.current.name == "KeyButton01" && GotKeys[0] != string.Empty) {

				// 初めてキー1を選択した場合、説明文をGUITextで表示
				if (selectedKeyButton != "KeyButton01") {
					// Key slots are handled apart from item slots, so an item and a key can be
					// selected at once. Only a first tap acts: it darkens this slot, restores the
					// other four explicitly, sets selectedKey for the door branches and shows the
					// key's text. Tapping the selected key again does nothing.
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					keyBackground01.SetActive (false);
					keyDarkBackground01.SetActive (true);
					keyBackground02.SetActive (true);
					keyDarkBackground02.SetActive (false);
					keyBackground03.SetActive (true);
					keyDarkBackground03.SetActive (false);
					keyBackground04.SetActive (true);
					keyDarkBackground04.SetActive (false);
					keyBackground05.SetActive (true);
					keyDarkBackground05.SetActive (false);
					selectedKeyButton = "KeyButton01";
					selectedKey = GotKeys[0];
					GUIText.text = "歯ブラシから作った黄緑の鍵だ。";
					timer = 2.0f;
					timerFlag = true;
				}
			} else if (UIButton.current.name == "KeyButton01" && GotKeys[0] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "KeyButton02" && GotKeys[1] != string.Empty) {

				// 初めてキー2を選択した場合、説明文をGUITextで表示
				if (selectedKeyButton != "KeyButton02") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					keyBackground01.SetActive (true);
					keyDarkBackground01.SetActive (false);
					keyBackground02.SetActive (false);
					keyDarkBackground02.SetActive (true);
					keyBackground03.SetActive (true);
					keyDarkBackground03.SetActive (false);
					keyBackground04.SetActive (true);
					keyDarkBackground04.SetActive (false);
					keyBackground05.SetActive (true);
					keyDarkBackground05.SetActive (false);
					selectedKeyButton = "KeyButton02";
					selectedKey = GotKeys[1];
					GUIText.text = "ガレージで入手した赤の鍵だ。";
					timer = 2.0f;
					timerFlag = true;
				}
			} else if (UIButton.current.name == "KeyButton02" && GotKeys[1] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "KeyButton03" && GotKeys[2] != string.Empty) {

				// 初めてキー3を選択した場合
				if (selectedKeyButton != "KeyButton03") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					keyBackground01.SetActive (true);
					keyDarkBackground01.SetActive (false);
					keyBackground02.SetActive (true);
					keyDarkBackground02.SetActive (false);
					keyBackground03.SetActive (false);
					keyDarkBackground03.SetActive (true);
					keyBackground04.SetActive (true);
					keyDarkBackground04.SetActive (false);
					keyBackground05.SetActive (true);
					keyDarkBackground05.SetActive (false);
					// Slots 3 to 5 set selectedKey but show no text.
					selectedKeyButton = "KeyButton03";
					selectedKey = GotKeys[2];
				}
			} else if (UIButton.current.name == "KeyButton03" && GotKeys[2] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "KeyButton04" && GotKeys[3] != string.Empty) {

				// 初めてキー4を選択した場合
				if (selectedKeyButton != "KeyButton04") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					keyBackground01.SetActive (true);
					keyDarkBackground01.SetActive (false);
					keyBackground02.SetActive (true);
					keyDarkBackground02.SetActive (false);
					keyBackground03.SetActive (true);
					keyDarkBackground03.SetActive (false);
					keyBackground04.SetActive (false);
					keyDarkBackground04.SetActive (true);
					keyBackground05.SetActive (true);
					keyDarkBackground05.SetActive (false);
					selectedKeyButton = "KeyButton04";
					selectedKey = GotKeys[3];
				}
			} else if (UIButton.current.name == "KeyButton04" && GotKeys[3] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();

			} else if (UIButton.current.name == "KeyButton05" && GotKeys[4] != string.Empty) {

				// 初めてキー5を選択した場合
				if (selectedKeyButton != "KeyButton05") {
					UIAudioSource.clip = selectAudio;
					UIAudioSource.Play ();
					keyBackground01.SetActive (true);
					keyDarkBackground01.SetActive (false);
					keyBackground02.SetActive (true);
					keyDarkBackground02.SetActive (false);
					keyBackground03.SetActive (true);
					keyDarkBackground03.SetActive (false);
					keyBackground04.SetActive (true);
					keyDarkBackground04.SetActive (false);
					keyBackground05.SetActive (false);
					keyDarkBackground05.SetActive (true);
					selectedKeyButton = "KeyButton05";
					selectedKey = GotKeys[4];
				}
			} else if (UIButton.current.name == "KeyButton05" && GotKeys[4] == string.Empty) {
				UIAudioSource.clip = nullSelectAudio;
				UIAudioSource.Play ();
			}  // end of KeyButton taps
		}
	}

	// ヒントの中から最初の空文字列でないものを選び、ヒント表示に反映する
	public void ChooseHint(){
		// Starts empty and scans Hints from index 0, stopping at the first non-empty entry.
		// Example: with entries 0 to 2 cleared, i runs 0, 1, 2, 3 and Hints[3] is shown. Entry 10
		// is never cleared in this class, so the scan ends by index 10.
		Hint = string.Empty;
		int i = 0;
		while (Hint == string.Empty) {
			if (Hints[i] != string.Empty) {
				Hint = Hints[i];
			}
			i++;
		}
		hintLabel.text = Hint;
	}

	/// <summary>
	/// Handles a tap on the shown detail object by combining the selected item with the inspected
	/// one. The spray on the lighter detail schedules the refill. The refilled lighter on the brush
	/// detail schedules melting only if the detail was opened from PatternFront; elsewhere it plays
	/// the fire sound and shows a message. Any other pairing does nothing.
	/// </summary>
	public void DetailOnClick() {
		Debug.Log ("DetailOnClick");
		if (selectedItem == "spray" && currentDetail == lighterDetail) {
			trigger = "ReplenishOil";
			timer = 2.0f;
			blind.flag = true;
			blindTimerFlag = true;
		} else if (setCurrentPosition == "PatternFront" && selectedItem == "replenishedLighter" && currentDetail == brushDetail) {
			trigger = "BrushMelt";
			timer = 2.0f;
			blind.flag = true;
			blindTimerFlag = true;
		} else if (setCurrentPosition != "PatternFront" && selectedItem == "replenishedLighter" && currentDetail == brushDetail) {
			audioSource.clip = fireAudio;
			audioSource.Play ();
			GUIText.text = "溶けそうだ！";
			timer = 2.0f;
			timerFlag = true;
		}
	}

	/// <summary>
	/// Flips isHint. While it is true, Update ignores taps and flicks and OnClick ignores bar
	/// buttons.
	/// </summary>
	public void HintOnClick() {
		if (isHint == false) {
			isHint = true;
		} else if (isHint == true) {
			isHint = false;
		}
	}

	/// <summary>
	/// Flips isHowToPlay, which blocks scene input and bar buttons in the same way as isHint.
	/// </summary>
	public void HowToPlayOnClick() {
		if (isHowToPlay == false) {
			isHowToPlay = true;
		} else if (isHowToPlay == true) {
			isHowToPlay = false;
		}
	}

	/// <summary>
	/// Flips isSensitivity. The slider value is saved under SensitivityValue only when the panel
	/// closes. OnClick does not check this flag.
	/// </summary>
	public void SensitivityButtonOnClick() {
		if (isSensitivity == false) {
			isSensitivity = true;
		} else if (isSensitivity == true) {
			isSensitivity = false;
			PlayerPrefs.SetFloat ("SensitivityValue", SensitivitySlider.GetComponent<UISlider> ().value);
		}
	}



}
