/*
 * Runs one room of a touch-screen puzzle game. Each frame it reads one-finger touches as taps or
 * as downward or leftward flicks, raycasts taps into the scene, and uses the string
 * currentPosition as a state machine that moves the camera between fixed viewpoints and decides
 * what a tap does. Picking up an item fills a GotItems slot, and using the selected item names a
 * trigger, which waits on blindTimer before it changes the scene and then hands over to the
 * two-second message timer. OnClick is wired to the inventory and key buttons: it sets
 * selectedItem and opens the "Detail" close-up, and Update then reads both of these. Start has to
 * run first, because it fills the GameObject and component fields that Update and OnClick use
 * without checking them.
 */
using UnityEngine;

public class GarageItemManager : MonoBehaviour {

    /// <summary>
    /// Lightmap texture that Start wraps into the single LightmapData of firstLightmaps. That array
    /// is the one applied when the scene starts. The array is sized 1 here because Start creates
    /// only index 0.
    /// </summary>
    public Texture2D firstLightmap1;
    public LightmapData[] firstLightmaps = new LightmapData[1];
    /// <summary>
    /// Second lightmap texture, wrapped into secoundLightMaps in the same way. Only the ShutterOpen
    /// trigger applies it, replacing the first set.
    /// </summary>
    public Texture2D secoundLightMap1;
    public LightmapData[] secoundLightMaps = new LightmapData[1];

    /// <summary>
    /// Cookie texture that the SetFilm trigger assigns to cookieLight's Light component.
    /// </summary>
    public Texture2D lightCookie;

    /// <summary>
    /// Start overwrites both inspector values. UIAudioSource comes from the "UICamera" object and
    /// plays the inventory sounds in OnClick and the detail sound on a left flick. audioSource is
    /// this object's own source and plays the tap, pickup, keypad, puzzle and trigger sounds.
    /// </summary>
    public AudioSource UIAudioSource;
    public AudioSource audioSource;

    /// <summary>
    /// Looked up by name in Start. Every action trigger and the door transition set its flag true.
    /// The message timer sets it back to false when its countdown reaches zero.
    /// </summary>
    public Dialog blind;

    /// <summary>
    /// Shared on-screen message line. Most writers also set timerFlag, so Update blanks the text
    /// about two seconds later. hintLabel receives whatever ChooseHint picks.
    /// </summary>
    public GUIText GUIText;
    public UILabel hintLabel;
    
    public AudioClip clickAudio;
    public AudioClip getAudio;
    public AudioClip nullSelectAudio;
    public AudioClip selectAudio;
    public AudioClip detailAudio;
    public AudioClip drillSound;
    public AudioClip waterSound;
    public AudioClip washSound;
    public AudioClip moveBenchSound;
    public AudioClip tenkeyAudio;
    public AudioClip tenkeyUnlockedAudio;
    public AudioClip _9ButtonsAudio;
    public AudioClip _9ButtonsUnlockedAudio;
    public AudioClip lampSwitchAudio;
    public AudioClip shutterAudio;
    public AudioClip setBulbAudio;
    public AudioClip setFilmAudio;
    public AudioClip doorOpenAudio;
    
    /// <summary>
    /// Inventory held in fixed slots: 0 holds the drill, 1 holds Kitchen_Cup and later
    /// Kitchen_CupWithWater, 2 holds the film and 3 holds the lightBulb. A used item's slot is
    /// reset to the empty string, which OnClick treats as an empty slot. ItemButton0N reads slot
    /// N-1. GotKeys is reloaded from the PlayerPrefs entries Key1 to Key5 in Start. Hints entries
    /// are blanked as steps are completed, so ChooseHint moves on to the next unfinished step.
    /// </summary>
    public string[] GotItems = new string[5];
    public string[] GotKeys = new string[5];
    // Hintの数は要所要所かぶらないように用意する
    public string[] Hints = new string[12];

    /// <summary>
    /// The ray is rebuilt from the current touch every frame it is held. hit receives the collider
    /// found by the tap raycast.
    /// </summary>
    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// InitialPosition is the room-centre viewpoint. proximateRotation stores the camera's local
    /// Euler angles just before it leaves "Initial". A downward flick and the MoveBench,
    /// ShutterOpen and 9sTrue triggers rebuild the rotation from it when they return to "Initial".
    /// </summary>
    Vector3 InitialPosition;
    Vector3 proximateRotation;

    /// <summary>
    /// Each viewpoint has a fixed camera position and a set of Euler angles in degrees, all filled
    /// in Start. On entry the tap handler builds the rotation as the product of Z-, Y- and X-axis
    /// AngleAxis rotations, in that order.
    /// </summary>
    Vector3 ShelfFrontPosition;
    Vector3 ShelfFrontRotation;

    Vector3 PotFrontPosition;
    Vector3 PotFrontRotation;

    Vector3 BrokenBenchFrontPosition;
    Vector3 BrokenBenchFrontRotation;

    Vector3 AirconFrontPosition;
    Vector3 AirconFrontRotation;
    Vector3 AirconUnderPosition;
    Vector3 AirconUnderRotation;

    Vector3 SignDecalFrontPosition;
    Vector3 SignDecalFrontRotation;

    Vector3 LampUnderPosition;
    Vector3 LampUnderRotation;
    Vector3 LampSwitchSidePosition;
    Vector3 LampSwitchSideRotation;
    
    Vector3 RodFrontPosition;
    Vector3 RodFrontRotation;
    
    Vector3 DoorFrontPosition;
    Vector3 DoorFrontRotation;

    Vector3 ShutterFrontPosition;
    Vector3 ShutterFrontRotation;

    Vector3 TenkeyPosition;
    Vector3 TenkeyRotation;

    Vector3 LampSwitchPosition;
    Vector3 LampSwitchRotation;
    
    /// <summary>
    /// World unit axes set in Start and used in every AngleAxis composition in this class.
    /// </summary>
    Vector3 Xaxis;
    Vector3 Yaxis;
    Vector3 Zaxis;

    /// <summary>
    /// currentPosition names the active view: "Initial", a viewpoint such as "ShelfFront", "Tenkey"
    /// or "LampSwitchSide", or "Detail" while an item close-up is shown. Every tap branch checks it
    /// first. setCurrentPosition keeps the view to restore when a left flick leaves "Detail".
    /// </summary>
    public string currentPosition;
    public string setCurrentPosition;

    /// <summary>
    /// Start and end points of the current touch, in screen pixels.
    /// </summary>
    public Vector2 touchBeganPos;
    public Vector2 touchEndedPos;

    /// <summary>
    /// Start minus current position. Unity's screen y grows upward, so a positive touchDeltaY means
    /// the finger moved down and a positive touchDeltaX means it moved left.
    /// </summary>
    public float touchDeltaY;
    public float touchDeltaX;

    /// <summary>
    /// Gesture results consumed later in the same Update. Each flick flag is cleared as soon as it
    /// is acted on, and isTap is cleared once its raycast hits.
    /// </summary>
    public bool isTap;
    public bool isFlickToUnder;
    public bool isFlickToLeft;

    /// <summary>
    /// isChairMoved is set by MoveBench and cleared by MoveBenchBack. While it is false, taps can
    /// enter the sign-decal view; while it is true, they can enter the lamp view instead.
    /// isLightSet becomes true once the bulb is fitted, which enables both lamp-side switches and
    /// the cookie lights.
    /// </summary>
    bool isChairMoved = false;
    bool isLightSet = false;

    /// <summary>
    /// While true, Update turns cookieLight about its local Z axis at 10 degrees per second. The
    /// TurnOnRotate and 9sTrue triggers set it, and nothing in this class clears it.
    /// </summary>
    public bool cookieLightRotateSwitch;

    // buttonを
    // 左上を1として左から右、下へ順に9までとする
    // 1	2	3
    // 4	5	6
    // 7	8	9

    string trigger;
    /// <summary>
    /// Message timer, counted down only while timerFlag is set. At zero it clears GUIText and
    /// blind.flag and resets itself to 2. The trigger string above names the pending action that
    /// the blindTimer countdown applies.
    /// </summary>
    public float timer = 2;
    bool timerFlag = false;

    /// <summary>
    /// One-second delay between starting an action and applying it. The apply step resets it to 1
    /// and switches to the message timer.
    /// </summary>
    public float blindTimer = 1;
    bool blindTimerFlag = false;

    /// <summary>
    /// Counts down only after the door has been opened with the red key. At zero Update loads the
    /// "ROOM" scene, so nothing resets it.
    /// </summary>
    public float transitionTimer = 1;
    bool transitionTimerFlag = false;
    
    /// <summary>
    /// Panel flags toggled by the matching OnClick handlers. While isHint, isHowToPlay or
    /// isSensitivity is true, Update ignores flicks and taps. OnClick checks only isHint and
    /// isHowToPlay.
    /// </summary>
    public bool isHowToPlay = false;
    public bool isHint = false;
    public bool isSensitivity = false;

    /// <summary>
    /// isShutterOpen is a one-frame signal raised when the keypad shows "2513"; Update turns it
    /// into the ShutterOpen trigger and clears it. is2513 stays true afterwards and blocks all
    /// keypad digits. ShutterOpen also stays true, so a downward flick re-enables ShutterCollider.
    /// </summary>
    public bool isShutterOpen = false;
    public bool is2513 = false;
    public bool ShutterOpen = false;

    bool blindFlag = false;
    string ak;

    /// <summary>
    /// Tap targets that lead into viewpoints. Several entry branches disable the collider they were
    /// entered through, so later taps from that view are not stopped by it. A downward flick
    /// re-enables them.
    /// </summary>
    GameObject ShelfFrontCollider;
    GameObject PotFrontCollider;
    GameObject BrokenBenchFrontCollider;
    GameObject BenchFixCollider;
    GameObject AirconFrontCollider;
    GameObject AirconUnderCollider;
    GameObject RodFrontCollider;
    GameObject ShutterCollider;
    GameObject numberDecals;
    GameObject dirtDecals;
    GameObject parkchair_D1;
    GameObject parkchair;

    /// <summary>
    /// Lamp parts hidden in Start. setLightBulb and setFilm appear when the bulb and the film are
    /// fitted. cookieLight and cookiePointLight are switched each frame from the lamp button state
    /// and isLightSet.
    /// </summary>
    GameObject cookieLight;
    GameObject cookiePointLight;
    GameObject setLightBulb;
    GameObject setFilm;

    /// <summary>
    /// Inventory icons, hidden in Start and shown on pickup. The Detail objects below are close-ups
    /// that OnClick shows and a left flick hides. When an item is used up, its icon and its
    /// close-up are destroyed, not just hidden.
    /// </summary>
    GameObject drillIcon;
    GameObject Kitchen_CupIcon;
    GameObject Kitchen_CupWithWaterIcon;
    GameObject filmIcon;
    GameObject lightBulbIcon;

    GameObject currentDetail;
    GameObject drillDetail;
    GameObject Kitchen_CupDetail;
    GameObject Kitchen_CupWithWaterDetail;
    GameObject filmDetail;
    GameObject lightBulbDetail;

    /// <summary>
    /// Text of the hint most recently picked by ChooseHint.
    /// </summary>
    public string Hint;
    
    /// <summary>
    /// Name of the highlighted inventory button and the item in its slot. Tap branches that use an
    /// item compare selectedItem. selectedKeyButton and selectedKey track the key bar in the same
    /// way.
    /// </summary>
    public string selectedButton;
    public string selectedItem;
    public string selectedKeyButton;
    public string selectedKey;
 
    /// <summary>
    /// Each inventory button has a normal and a dark background. OnClick and the triggers switch
    /// each pair together so that one of the two is active, and the dark one marks the selected
    /// button.
    /// </summary>
    GameObject Background01;
    GameObject darkBackground01;
    GameObject Background02;
    GameObject darkBackground02;
    GameObject Background03;
    GameObject darkBackground03;
    GameObject Background04;
    GameObject darkBackground04;
    GameObject Background05;
    GameObject darkBackground05;

    /// <summary>
    /// The same normal and dark background pairs, for the five key-bar buttons.
    /// </summary>
    GameObject keyBackground01;
    GameObject keyDarkBackground01;
    GameObject keyBackground02;
    GameObject keyDarkBackground02;
    GameObject keyBackground03;
    GameObject keyDarkBackground03;
    GameObject keyBackground04;
    GameObject keyDarkBackground04;
    GameObject keyBackground05;
    GameObject keyDarkBackground05;

    /// <summary>
    /// Key-bar sprites. Start shows them when the saved keys hold "LimeKey" in slot 0 or "RedKey"
    /// in slot 1. Picking up the red key also shows RedKeySprite.
    /// </summary>
    GameObject LimeKeySprite;
    GameObject RedKeySprite;

    /// <summary>
    /// Label that Update shows only while currentPosition is "Detail".
    /// </summary>
    GameObject SwipetoBacklabel;

    /// <summary>
    /// Object whose TextMesh shows the keypad digits; it is assigned in the inspector, not found in
    /// Start.
    /// </summary>
    public GameObject Text;

    /// <summary>
    /// TextCount is the number of digits already entered in the current group, from 0 to 3. The
    /// fourth digit wraps it back to 0, so the next press starts a new number. TextValue is the
    /// number built so far, and TextString, its text, is compared with "2513" every frame.
    /// </summary>
    int TextCount = 0;
    int TextValue = 0;
    string TextString;

    /// <summary>
    /// Red "on" and white "off" materials created in Start. Update assigns them each frame to show
    /// the state of the puzzle buttons and the lamp button.
    /// </summary>
    Material matOn;
    Material matOff;

    /// <summary>
    /// The nine puzzle buttons, found by the names "button1" to "button9" and numbered in the grid
    /// order described below.
    /// </summary>
    GameObject pzlbtn1;
    GameObject pzlbtn2;
    GameObject pzlbtn3;
    GameObject pzlbtn4;
    GameObject pzlbtn5;
    GameObject pzlbtn6;
    GameObject pzlbtn7;
    GameObject pzlbtn8;
    GameObject pzlbtn9;

    /// <summary>
    /// The single lamp button, found under the name "button10".
    /// </summary>
    GameObject lampButton;

    /// <summary>
    /// On/off state of each puzzle button. Buttons 3 and 8 start on, and a downward flick restores
    /// that start while the puzzle is unsolved. is9sTrue stays true until the solved trigger runs;
    /// after that the buttons are no longer redrawn, checked or reset.
    /// </summary>
    bool boolpzlbtn1;
    bool boolpzlbtn2;
    bool boolpzlbtn3 = true;
    bool boolpzlbtn4;
    bool boolpzlbtn5;
    bool boolpzlbtn6;
    bool boolpzlbtn7;
    bool boolpzlbtn8 = true;
    bool boolpzlbtn9;
    bool boolLampButton;
    bool is9sTrue = true;

    /// <summary>
    /// Slider found in Start; SensitivityButtonOnClick saves its value.
    /// </summary>
    GameObject SensitivitySlider;

    // Use this for initialization
    void Start () {

        // GameObject.Find returns only active objects. Every object looked up in Start must
        // therefore be active when the scene loads, and the objects deactivated later in Start
        // cannot be found again by name. The blind starts with alpha 1 and its flag cleared.
        blind = GameObject.Find("Blind").GetComponent<Dialog>();
        blind.alpha = 1;
        blind.flag = false;

        // Each array gets one LightmapData with its far lightmap set. Assigning an array to
        // LightmapSettings.lightmaps replaces the scene's lightmaps; here the first set is
        // applied.
        firstLightmaps[0] = new LightmapData();
        // 使うライトマップを指定する
        firstLightmaps[0].lightmapFar = firstLightmap1;
        
        secoundLightMaps[0] = new LightmapData();
        // 使うライトマップを指定する
        secoundLightMaps[0].lightmapFar = secoundLightMap1;
        
        LightmapSettings.lightmaps = firstLightmaps;

		// Both sources replace whatever was set in the inspector.
		UIAudioSource = GameObject.Find("UICamera").GetComponent<AudioSource>();
		audioSource = GetComponent<AudioSource>();

        GUIText = GameObject.Find("Text").GetComponent<GUIText>();
        hintLabel = GameObject.Find("hintCardLabel").GetComponent<UILabel>();
        // The hints are listed in puzzle order. ChooseHint shows the first non-empty entry, and
        // the pickup, button, keypad and trigger code blank entries by index as their steps
        // complete.
        Hints[0] = "器の役目を果たせ";
        Hints[1] = "水は洗い流す";
        Hints[2] = "傷ついた足を直せ";
        Hints[3] = "天まで届く足";
        Hints[4] = "見えぬ場所に眠れるもの";
        Hints[5] = "目の前の道具";
        Hints[6] = "二つを取り付けて";
        Hints[7] = "スイッチを押して";
        Hints[8] = "全てを統べる赤";
        Hints[9] = "白が合わさり鍵となる";
        Hints[10] = "開いた先に伏せる";
        Hints[11] = "鍵により行き先は変わる";

        // Puts the message text at half the screen width and one sixth of the screen height, in
        // pixels.
        GUIText.pixelOffset = new Vector2(Screen.width/2, Screen.height/6);

        // Camera poses for every viewpoint. A position is in world units and a rotation holds
        // Euler angles in degrees, applied on entry as described at the field declarations.
        InitialPosition = new Vector3 (0.0f,1.75f,0.0f);

        ShelfFrontPosition = new Vector3 (3.25f,2.5f,0.0f);
        ShelfFrontRotation = new Vector3 (30.0f,90.0f,0.0f);

        PotFrontPosition = new Vector3 (-3.3f,1.5f,3.65f);
        PotFrontRotation = new Vector3 (60.0f,-45.0f,0.0f);

        BrokenBenchFrontPosition = new Vector3 (-3.0f, 1.25f, -4.25f);
        BrokenBenchFrontRotation = new Vector3 (15.0f,180.0f,0.0f);

        AirconFrontPosition = new Vector3 (2.35f,1.75f,-5.2f);
        AirconFrontRotation = new Vector3 (30.0f,-225.0f,0.0f);
        AirconUnderPosition = new Vector3 (3.12f,0.25f,-5.75f);
        AirconUnderRotation = new Vector3 (0.0f,180.0f,0.0f);
        
        SignDecalFrontPosition = new Vector3 (-1.25f,1.75f,-2.25f);
        SignDecalFrontRotation = new Vector3 (30.0f,225.0f,0.0f);
        
        LampUnderPosition = new Vector3 (-3.0f,2.25f,-3.25f);
        LampUnderRotation = new Vector3 (-45.0f,-180.0f,0.0f);
        LampSwitchSidePosition = new Vector3 (-4.0f,2.1f,-2.75f);
        LampSwitchSideRotation = new Vector3 (0.0f,-90.0f,0.0f);

        RodFrontPosition = new Vector3 (3.5f,1.5f,2.0f);
        RodFrontRotation = new Vector3 (40.0f,15.0f,0.0f);
        
        DoorFrontPosition = new Vector3 (0.0f,1.25f,-5.25f);
        DoorFrontRotation = new Vector3 (0.0f,180.0f,0.0f);

        ShutterFrontPosition = new Vector3 (0.0f,1.5f,5.6f);
        ShutterFrontRotation = new Vector3 (45.0f,0.0f,0.0f);

        TenkeyPosition = new Vector3 (-3.8f,1.9f,5.4f);
        TenkeyRotation = new Vector3 (0,-90,0);

        LampSwitchPosition = new Vector3 (-4.3f,2.1f,-4.75f);
        LampSwitchRotation = new Vector3 (0,-90,0);

        // All of the Find calls come before any SetActive(false) below. Deactivating an object
        // first would make its Find return null.
        ShelfFrontCollider = GameObject.Find("ShelfFrontCollider");
        PotFrontCollider = GameObject.Find("PotFrontCollider");
        BrokenBenchFrontCollider = GameObject.Find("BrokenBenchFrontCollider");
        BenchFixCollider = GameObject.Find("BenchFixCollider");
        AirconFrontCollider = GameObject.Find("AirconFrontCollider");
        AirconUnderCollider = GameObject.Find("AirconUnderCollider");
        RodFrontCollider = GameObject.Find("RodFrontCollider");
        ShutterCollider = GameObject.Find("ShutterCollider");
        
        numberDecals = GameObject.Find("numberDecals"); 
        dirtDecals = GameObject.Find("dirtDecals");
        parkchair = GameObject.Find("parkchair");
        parkchair_D1 = GameObject.Find("parkchair_D1");

        cookieLight = GameObject.Find("cookieLight");
        cookiePointLight = GameObject.Find("cookiePointLight");
        setFilm = GameObject.Find("setFilm");
        setLightBulb = GameObject.Find("setLightBulb");

        drillIcon = GameObject.Find("drillIcon");
        Kitchen_CupIcon = GameObject.Find("cupIcon");
        Kitchen_CupWithWaterIcon = GameObject.Find("cupWithWaterIcon");
        filmIcon = GameObject.Find("filmIcon");
        lightBulbIcon = GameObject.Find("lightBulbIcon");

        drillDetail = GameObject.Find("drillDetail");
        Kitchen_CupDetail = GameObject.Find("Kitchen_CupDetail");
        Kitchen_CupWithWaterDetail = GameObject.Find("Kitchen_CupWithWaterDetail");
        filmDetail = GameObject.Find("filmDetail");
        lightBulbDetail = GameObject.Find("lightBulbDetail");

        // Hidden at start: the shutter collider until the shutter opens, the number decals until
        // the floor is washed, and the repaired chair until the bench is fixed.
        ShutterCollider.SetActive(false);
        numberDecals.SetActive(false);
        parkchair.SetActive(false);
        
        cookieLight.SetActive(false);
        cookiePointLight.SetActive(false);
        setFilm.SetActive(false);
        setLightBulb.SetActive(false);

        // Inventory icons and close-ups start hidden, so an empty slot shows nothing until its
        // pickup happens.
        drillIcon.SetActive(false);
        Kitchen_CupIcon.SetActive(false);
        Kitchen_CupWithWaterIcon.SetActive(false);
        filmIcon.SetActive(false);
        lightBulbIcon.SetActive(false);

        drillDetail.SetActive(false);
        Kitchen_CupDetail.SetActive(false);
        Kitchen_CupWithWaterDetail.SetActive(false);
        filmDetail.SetActive(false);
        lightBulbDetail.SetActive(false);

        // Unit axes for the AngleAxis products used by every pose change.
        Xaxis = new Vector3(1, 0, 0);
		Yaxis = new Vector3(0, 1, 0);
		Zaxis = new Vector3(0, 0, 1);
        
		// Resets the camera to the centre with no rotation and records that rotation. A downward
		// flick before any other view is entered therefore returns to identity.
		if(transform.position != InitialPosition){
            transform.position = InitialPosition;
        }
        transform.rotation = Quaternion.identity;
        currentPosition = "Initial";
        proximateRotation = transform.localEulerAngles;

        // Backgrounds are found while all of them are active; the dark ones are then switched off,
        // so every button starts unselected.
        Background01 = GameObject.Find("01Background");
        darkBackground01 = GameObject.Find("01darkBackground");
        Background02 = GameObject.Find("02Background");
        darkBackground02 = GameObject.Find("02darkBackground");
        Background03 = GameObject.Find("03Background");
        darkBackground03 = GameObject.Find("03darkBackground");
        Background04 = GameObject.Find("04Background");
        darkBackground04 = GameObject.Find("04darkBackground");
        Background05 = GameObject.Find("05Background");
        darkBackground05 = GameObject.Find("05darkBackground");

        keyBackground01 = GameObject.Find("key01Background");
        keyDarkBackground01 = GameObject.Find("key01darkBackground");
        keyBackground02 = GameObject.Find("key02Background");
        keyDarkBackground02 = GameObject.Find("key02darkBackground");
        keyBackground03 = GameObject.Find("key03Background");
        keyDarkBackground03 = GameObject.Find("key03darkBackground");
        keyBackground04 = GameObject.Find("key04Background");
        keyDarkBackground04 = GameObject.Find("key04darkBackground");
        keyBackground05 = GameObject.Find("key05Background");
        keyDarkBackground05 = GameObject.Find("key05darkBackground");

        LimeKeySprite = GameObject.Find("LimeKeySprite");
        RedKeySprite = GameObject.Find("RedKeySprite");

        darkBackground01.SetActive(false);
        darkBackground02.SetActive(false);
        darkBackground03.SetActive(false);
        darkBackground04.SetActive(false);
        darkBackground05.SetActive(false);

        keyDarkBackground01.SetActive(false);
        keyDarkBackground02.SetActive(false);
        keyDarkBackground03.SetActive(false);
        keyDarkBackground04.SetActive(false);
        keyDarkBackground05.SetActive(false);

        LimeKeySprite.SetActive(false);
        RedKeySprite.SetActive(false);

        // Keys persist across scenes through PlayerPrefs. GetString returns an empty string for a
        // missing entry, so a fresh save shows no key sprites and keeps the door locked.
        GotKeys[0] = PlayerPrefs.GetString("Key1");
        GotKeys[1] = PlayerPrefs.GetString("Key2");
        GotKeys[2] = PlayerPrefs.GetString("Key3");
        GotKeys[3] = PlayerPrefs.GetString("Key4");
        GotKeys[4] = PlayerPrefs.GetString("Key5");
        if (GotKeys[0] == "LimeKey")
        {
            LimeKeySprite.SetActive(true);
        }
        if (GotKeys[1] == "RedKey")
        {
            RedKeySprite.SetActive(true);
        }

        SwipetoBacklabel = GameObject.Find("SwipetoBackLabel");


        // Materials built at runtime from the built-in "Diffuse" shader, differing only in colour.
        matOn = new Material(Shader.Find("Diffuse"));
        matOn.color = Color.red;
        matOff = new Material(Shader.Find("Diffuse"));
        matOff.color = Color.white;

        // Puzzle and lamp buttons are looked up by object name; the tap branches below also
        // compare against these same names.
        pzlbtn1 = GameObject.Find("button1");
        pzlbtn2 = GameObject.Find("button2");
        pzlbtn3 = GameObject.Find("button3");
        pzlbtn4 = GameObject.Find("button4");
        pzlbtn5 = GameObject.Find("button5");
        pzlbtn6 = GameObject.Find("button6");
        pzlbtn7 = GameObject.Find("button7");
        pzlbtn8 = GameObject.Find("button8");
        pzlbtn9 = GameObject.Find("button9");


        lampButton = GameObject.Find("button10");
        
        SensitivitySlider = GameObject.Find("Slider");
    }
	
	// Update is called once per frame
	void Update () {

        // Keeps the swipe label in step with "Detail" mode every frame. The touch block below runs
        // only with exactly one finger down. Drawing, code checks, lights and timers run every
        // frame regardless.
        if (currentPosition == "Detail"){
            SwipetoBacklabel.SetActive(true);
        } else if (currentPosition != "Detail"){
            SwipetoBacklabel.SetActive(false);
        }

        if (Input.touchCount == 1) {
            Touch theTouch = Input.touches[0];
            // The ray is rebuilt every frame the finger is down, but it is used only on the frame
            // the touch ends.
            ray = Camera.main.ScreenPointToRay(theTouch.position);

            switch(theTouch.phase){
            case TouchPhase.Began:
                // isTap is cleared at touch start, so a tap from an earlier touch cannot carry
                // over.
                touchBeganPos = theTouch.position;
                isTap = false;
                break;
            case TouchPhase.Moved:
                // Example: the touch began at y 500 and is now at y 430, so touchDeltaY is 70.
                // That is over 60, which counts as a downward flick in any viewpoint other than
                // "Initial" and "Detail". A leftward flick of more than 60 pixels counts only in
                // "Detail", and the downward test is checked first.
                touchDeltaY = touchBeganPos.y - theTouch.position.y;
                touchDeltaX = touchBeganPos.x - theTouch.position.x;
                if ((touchDeltaY > 60) && (currentPosition != "Initial") && (currentPosition != "Detail")
                                       && (isHint == false) && (isHowToPlay == false) && (isSensitivity == false)){
                    isFlickToUnder = true;
                } else if ((isSensitivity == false) && (isHint == false) && (isHowToPlay == false)
                                                    && (touchDeltaX > 60) && (currentPosition == "Detail")) {
                    isFlickToLeft = true;
                }
                break;
            case TouchPhase.Ended:
                // A tap needs an end point within 10 pixels of the start on both axes. For
                // example, a start of (100,200) and an end of (108,195) is a tap; an end of
                // (112,200) is not. The click sound plays at once; branches below clear
                // audioSource.clip when they handle the tap themselves.
                touchEndedPos = theTouch.position;
                if ((isSensitivity == false) && (isHint == false) && (isHowToPlay == false)
                    && (((touchBeganPos.x + 10 >= touchEndedPos.x) && (touchEndedPos.x >= touchBeganPos.x -10) )
                        && ((touchBeganPos.y + 10 >= touchEndedPos.y) && (touchEndedPos.y >= touchBeganPos.y - 10)))){
                    isTap = true;
                    audioSource.clip = clickAudio;
                    audioSource.Play();
                }
                break;
            }

            if (isFlickToUnder == true){
                isFlickToUnder = false;
                // Returns to the centre. The rotation is rebuilt from proximateRotation as X, then
                // Y, then Z AngleAxis rotations. The viewpoint colliders are re-enabled, and
                // ShutterCollider only once the shutter has opened.
                transform.position = InitialPosition;
                transform.rotation = Quaternion.identity;
                transform.rotation 
                        = Quaternion.AngleAxis(proximateRotation.x,Xaxis) 
                        * Quaternion.AngleAxis(proximateRotation.y,Yaxis)
                        * Quaternion.AngleAxis(proximateRotation.z,Zaxis);
                currentPosition = "Initial";
                PotFrontCollider.SetActive(true);
                ShelfFrontCollider.SetActive(true);
                BrokenBenchFrontCollider.SetActive(true);
                AirconFrontCollider.SetActive(true);
                AirconUnderCollider.SetActive(true);
                RodFrontCollider.SetActive(true);
                if (ShutterOpen == true){
                    ShutterCollider.SetActive(true);
                }
                // Flicking away from an unsolved puzzle resets it to its starting pattern, with
                // buttons 3 and 8 on.
                if (is9sTrue == true){
                    boolpzlbtn1 = false;
                    boolpzlbtn2 = false;
                    boolpzlbtn3 = true;
                    boolpzlbtn4 = false;
                    boolpzlbtn5 = false;
                    boolpzlbtn6 = false;
                    boolpzlbtn7 = false;
                    boolpzlbtn8 = true;
                    boolpzlbtn9 = false;
                }
            } 
            if (isFlickToLeft == true){
                // A left flick closes the close-up and restores the view saved when "Detail" was
                // entered.
                UIAudioSource.clip = detailAudio;
                UIAudioSource.Play();
                isFlickToLeft = false;
                currentDetail.SetActive(false);
                currentPosition = setCurrentPosition;
                currentDetail = null;
            }
            if(isTap == true && theTouch.phase == TouchPhase.Ended){
                // Tap actions run only on the frame the touch ends, and only when the ray hits a
                // collider at any distance. The else-if chain stops at the first matching branch,
                // so the order of branches decides priority when several could match.
                if (Physics.Raycast (ray.origin, ray.direction, out hit, Mathf.Infinity)){
					Debug.Log(hit.collider.gameObject);
                    isTap = false;

                    if (hit.collider.gameObject.name == "ButtonCollider" ||
                        hit.collider.gameObject.name == "KeyCollider") {
                        // 鍵やボタンをクリックした時クリック音が鳴らないよう設定。
                        audioSource.clip = null;
                    } 
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "ShelfFrontCollider")){
                        // Entering a viewpoint follows the same steps each time: clear the click
                        // clip, save the current rotation for the return flick, switch
                        // currentPosition, disable the collider that was tapped, then apply the
                        // stored position and rotation.
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "ShelfFront";
                        ShelfFrontCollider.SetActive(false);
                        transform.position = ShelfFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(ShelfFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(ShelfFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(ShelfFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "PotFrontCollider")){
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "PotFront";
                        PotFrontCollider.SetActive(false);
                        transform.position = PotFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(PotFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(PotFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(PotFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "BrokenBenchFrontCollider")){
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "BrokenBenchFront";
                        BrokenBenchFrontCollider.SetActive(false);
                        transform.position = BrokenBenchFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(BrokenBenchFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(BrokenBenchFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(BrokenBenchFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "AirconFrontCollider")){
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "AirconFront";
                        AirconFrontCollider.SetActive(false);
                        transform.position = AirconFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(AirconFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(AirconFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(AirconFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "AirconFront")
                        && (hit.collider.gameObject.name == "AirconUnderCollider")){
                        // Reachable only from "AirconFront". proximateRotation is not updated
                        // here, so a downward flick from under the air conditioner returns to the
                        // rotation saved before "AirconFront" was entered.
                        audioSource.clip = null;
                        currentPosition = "AirconUnder";
                        AirconUnderCollider.SetActive(false);
                        transform.position = AirconUnderPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(AirconUnderRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(AirconUnderRotation.y,Yaxis)
                                * Quaternion.AngleAxis(AirconUnderRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial") && isChairMoved == false
                        && (hit.collider.gameObject.name == "SignDecalFrontCollider")){
                        // The sign-decal view can be entered only while the chair is in its
                        // original place, and the lamp view below only after it has been moved.
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "SignDecalFront";
                        transform.position = SignDecalFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(SignDecalFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(SignDecalFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(SignDecalFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "lamp")
                        && isChairMoved == true){
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "LampUnder";
                        transform.position = LampUnderPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(LampUnderRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(LampUnderRotation.y,Yaxis)
                                * Quaternion.AngleAxis(LampUnderRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (((hit.collider.gameObject.name == "9s")
                            || (hit.collider.gameObject.name == "button1")
                            || (hit.collider.gameObject.name == "button2")
                            || (hit.collider.gameObject.name == "button3")
                            || (hit.collider.gameObject.name == "button4")
                            || (hit.collider.gameObject.name == "button5")
                            || (hit.collider.gameObject.name == "button6")
                            || (hit.collider.gameObject.name == "button7")
                            || (hit.collider.gameObject.name == "button8")
                            || (hit.collider.gameObject.name == "button9")))){
                        // From "Initial", tapping the puzzle frame "9s" or any of its buttons only
                        // moves the camera. Presses count only once currentPosition is
                        // "LampSwitchSide", in the button branches further down.
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "LampSwitchSide";
                        transform.position = LampSwitchSidePosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(LampSwitchSideRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(LampSwitchSideRotation.y,Yaxis)
                                * Quaternion.AngleAxis(LampSwitchSideRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "RodFrontCollider")){
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "RodFront";
                        transform.position = RodFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(RodFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(RodFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(RodFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "ShutterCollider")){
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "ShutterFront";
                        ShutterCollider.SetActive(false);
                        transform.position = ShutterFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(ShutterFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(ShutterFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(ShutterFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "DoorFrontCollider")){
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "DoorFront";
                        transform.position = DoorFrontPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(DoorFrontRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(DoorFrontRotation.y,Yaxis)
                                * Quaternion.AngleAxis(DoorFrontRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (((hit.collider.gameObject.name == "Cube")
                            || (hit.collider.gameObject.name == "Cube1")
                            || (hit.collider.gameObject.name == "Cube2")
                            || (hit.collider.gameObject.name == "Cube3")
                            || (hit.collider.gameObject.name == "Cube4")
                            || (hit.collider.gameObject.name == "Cube5")
                            || (hit.collider.gameObject.name == "Cube6")
                            || (hit.collider.gameObject.name == "Cube7")
                            || (hit.collider.gameObject.name == "Cube8")
                            || (hit.collider.gameObject.name == "Cube9")))){
                        // Any keypad key tapped from "Initial" only enters the keypad view; digits
                        // are entered by the "Tenkey" branches below.
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "Tenkey";
                        transform.position = TenkeyPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(TenkeyRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(TenkeyRotation.y,Yaxis)
                                * Quaternion.AngleAxis(TenkeyRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "Initial")
                        && (((hit.collider.gameObject.name == "lampSwitch")
                            || (hit.collider.gameObject.name == "button10")))){
                        // The lamp switch or its button tapped from "Initial" enters the
                        // "LampSwitch" view, where "button10" then toggles the lamp.
                        audioSource.clip = null;
                        proximateRotation = transform.localEulerAngles;
                        currentPosition = "LampSwitch";
                        transform.position = LampSwitchPosition;
                        transform.rotation = Quaternion.identity;
                        transform.rotation 
                                = Quaternion.AngleAxis(LampSwitchRotation.z,Zaxis) 
                                * Quaternion.AngleAxis(LampSwitchRotation.y,Yaxis)
                                * Quaternion.AngleAxis(LampSwitchRotation.x,Xaxis);
                    }
                    else if ((currentPosition == "ShelfFront")
                        && (hit.collider.gameObject.name == "drill")){
                        // Pickup pattern: play the get sound, destroy the scene object so it
                        // cannot be picked up twice, fill the item's fixed slot, show its icon and
                        // start the two-second message.
                        audioSource.clip = getAudio;
                        audioSource.Play();
                        Destroy (hit.collider.gameObject);
                        GotItems[0] = "drill";
                        drillIcon.SetActive(true);
                        timer = 2;
                        timerFlag = true;
                        GUIText.text = "工具を手に入れた。";
                    }
                    else if ((currentPosition == "ShelfFront")
                        && (hit.collider.gameObject.name == "Kitchen_Cup")){
                        audioSource.clip = getAudio;
                        audioSource.Play();
                        Destroy (hit.collider.gameObject);
                        GotItems[1] = "Kitchen_Cup";
                        Kitchen_CupIcon.SetActive(true);
                        timer = 2;
                        timerFlag = true;
                        GUIText.text = "カップを手に入れた。";
                    }
                    else if ((currentPosition == "AirconFront")
                        && (hit.collider.gameObject.name == "film")){
                        audioSource.clip = getAudio;
                        audioSource.Play();
                        Destroy (hit.collider.gameObject);
                        GotItems[2] = "film";
                        filmIcon.SetActive(true);
                        timer = 2;
                        timerFlag = true;
                        GUIText.text = "フィルムを手に入れた。";
                        // Blanking a hint entry makes ChooseHint skip it from now on.
                        Hints[5] = "";
                    }
                    else if ((currentPosition == "AirconUnder")
                        && (hit.collider.gameObject.name == "lightBulb")){
                        audioSource.clip = getAudio;
                        audioSource.Play();
                        Destroy (hit.collider.gameObject);
                        GotItems[3] = "lightBulb";
                        lightBulbIcon.SetActive(true);
                        timer = 2;
                        timerFlag = true;
                        GUIText.text = "電球を手に入れた。";
                        Hints[4] = "";
                    }
                    else if ((currentPosition == "ShutterFront")
                        && (hit.collider.gameObject.name == "RedKey")){
                        audioSource.clip = getAudio;
                        audioSource.Play();
                        Destroy (hit.collider.gameObject);

                        // The red key is written to PlayerPrefs entry "Key2" and saved at once, so
                        // it is still there after the scene change. GotKeys[1] is also set,
                        // because the door check reads it directly.
                        PlayerPrefs.SetString("Key2","RedKey");
                        PlayerPrefs.Save();
                        GotKeys[1] = "RedKey";
                        timer = 2;
                        timerFlag = true;
                        GUIText.text = "赤い鍵を手に入れた。\nこの鍵を最初のドアに使ってみようか...。";
                        
                        RedKeySprite.SetActive(true);
                        Hints[10] = "";
                    }
                    else if ((currentPosition == "PotFront")
                        && selectedItem == "Kitchen_Cup"
                        && (hit.collider.gameObject.name == "WaterCollider")){
                        // Action pattern: name the trigger, raise blind.flag and start the
                        // one-second blindTimer. The effect itself is applied in the blindTimer
                        // block. timer is preset to 2 for the message that follows.
                        trigger = "DrawWater";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "BrokenBenchFront")
                        && selectedItem == "drill"
                        && (hit.collider.gameObject.name == "BenchFixCollider")){
                        // This branch comes before MoveBench, so tapping the broken bench with the
                        // drill selected repairs it instead of moving it.
                        trigger = "BenchFix";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "BrokenBenchFront")
                        && (hit.collider.gameObject.name == "BenchFixCollider")
                        && isChairMoved == false 
                        && parkchair.activeSelf == true){
                        // Moving the bench needs the repaired chair, which only BenchFix
                        // activates, and needs it not to be moved already.
                        trigger = "MoveBench";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "Initial")
                        && (hit.collider.gameObject.name == "BenchFixCollider")&& isChairMoved == true){
                        // Once moved, the bench is tapped from "Initial" to push it back.
                        trigger = "MoveBenchBack";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "SignDecalFront")
                        && selectedItem == "Kitchen_CupWithWater"
                        && (hit.collider.gameObject.name == "SignDecalFrontCollider")){
                        trigger = "WashFloor";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "LampUnder")
                        && selectedItem == "lightBulb"
                        && (hit.collider.gameObject.name == "lamp")){
                        trigger = "SetBulb";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "LampUnder")
                        && selectedItem == "film"
                        && (hit.collider.gameObject.name == "lamp")){
                        trigger = "SetFilm";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && isLightSet == true
                        && (hit.collider.gameObject.name == "lampSwitch")){
                        // Both lamp-side switches do nothing until the bulb is fitted.
                        trigger = "TurnOnLight";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && isLightSet == true
                        && (hit.collider.gameObject.name == "lampRotateSwitch")){
                        trigger = "TurnOnRotate";
                        timer = 2;
                        blind.flag = true;
                        blindTimerFlag = true;
                    }
                    else if ((currentPosition == "DoorFront")
                        && (hit.collider.gameObject.name == "DoorFrontCollider")
                        && GotKeys[1] == ""){
                        // Without the red key the door shows a message and stays shut.
                        GUIText.text = "まだこの部屋の探索が終わっていない！";
                        timer = 2;
                        timerFlag = true;
                    }
                    else if ((currentPosition == "DoorFront")
                        && (hit.collider.gameObject.name == "DoorFrontCollider")
                        && GotKeys[1] == "RedKey"){
                        // With the red key, the door sound plays and the transition timer starts.
                        // Update loads the "ROOM" scene about one second later.
                        audioSource.clip = doorOpenAudio;
                        audioSource.Play();
                        transitionTimerFlag = true;

                        blind.flag = true;
                        GUIText.text = "はじめの部屋へ戻った。";
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube1"
                        && is2513 == false){
                        // Each keypad digit appends itself. Example: pressing 2, 5, 1, 3 gives
                        // TextValue 2, then 2×10+5=25, then 251, then 2513, and TextCount wraps to
                        // 0. Update then matches "2513". A fifth press would start over at a
                        // single digit.
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 1;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;

                            TextValue = TextValue * 10 + 1;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;

                            TextValue = TextValue * 10 + 1;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            // The fourth digit resets the count, but TextValue still takes the
                            // shifted value, so the display shows all four digits until the next
                            // press.
                            TextCount = 0;

                            TextValue = TextValue * 10 + 1;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube2"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 2;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;

                            TextValue = TextValue * 10 + 2;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;

                            TextValue = TextValue * 10 + 2;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;

                            TextValue = TextValue * 10 + 2;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube3"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 3;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;
                            TextValue = TextValue * 10 + 3;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;

                            TextValue = TextValue * 10 + 3;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;

                            TextValue = TextValue * 10 + 3;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube4"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 4;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;
                            TextValue = TextValue * 10 + 4;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;
                            TextValue = TextValue * 10 + 4;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;
                            TextValue = TextValue * 10 + 4;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube5"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 5;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;
                            TextValue = TextValue * 10 + 5;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;
                            TextValue = TextValue * 10 + 5;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;
                            TextValue = TextValue * 10 + 5;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube6"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 6;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;
                            TextValue = TextValue * 10 + 6;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;
                            TextValue = TextValue * 10 + 6;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;
                            TextValue = TextValue * 10 + 6;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube7"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 7;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;
                            TextValue = TextValue * 10 + 7;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;
                            TextValue = TextValue * 10 + 7;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;
                            TextValue = TextValue * 10 + 7;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube8"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 8;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;
                            TextValue = TextValue * 10 + 8;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;
                            TextValue = TextValue * 10 + 8;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;
                            TextValue = TextValue * 10 + 8;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }
                    else if ((currentPosition == "Tenkey")
                        && hit.collider.gameObject.name == "Cube9"
                        && is2513 == false){
                        audioSource.clip = tenkeyAudio;
                        audioSource.Play();
                        if (TextCount == 0){
                            TextCount++;

                            TextValue = 9;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 1){
                            TextCount++;
                            TextValue = TextValue * 10 + 9;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 2){
                            TextCount++;
                            TextValue = TextValue * 10 + 9;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                        else if (TextCount == 3){
                            TextCount = 0;
                            TextValue = TextValue * 10 + 9;
                            TextString = "" + TextValue;
                            Text.GetComponent<TextMesh>().text = TextString;
                            Debug.Log(TextCount);
                        }
                    }

                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button1")){
                        // Each puzzle button flips itself and its up, down, left and right
                        // neighbours in the 3×3 grid. Button1 flips 1, 2 and 4. Only the flags
                        // change here; the materials are updated in the drawing block below.
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn1 = !boolpzlbtn1;
                        boolpzlbtn2 = !boolpzlbtn2;
                        boolpzlbtn4 = !boolpzlbtn4;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button2")){
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn1 = !boolpzlbtn1;
                        boolpzlbtn2 = !boolpzlbtn2;
                        boolpzlbtn3 = !boolpzlbtn3;
                        boolpzlbtn5 = !boolpzlbtn5;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button3")){
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn2 = !boolpzlbtn2;
                        boolpzlbtn3 = !boolpzlbtn3;
                        boolpzlbtn6 = !boolpzlbtn6;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button4")){
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn1 = !boolpzlbtn1;
                        boolpzlbtn4 = !boolpzlbtn4;
                        boolpzlbtn5 = !boolpzlbtn5;
                        boolpzlbtn7 = !boolpzlbtn7;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button5")){
                        // The centre button flips five lights. Example: from the start state (3
                        // and 8 on), pressing it flips 2, 4, 5, 6 and 8, which leaves 2, 3, 4, 5
                        // and 6 on and 8 off.
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn2 = !boolpzlbtn2;
                        boolpzlbtn4 = !boolpzlbtn4;
                        boolpzlbtn5 = !boolpzlbtn5;
                        boolpzlbtn6 = !boolpzlbtn6;
                        boolpzlbtn8 = !boolpzlbtn8;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button6")){
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn3 = !boolpzlbtn3;
                        boolpzlbtn5 = !boolpzlbtn5;
                        boolpzlbtn6 = !boolpzlbtn6;
                        boolpzlbtn9 = !boolpzlbtn9;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button7")){
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn4 = !boolpzlbtn4;
                        boolpzlbtn7 = !boolpzlbtn7;
                        boolpzlbtn8 = !boolpzlbtn8;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button8")){
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn5 = !boolpzlbtn5;
                        boolpzlbtn7 = !boolpzlbtn7;
                        boolpzlbtn8 = !boolpzlbtn8;
                        boolpzlbtn9 = !boolpzlbtn9;
                    }
                    else if ((currentPosition == "LampSwitchSide")
                        && (hit.collider.gameObject.name == "button9")){
                        audioSource.clip = _9ButtonsAudio;
                        audioSource.Play();
                        boolpzlbtn6 = !boolpzlbtn6;
                        boolpzlbtn8 = !boolpzlbtn8;
                        boolpzlbtn9 = !boolpzlbtn9;
                    }
                    else if ((currentPosition == "LampSwitch")
                        && (hit.collider.gameObject.name == "button10")){
                        // The lamp button toggles on each tap. The cookie lights follow it in the
                        // light block below, but only while isLightSet is true.
                        boolLampButton = !boolLampButton;
                        audioSource.clip = lampSwitchAudio;
                        audioSource.Play();
                        Hints[7] = "";
                    }
				}
			}
        }
        if (boolLampButton == true){
            // The lamp button's material is refreshed every frame from boolLampButton, even when
            // nothing was tapped.
            lampButton.renderer.material = matOn;
        } else {
            lampButton.renderer.material = matOff;
        }
        if (is9sTrue == true){
            // While the puzzle is unsolved, every button is redrawn each frame from its flag.
            if (boolpzlbtn1) { pzlbtn1.renderer.material = matOn; }
            else { pzlbtn1.renderer.material = matOff; }
            if (boolpzlbtn2) {
                pzlbtn2.renderer.material = matOn;
            }
            else { pzlbtn2.renderer.material = matOff; }
            if (boolpzlbtn3) {
                pzlbtn3.renderer.material = matOn;
            }
            else { pzlbtn3.renderer.material = matOff; }
            if (boolpzlbtn4) {
                pzlbtn4.renderer.material = matOn;
            }
            else { pzlbtn4.renderer.material = matOff; }
            if (boolpzlbtn5) {
                pzlbtn5.renderer.material = matOn;
            }
            else { pzlbtn5.renderer.material = matOff; }
            if (boolpzlbtn6) {
                pzlbtn6.renderer.material = matOn;
            }
            else { pzlbtn6.renderer.material = matOff; }
            if (boolpzlbtn7) {
                pzlbtn7.renderer.material = matOn;
            }
            else { pzlbtn7.renderer.material = matOff; }
            if (boolpzlbtn8) {
                pzlbtn8.renderer.material = matOn;
            }
            else { pzlbtn8.renderer.material = matOff; }
            if (boolpzlbtn9) {
                pzlbtn9.renderer.material = matOn;
            }
            else { pzlbtn9.renderer.material = matOff; }
            if (boolpzlbtn1 == true
                && boolpzlbtn2 == true
                && boolpzlbtn3 == true
                && boolpzlbtn4 == true
                && boolpzlbtn5 == true
                && boolpzlbtn6 == true
                && boolpzlbtn7 == true
                && boolpzlbtn8 == true
                && boolpzlbtn9 == true){
                // When all nine are on, the 9sTrue trigger starts. is9sTrue stays true until that
                // trigger is applied a second later, so this block sets the trigger, the timer and
                // the flags again each frame in the meantime. It does not reset blindTimer, so the
                // delay still ends once.
                trigger = "9sTrue";
                Hints[8] = "";
                timer = 2;
                blind.flag = true;
                blindTimerFlag = true;
            }
        }
        // The keypad code is matched against the display text. Clearing TextString makes the match
        // happen only once, and is2513 then blocks the keypad branches. Hints[9] is blanked.
        if (TextString == "2513"){
            Hints[9] = "";
            isShutterOpen = true;
            TextString = "";
            is2513 = true;
            audioSource.clip = tenkeyUnlockedAudio;
            audioSource.Play();
        }
        if (isShutterOpen == true){
            // Runs in the same frame as the code match because it comes later in Update. It starts
            // the ShutterOpen trigger and drops the one-frame signal.
            ShutterOpen = true;
            isShutterOpen = false;
            trigger = "ShutterOpen";
            timer = 2;
            blind.flag = true;
            blindTimerFlag = true;
        }
        // The lights are on only when the lamp button is on and the bulb is fitted, and off
        // whenever the button is off. With the button on but no bulb they keep their previous
        // state, which is off from Start.
        if (boolLampButton == true && isLightSet == true){
            cookieLight.SetActive(true);
            cookiePointLight.SetActive(true);
        } else if (boolLampButton == false){
            cookieLight.SetActive(false);
            cookiePointLight.SetActive(false);
        }
        if (cookieLightRotateSwitch == true){
            // Scaled by Time.deltaTime, so the spin rate does not depend on frame rate.
            cookieLight.transform.Rotate(0.0f,0.0f,10.0f * Time.deltaTime);
        }

        if (transitionTimerFlag == true){
            // Counts down only after the door opens; the scene load replaces this object.
            transitionTimer -= Time.deltaTime;
            if (transitionTimer <= 0.0f){
                Application.LoadLevel("ROOM");
            }
        }
        if (timerFlag == true){
            // Message expiry clears the text and the blind and re-arms the timer at 2 for the next
            // message.
            timer -= Time.deltaTime;
            if (timer <= 0.0f){
                timerFlag = false;
                GUIText.text = "";
                blind.flag = false;
                timer = 2.0f;
            }
        }
        if (blindTimerFlag == true){
            // When the one-second delay expires, the named effect is applied. The flags are then
            // switched so the result message shows for about two more seconds.
            blindTimer -= Time.deltaTime;

            if (blindTimer <= 0.0f){
                if (trigger == "DrawWater"){
                    // The empty cup is replaced by the filled cup in the same slot 1. selectedItem
                    // follows it, so the filled cup stays selected for washing the floor.
                    audioSource.clip = waterSound;
                    audioSource.Play();
                    Debug.Log("Water");
                    Destroy(Kitchen_CupIcon);
                    Destroy(Kitchen_CupDetail);
                    Kitchen_CupWithWaterIcon.SetActive(true);
                    GotItems[1] = "Kitchen_CupWithWater";
                    selectedItem = "Kitchen_CupWithWater";
                    GUIText.text = "水をカップに入れた。";
                    Hints[0] = "";

                    
                    trigger = "";
                }
                else if (trigger == "BenchFix"){

                    // The drill is used up: its icon and close-up are destroyed, slot 0 is
                    // cleared, its background is returned to normal and the selection is cleared.
                    // The broken chair is then swapped for the repaired one.
                    audioSource.clip = drillSound;
                    audioSource.Play();
                    Debug.Log("fix");
                    Destroy(drillIcon);
                    Destroy(drillDetail);
                    Background01.SetActive(true);
                    darkBackground01.SetActive(false);
                    // drillをGotItemsから消す
                    GotItems[0] = "";
                    selectedButton = "";
                    selectedItem = "";
                    parkchair_D1.SetActive(false);
                    // flagを立てる
                    parkchair.SetActive(true);
                    GUIText.text = "工具を使ってベンチを修理した。";
                    Hints[2] = "";

                    
                    trigger = "";
                }
                else if (trigger == "MoveBench"){
                    // The chair and its tap collider move together. Compared with MoveBenchBack
                    // they differ only in z: the chair shifts 2.5 units (−4.005872 against
                    // −6.505872). The camera then returns to "Initial", and the bench's entry
                    // collider is re-enabled because no downward flick happens here.
                    audioSource.clip = moveBenchSound;
                    audioSource.Play();
                    Debug.Log("Move Bench");
                    isChairMoved = true;
                    // メッシュをClickColliderと共に前に動かす。
                    parkchair.transform.position = new Vector3(-2.782747f,0.004173636f,-4.005872f);
                    BenchFixCollider.transform.position = new Vector3(-2.826786f,0.4693762f,-4.395002f);
                    transform.position = InitialPosition;
                    transform.rotation = Quaternion.identity;
                    transform.rotation 
                            = Quaternion.AngleAxis(proximateRotation.x,Xaxis) 
                            * Quaternion.AngleAxis(proximateRotation.y,Yaxis)
                            * Quaternion.AngleAxis(proximateRotation.z,Zaxis);
                    currentPosition = "Initial";
                    BrokenBenchFrontCollider.SetActive(true);

                    GUIText.text = "ベンチを前へ動かした。";
                    Hints[3] = "";
                    
                    trigger = "";
                }
                else if (trigger == "MoveBenchBack"){
                    // Tapped from "Initial", so the camera is not moved. The chair and collider
                    // return to the z values that pair with MoveBench's, and no hint changes.
                    audioSource.clip = moveBenchSound;
                    audioSource.Play();
                    Debug.Log("Move Bench");
                    isChairMoved = false;
                    // メッシュをClickColliderと共に後ろに動かす。
                    parkchair.transform.position = new Vector3(-2.782747f,0.004173636f,-6.505872f);
                    BenchFixCollider.transform.position = new Vector3(-2.826786f,0.4693762f,-6.469025f);
                    

                    GUIText.text = "ベンチを後ろへ動かした。";
                }
                else if (trigger == "WashFloor"){
                    // The filled cup is used up. Showing the number decals and hiding the dirt
                    // decals reveals what was under the dirt.
                    audioSource.clip = washSound;
                    audioSource.Play();
                    Debug.Log("Wash");
                    Destroy(Kitchen_CupWithWaterIcon);
                    Destroy(Kitchen_CupWithWaterDetail);
                    GotItems[1] = "";
                    selectedButton = "";
                    selectedItem = "";
                    Background02.SetActive(true);
                    darkBackground02.SetActive(false);
                    numberDecals.SetActive(true);
                    dirtDecals.SetActive(false);

                    GUIText.text = "水で汚れを洗い流した。";
                    Hints[1] = "";

                    
                    trigger = "";
                }
                else if (trigger == "SetBulb"){
                    // Fitting the bulb sets isLightSet, which enables both lamp switches and lets
                    // the lamp button light cookieLight.
                    audioSource.clip = setBulbAudio;
                    audioSource.Play();
                    Debug.Log("Set lightBulb");
                    isLightSet = true;
                    Destroy(lightBulbIcon);
                    Destroy(lightBulbDetail);
                    GotItems[3] = "";
                    selectedItem = "";
                    selectedButton = "";
                    Background04.SetActive(true);
                    darkBackground04.SetActive(false);

                    setLightBulb.SetActive(true);

                    GUIText.text = "電球を取り付けた。";
                    Hints[6] = "";

                    
                    trigger = "";
                    
                }
                else if (trigger == "SetFilm"){
                    // The film changes cookieLight's cookie texture, so the pattern it casts
                    // changes once the light is on.
                    audioSource.clip = setFilmAudio;
                    audioSource.Play();
                    Debug.Log("Set Film");
                    // Cookieを変える。
                    cookieLight.light.cookie = lightCookie;
                    Destroy(filmIcon);
                    Destroy(filmDetail);
                    GotItems[2] = "";
                    selectedButton = "";
                    selectedItem = "";   
                    Background03.SetActive(true);
                    darkBackground03.SetActive(false);
                    setFilm.SetActive(true);
                    GUIText.text = "フィルムを取り付けた。";
                }
                else if (trigger == "ShutterOpen"){
                    // The shutter becomes tappable and is moved by a fixed position to show it
                    // open. The camera returns to "Initial", and the second lightmap set replaces
                    // the first.
                    ShutterCollider.SetActive(true);



                    GameObject.Find("Shutter").transform.position = new Vector3(-1.0f,0.25f,6.0f);

                    audioSource.clip = shutterAudio;
                    audioSource.Play();

                    transform.position = InitialPosition;
                    transform.rotation = Quaternion.identity;
                    transform.rotation 
                            = Quaternion.AngleAxis(proximateRotation.x,Xaxis) 
                            * Quaternion.AngleAxis(proximateRotation.y,Yaxis)
                            * Quaternion.AngleAxis(proximateRotation.z,Zaxis);
                    currentPosition = "Initial";

                    LightmapSettings.lightmaps = secoundLightMaps;
                }
                else if (trigger == "9sTrue"){
                    // Clearing is9sTrue stops the drawing, checking and flick reset of the puzzle,
                    // so the solved trigger can fire only this once. Starting the rotation makes
                    // cookieLight spin.
                    is9sTrue = false;
                    audioSource.clip = _9ButtonsUnlockedAudio;
                    audioSource.Play();
                    cookieLightRotateSwitch = true;

                    transform.position = InitialPosition;
                    transform.rotation = Quaternion.identity;
                    transform.rotation 
                            = Quaternion.AngleAxis(proximateRotation.x,Xaxis) 
                            * Quaternion.AngleAxis(proximateRotation.y,Yaxis)
                            * Quaternion.AngleAxis(proximateRotation.z,Zaxis);
                    currentPosition = "Initial";
                }
                else if (trigger == "TurnOnLight"){
                    // Takes effect on the next frame, because the light block runs earlier in
                    // Update than this one.
                    boolLampButton = true;
                }
                else if (trigger == "TurnOnRotate"){
                    cookieLightRotateSwitch = true;
                }
                // Handover: the delay ends, the message timer starts and the delay is re-armed at
                // one second for the next action.
                blindTimerFlag = false;
                timerFlag = true;
                blindTimer = 1.0f;
            }
        }
	}

    /// <summary>
    /// Click handler for the inventory and key buttons; UIButton.current gives the name of the
    /// pressed button. Inventory buttons work in two taps: the first selects the slot, and a second
    /// tap on the same slot opens its close-up. Empty slots only play a sound. Nothing happens
    /// while the hint or how-to-play panel is open.
    /// </summary>
    public void OnClick(){

        if (isHint == false && isHowToPlay == false){

        Debug.Log(UIButton.current.name);
        if (UIButton.current.name == "ItemButton01"
            && GotItems[0] != "") {
            Debug.Log(GotItems[0]);
            // First tap on a slot returns the previously selected background pair to normal,
            // darkens this one and copies the slot's content into selectedItem, which the tap
            // branches in Update compare.
            if (selectedButton != "ItemButton01")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                // 選択する前に他のボタンが選択されていた時、そちら側のbackgroundだけを無効にする。
                if (selectedButton == "ItemButton02")
                {
                    Background02.SetActive(true);
                    darkBackground02.SetActive(false);
                }
                else if (selectedButton == "ItemButton03")
                {
                    Background03.SetActive(true);
                    darkBackground03.SetActive(false);
                }
                else if (selectedButton == "ItemButton04")
                {
                    Background04.SetActive(true);
                    darkBackground04.SetActive(false);
                }
                else if (selectedButton == "ItemButton05")
                {
                    Background05.SetActive(true);
                    darkBackground05.SetActive(false);
                }
                Background01.SetActive(false);
                darkBackground01.SetActive(true);
                selectedButton = "ItemButton01";
                selectedItem = GotItems[0];
            }
            else if (selectedButton == "ItemButton01")
            {
                
                // Second tap hides any open close-up before showing this one. The return view is
                // saved only when not already in "Detail", so moving between close-ups still
                // returns to the original viewpoint.
                if (currentDetail != null)
                {
                    currentDetail.SetActive(false);
                }
                if (GotItems[0] == "drill"){
                    drillDetail.SetActive(true);
                    GUIText.text = "電動工具だ。";
                    timerFlag = true;
                    timer = 2;
                    currentDetail = drillDetail;
                }
                
                if (currentPosition != "Detail"){
                    setCurrentPosition = currentPosition;
                    UIAudioSource.clip = detailAudio;
                    UIAudioSource.Play();
                }
                currentPosition = "Detail";
            }
        }
        else if (UIButton.current.name == "ItemButton01"
            && GotItems[0] == "") {
            // An empty slot only plays the empty-select sound and leaves the selection unchanged.
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }


        else if (UIButton.current.name == "ItemButton02"
            && GotItems[1] != "") {
            Debug.Log(GotItems[1]);
            if (selectedButton != "ItemButton02")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                if (selectedButton == "ItemButton01")
                {
                    Background01.SetActive(true);
                    darkBackground01.SetActive(false);
                }
                else if (selectedButton == "ItemButton03")
                {
                    Background03.SetActive(true);
                    darkBackground03.SetActive(false);
                }
                else if (selectedButton == "ItemButton04")
                {
                    Background04.SetActive(true);
                    darkBackground04.SetActive(false);
                }
                else if (selectedButton == "ItemButton05")
                {
                    Background05.SetActive(true);
                    darkBackground05.SetActive(false);
                }
                Background02.SetActive(false);
                darkBackground02.SetActive(true);
                selectedButton = "ItemButton02";
                selectedItem = GotItems[1];
            }
            else if (selectedButton == "ItemButton02")
            {

                if (currentDetail != null)
                {
                    currentDetail.SetActive(false);
                }
                // Slot 1 holds either cup; the close-up and message follow whichever is there now.
                if (GotItems[1] == "Kitchen_Cup"){
                    Kitchen_CupDetail.SetActive(true);
                    GUIText.text = "コップだ。";
                    timerFlag = true;
                    timer = 2;
                    currentDetail = Kitchen_CupDetail;
                }
                else if (GotItems[1] == "Kitchen_CupWithWater"){
                    Kitchen_CupWithWaterDetail.SetActive(true);
                    GUIText.text = "水の入ったコップだ。";
                    timerFlag = true;
                    timer = 2;
                    currentDetail = Kitchen_CupWithWaterDetail;
                }
                if (currentPosition != "Detail"){
                    setCurrentPosition = currentPosition;
                    UIAudioSource.clip = detailAudio;
                    UIAudioSource.Play();
                }
                currentPosition = "Detail";
            }
        }
        else if (UIButton.current.name == "ItemButton02"
            && GotItems[1] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }


        else if (UIButton.current.name == "ItemButton03"
            && GotItems[2] != "") {
            Debug.Log(GotItems[2]);
            if (selectedButton != "ItemButton03")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                if (selectedButton == "ItemButton02")
                {
                    Background02.SetActive(true);
                    darkBackground02.SetActive(false);
                }
                else if (selectedButton == "ItemButton01")
                {
                    Background01.SetActive(true);
                    darkBackground01.SetActive(false);
                }
                else if (selectedButton == "ItemButton04")
                {
                    Background04.SetActive(true);
                    darkBackground04.SetActive(false);
                }
                else if (selectedButton == "ItemButton05")
                {
                    Background05.SetActive(true);
                    darkBackground05.SetActive(false);
                }
                Background03.SetActive(false);
                darkBackground03.SetActive(true);
                selectedButton = "ItemButton03";
                selectedItem = GotItems[2];
            }
            else if (selectedButton == "ItemButton03")
            {
                
                if (currentDetail != null)
                {
                    currentDetail.SetActive(false);
                }
                if (GotItems[2] == "film"){
                    filmDetail.SetActive(true);
                    GUIText.text = "セロハンのフィルムのようだ。";
                    timerFlag = true;
                    timer = 2;
                    currentDetail = filmDetail;
                }
                if (currentPosition != "Detail"){
                    setCurrentPosition = currentPosition;
                    UIAudioSource.clip = detailAudio;
                    UIAudioSource.Play();
                }
                currentPosition = "Detail";
            }
        }
        else if (UIButton.current.name == "ItemButton03"
            && GotItems[2] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }


        else if (UIButton.current.name == "ItemButton04"
            && GotItems[3] != "") {
            
            Debug.Log(GotItems[3]);
            if (selectedButton != "ItemButton04")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                if (selectedButton == "ItemButton02")
                {
                    Background02.SetActive(true);
                    darkBackground02.SetActive(false);
                }
                else if (selectedButton == "ItemButton03")
                {
                    Background03.SetActive(true);
                    darkBackground03.SetActive(false);
                }
                else if (selectedButton == "ItemButton01")
                {
                    Background01.SetActive(true);
                    darkBackground01.SetActive(false);
                }
                else if (selectedButton == "ItemButton05")
                {
                    Background05.SetActive(true);
                    darkBackground05.SetActive(false);
                }
                Background04.SetActive(false);
                darkBackground04.SetActive(true);
                selectedButton = "ItemButton04";
                selectedItem = GotItems[3];
            }
            else if (selectedButton == "ItemButton04")
            {
                
                if (currentDetail != null)
                {
                    currentDetail.SetActive(false);
                }
                if (GotItems[3] == "lightBulb"){
                    lightBulbDetail.SetActive(true);
                    GUIText.text = "電球だ。";
                    timerFlag = true;
                    timer = 2;
                    currentDetail = lightBulbDetail;
                }
                if (currentPosition != "Detail"){
                    setCurrentPosition = currentPosition;
                    UIAudioSource.clip = detailAudio;
                    UIAudioSource.Play();
                }
                currentPosition = "Detail";
                
            }
        }
        else if (UIButton.current.name == "ItemButton04"
            && GotItems[3] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }


        else if (UIButton.current.name == "ItemButton05"
            && GotItems[4] != "") {
            Debug.Log(GotItems[4]);
            if (selectedButton != "ItemButton05")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                if (selectedButton == "ItemButton02")
                {
                    Background02.SetActive(true);
                    darkBackground02.SetActive(false);
                }
                else if (selectedButton == "ItemButton03")
                {
                    Background03.SetActive(true);
                    darkBackground03.SetActive(false);
                }
                else if (selectedButton == "ItemButton04")
                {
                    Background04.SetActive(true);
                    darkBackground04.SetActive(false);
                }
                else if (selectedButton == "ItemButton01")
                {
                    Background01.SetActive(true);
                    darkBackground01.SetActive(false);
                }
                Background05.SetActive(false);
                darkBackground05.SetActive(true);
                selectedButton = "ItemButton05";
                selectedItem = GotItems[4];
            }
            else if (selectedButton == "ItemButton05")
            {
                // A second tap on slot 5 only plays the detail sound; no close-up is opened.
                UIAudioSource.clip = detailAudio;
                UIAudioSource.Play();
            }
        }
        else if (UIButton.current.name == "ItemButton05"
            && GotItems[4] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }

        

        else if (UIButton.current.name == "KeyButton01"
            && GotKeys[0] != "") {
            
            // Selecting a key darkens its background and sets the other four back to normal.
            // Tapping the key that is already selected does nothing.
            if (selectedKeyButton != "KeyButton01")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                keyBackground01.SetActive(false);
                keyDarkBackground01.SetActive(true);
                keyBackground02.SetActive(true);
                keyDarkBackground02.SetActive(false);
                keyBackground03.SetActive(true);
                keyDarkBackground03.SetActive(false);
                keyBackground04.SetActive(true);
                keyDarkBackground04.SetActive(false);
                keyBackground05.SetActive(true);
                keyDarkBackground05.SetActive(false);
                selectedKeyButton = "KeyButton01";
                selectedKey = GotKeys[0];
                // Keys 1 and 2 show a short description for two seconds; keys 3 to 5 set the
                // selection without a message.
                GUIText.text = "歯ブラシから作った黄緑の鍵だ。";
                timer = 2;
                timerFlag = true;
            }
            
        }
        else if (UIButton.current.name == "KeyButton01"
            && GotKeys[0] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }
        else if (UIButton.current.name == "KeyButton02"
            && GotKeys[1] != "") {
            
            if (selectedKeyButton != "KeyButton02")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                keyBackground01.SetActive(true);
                keyDarkBackground01.SetActive(false);
                keyBackground02.SetActive(false);
                keyDarkBackground02.SetActive(true);
                keyBackground03.SetActive(true);
                keyDarkBackground03.SetActive(false);
                keyBackground04.SetActive(true);
                keyDarkBackground04.SetActive(false);
                keyBackground05.SetActive(true);
                keyDarkBackground05.SetActive(false);
                selectedKeyButton = "KeyButton02";
                selectedKey = GotKeys[1];
                GUIText.text = "ガレージで入手した赤の鍵だ。";
                timer = 2;
                timerFlag = true;
            }
            
        }
        else if (UIButton.current.name == "KeyButton02"
            && GotKeys[1] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }
        else if (UIButton.current.name == "KeyButton03"
            && GotKeys[2] != "") {
            
            if (selectedKeyButton != "KeyButton03")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                keyBackground01.SetActive(true);
                keyDarkBackground01.SetActive(false);
                keyBackground02.SetActive(true);
                keyDarkBackground02.SetActive(false);
                keyBackground03.SetActive(false);
                keyDarkBackground03.SetActive(true);
                keyBackground04.SetActive(true);
                keyDarkBackground04.SetActive(false);
                keyBackground05.SetActive(true);
                keyDarkBackground05.SetActive(false);
                selectedKeyButton = "KeyButton03";
                selectedKey = GotKeys[2];
            }
            
        }
        else if (UIButton.current.name == "KeyButton03"
            && GotKeys[2] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }
        else if (UIButton.current.name == "KeyButton04"
            && GotKeys[3] != "") {

            if (selectedKeyButton != "KeyButton04")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                keyBackground01.SetActive(true);
                keyDarkBackground01.SetActive(false);
                keyBackground02.SetActive(true);
                keyDarkBackground02.SetActive(false);
                keyBackground03.SetActive(true);
                keyDarkBackground03.SetActive(false);
                keyBackground04.SetActive(false);
                keyDarkBackground04.SetActive(true);
                keyBackground05.SetActive(true);
                keyDarkBackground05.SetActive(false);
                selectedKeyButton = "KeyButton04";
                selectedKey = GotKeys[3];
            }
            
        }
        else if (UIButton.current.name == "KeyButton04"
            && GotKeys[3] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }
        else if (UIButton.current.name == "KeyButton05"
            && GotKeys[4] != "") {
            
            if (selectedKeyButton != "KeyButton05")
            {
                UIAudioSource.clip = selectAudio;
                UIAudioSource.Play();
                keyBackground01.SetActive(true);
                keyDarkBackground01.SetActive(false);
                keyBackground02.SetActive(true);
                keyDarkBackground02.SetActive(false);
                keyBackground03.SetActive(true);
                keyDarkBackground03.SetActive(false);
                keyBackground04.SetActive(true);
                keyDarkBackground04.SetActive(false);
                keyBackground05.SetActive(false);
                keyDarkBackground05.SetActive(true);
                selectedKeyButton = "KeyButton05";
                selectedKey = GotKeys[4];
                }
                
             
        }
        else if (UIButton.current.name == "KeyButton05"
            && GotKeys[4] == "") {
            UIAudioSource.clip = nullSelectAudio;
            UIAudioSource.Play();
        }
        }
    }

    public void ChooseHint(){

        // Takes the first non-empty entry of Hints, scanning from index 0. Example: once the water
        // is drawn and the floor washed, Hints[0] and Hints[1] are empty, so Hints[2] is shown.
        Hint = "";
        int i = 0;
        while (Hint == ""){
            if (Hints[i] != ""){
                Hint = Hints[i];
            }
            i++;
        }

        hintLabel.text = Hint;
        
    }

    public void DetailOnClick(){
        // Only logs; close-ups are opened by OnClick instead.
        Debug.Log("DetailOnClick");

    }

    public void HintOnClick(){
        // Toggles the hint flag. While it is true, Update ignores gestures and OnClick ignores the
        // inventory and key buttons.
        if (isHint == false){
            isHint = true;
        } else if (isHint == true){
            isHint = false;
        }
    }

    public void HowToPlayOnClick(){
        // Toggles the how-to-play flag, which blocks gestures and button handling in the same way
        // as the hint flag.
        if (isHowToPlay == false){
            isHowToPlay = true;
        } else if (isHowToPlay == true){
            isHowToPlay = false;
        }
    }

    public void SensitivityButtonOnClick(){
        // The first call opens sensitivity mode, which blocks gestures in Update. The second
        // closes it and stores the slider's current value under "SensitivityValue".
        if (isSensitivity == false){
            isSensitivity = true;
        } else if (isSensitivity == true){
            isSensitivity = false;

            PlayerPrefs.SetFloat("SensitivityValue", SensitivitySlider.GetComponent<UISlider>().value);
        }
    }




}
