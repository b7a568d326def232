// The host's part, done in code in place of Unity, the scenes and NGUI: it builds a level's
// named objects with their components, runs frames, and turns commands into touches and
// button clicks. No scene file is read: the lists below are the objects the scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// One frame is a thirtieth of a second. Wait and Touch count time in whole frames of this
	/// length.
	/// </summary>
	public const float FrameTime = 1f / 30f;
	// The time a command takes, as a player's finger does: the game runs on meanwhile.
	public const float CommandTime = 1.5f;

	/// <summary>
	/// These objects are made in every level but ENDING. The names are split on single spaces, so
	/// no name here may contain one; Main Camera is made on its own.
	/// </summary>
	const string Common = "UICamera Text hintCardLabel LimeKeySprite RedKeySprite SwipetoBackLabel"
		+ " 01Background 02Background 03Background 04Background 05Background"
		+ " 01darkBackground 02darkBackground 03darkBackground 04darkBackground 05darkBackground"
		+ " key01Background key02Background key03Background key04Background key05Background"
		+ " key01darkBackground key02darkBackground key03darkBackground key04darkBackground key05darkBackground";
	const string Buttons = "ItemButton01 ItemButton02 ItemButton03 ItemButton04 ItemButton05"
		+ " KeyButton01 KeyButton02 KeyButton03 KeyButton04 KeyButton05";

	/// <summary>
	/// These objects are made with no component, only so that Objects and GameObject.Find can reach
	/// them by name.
	/// </summary>
	const string RoomObjects = "Nobiax_rock1 breakableFloor ButtonBoxLocked ButtonBoxUnlocked"
		+ " spoonIcon driverIcon plateIcon brokenSpoonIcon hammerIcon brushIcon wireIcon lighterIcon oilIcon"
		+ " spoonDetail chiselDetail IronPlateDetail brokenSpoonDetail hammerDetail brushDetail wireDetail"
		+ " lighterDetail brushKeyDetail sprayDetail";
	/// <summary>
	/// Each of these gets a Collider through Tapped, in this order, which fixes its cell on the
	/// screen. DoorCollider takes cell 0 and ButtonLeft cell 29, and BoxUnlocked, added after the
	/// list, takes cell 30.
	/// </summary>
	const string RoomTapped = "DoorCollider UnderSofaCollider RightSideSofaCollider LeftShelfCollider"
		+ " RightShelfCollider DoorSideCollider RockFrontCollider PlugCollider BoxLocked ButtonBoxOnShelfCollider"
		+ " ShelfSideCollider PlateFrontCollider RockDetailCollider emptypattern filledpattern lighter spoon chisel"
		+ " IronPlate hammer brush wire spray MoveRockCollider SpoonOpenCollider spoonAtPlate Socket"
		+ " ButtonRight ButtonCenter ButtonLeft";

	const string GarageObjects = "numberDecals dirtDecals parkchair parkchair_D1 cookiePointLight setFilm"
		+ " setLightBulb drillIcon cupIcon cupWithWaterIcon filmIcon lightBulbIcon drillDetail Kitchen_CupDetail"
		+ " Kitchen_CupWithWaterDetail filmDetail lightBulbDetail Shutter";
	const string GarageTapped = "ShelfFrontCollider PotFrontCollider BrokenBenchFrontCollider AirconFrontCollider"
		+ " AirconUnderCollider SignDecalFrontCollider lamp 9s button1 button2 button3 button4 button5 button6"
		+ " button7 button8 button9 button10 RodFrontCollider ShutterCollider DoorFrontCollider Cube Cube1 Cube2"
		+ " Cube3 Cube4 Cube5 Cube6 Cube7 Cube8 Cube9 lampSwitch lampRotateSwitch drill Kitchen_Cup film"
		+ " lightBulb RedKey WaterCollider BenchFixCollider";

	public static readonly string[] Levels = { "ROOM", "GARAGE", "ENDING" };

	// The loaded level's objects by name, and what its buttons do when clicked.
	public static readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject> ();
	/// <summary>
	/// Keyed by command word, not always by object name: hint, howtoplay, sensitivity, detail and
	/// backcard have no object of that name.
	/// </summary>
	static readonly Dictionary<string, Action> clicks = new Dictionary<string, Action> ();
	/// <summary>
	/// Counts the colliders given a screen area since the last Build, and so picks the next free
	/// cell.
	/// </summary>
	static int tapped;

	public static GameObject MainCamera { get { return Objects ["Main Camera"]; } }

	// The level's manager: the first script on the main camera.
	public static MonoBehaviour Manager { get { return MainCamera.GetComponent<MonoBehaviour> (); } }

	// Loads a level as the game starts it, and runs its first frame.
	public static void Load (string level)
	{
		// Must be set before Load, which calls it. A script's LoadLevel also reaches Build through
		// it at the end of a frame.
		Application.levelLoader = Build;
		Application.Load (level);
		// This first frame runs each script's Start and then its Update once.
		Application.RunFrame (FrameTime);
	}

	static void Build (string level)
	{
		// Build also runs when a script switches level mid-game, so the previous level's names,
		// clicks and cell count are dropped first.
		Objects.Clear ();
		clicks.Clear ();
		tapped = 0;
		// Made in every level, ENDING included, so the slide command works anywhere.
		Make ("Slider").AddComponent<UISlider> ();
		GameObject camera = Make ("Main Camera");
		// ENDING gets only its two scripts and a camera, and none of the Common objects; Status
		// tells it apart by the missing Text.
		if (level == "ENDING") {
			Script<GardenItemManager> (camera);
			Script<GardenCameraBehaviour> (camera);
			camera.AddComponent<Camera> ();
			return;
		}
		// Added to the camera before any other script, so Manager, which takes the first
		// MonoBehaviour, finds it.
		MonoBehaviour manager = level == "ROOM" ? (MonoBehaviour)Script<ItemManager> (camera) : Script<GarageItemManager> (camera);
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		foreach (string name in Common.Split (' ')) {
			Make (name);
		}
		Make ("Blind").AddComponent<Dialog> ();
		// Dialog.Update writes renderer.material.color each frame, so Blind needs this Renderer,
		// and it is added before any frame runs.
		Objects ["Blind"].AddComponent<Renderer> ();
		Objects ["UICamera"].AddComponent<AudioSource> ();
		Objects ["Text"].AddComponent<GUIText> ();
		Objects ["hintCardLabel"].AddComponent<UILabel> ();
		foreach (string name in Buttons.Split (' ')) {
			Make (name).AddComponent<UIButton> ();
			// All ten buttons share the manager's OnClick. During the call, Run sets
			// UIButton.current to the clicked button's UIButton.
			clicks [name] = Handlers (manager, "OnClick");
		}
		// One click runs HintOnClick and then ChooseHint, in that order.
		clicks ["hint"] = Handlers (manager, "HintOnClick", "ChooseHint");
		clicks ["howtoplay"] = Handlers (manager, "HowToPlayOnClick");
		clicks ["sensitivity"] = Handlers (manager, "SensitivityButtonOnClick");
		clicks ["detail"] = Handlers (manager, "DetailOnClick");
		if (level == "ROOM") {
			Script<CameraBehavior> (camera);
			BackCardBehaviour backCard = Make ("BackCard").AddComponent<BackCardBehaviour> ();
			clicks ["backcard"] = backCard.OnClick;
			foreach (string name in RoomObjects.Split (' ')) {
				Make (name);
			}
			foreach (string name in RoomTapped.Split (' ')) {
				// tap looks the component up as Collider, so these and the BoxCollider on
				// BoxUnlocked are all accepted.
				Tapped (Make (name).AddComponent<Collider> ());
			}
			Tapped (Make ("BoxUnlocked").AddComponent<BoxCollider> ());
		} else {
			foreach (string name in GarageObjects.Split (' ')) {
				Make (name);
			}
			foreach (string name in GarageTapped.Split (' ')) {
				Tapped (Make (name).AddComponent<Collider> ());
			}
			for (int i = 1; i <= 10; i++) {
				Objects ["button" + i].AddComponent<Renderer> ();
			}
			Make ("cookieLight").AddComponent<Light> ();
			GameObject tenkeyDisplay = Make ("tenkeyDisplay");
			tenkeyDisplay.AddComponent<TextMesh> ();
			((GarageItemManager)manager).Text = tenkeyDisplay;
		}
	}

	static GameObject Make (string name)
	{
		GameObject gameObject = new GameObject (name);
		Objects [name] = gameObject;
		return gameObject;
	}

	// A script as the scene gives it: its sound clips are set in the inspector (blank here).
	static T Script<T> (GameObject gameObject) where T : MonoBehaviour, new()
	{
		// AddComponent has already set null public string fields to empty. This loop then gives
		// each public AudioClip field a new clip named after the field, replacing any value the
		// script set.
		T script = gameObject.AddComponent<T> ();
		foreach (FieldInfo field in typeof(T).GetFields ()) {
			if (field.FieldType == typeof(AudioClip)) {
				AudioClip clip = new AudioClip ();
				clip.name = field.Name;
				field.SetValue (script, clip);
			}
		}
		return script;
	}

	// Gives a collider a screen area of its own, in rows of 20 cells of 60 pixels.
	static void Tapped (Collider collider)
	{
		// Cells are 50x50 at a 60-pixel pitch, so no two areas overlap. For example, tapped 22
		// lands in row 1, column 2, at (160, 100). With at most 40 colliders, the areas stay
		// inside the 1280x720 screen and away from its centre, where swipes start.
		collider.screenArea = new Rect (40 + tapped % 20 * 60, 40 + tapped / 20 * 60, 50, 50);
		tapped++;
	}

	/// <summary>
	/// Each method is looked up by name on the script's actual type when the click happens. An
	/// exception inside one is logged and the remaining methods still run.
	/// </summary>
	static Action Handlers (MonoBehaviour target, params string[] methods)
	{
		return () => {
			foreach (string method in methods) {
				try {
					target.GetType ().GetMethod (method).Invoke (target, null);
				} catch (TargetInvocationException e) {
					Debug.Log (e.InnerException);
				}
			}
		};
	}

	// Runs frames with no finger on the screen for that many seconds.
	public static void Wait (float seconds)
	{
		// The half-frame margin absorbs float drift, so the seconds are rounded to whole frames.
		// 1.5 s runs 45 frames, and anything under half a frame runs none.
		for (float time = 0f; time < seconds - FrameTime / 2; time += FrameTime) {
			Application.RunFrame (FrameTime);
		}
	}

	static void Frame (Vector2 position, Vector2 delta, TouchPhase phase)
	{
		Touch touch = new Touch ();
		touch.position = position;
		touch.deltaPosition = delta;
		touch.phase = phase;
		// The touch lasts one frame: clearing it afterwards means later frames see touchCount 0.
		Input.touches = new Touch[] { touch };
		Application.RunFrame (FrameTime);
		Input.touches = new Touch[0];
	}

	// A finger that goes down at one point, moves to another and lifts there.
	static void Touch (float x, float y, float dx, float dy)
	{
		// Began and Ended carry a zero delta. Only the Moved frame, sent when there is any
		// movement, carries the whole move at once.
		Frame (new Vector2 (x, y), new Vector2 (0f, 0f), TouchPhase.Began);
		if (dx != 0f || dy != 0f) {
			Frame (new Vector2 (x + dx, y + dy), new Vector2 (dx, dy), TouchPhase.Moved);
		}
		Frame (new Vector2 (x + dx, y + dy), new Vector2 (0f, 0f), TouchPhase.Ended);
		// Pads the 2 or 3 touch frames up to CommandTime, so every touch takes 45 frames. A tap is
		// 2 frames plus Wait(1.4333), which runs 43.
		Wait (CommandTime - (dx != 0f || dy != 0f ? 3 : 2) * FrameTime);
	}

	// Does one typed command and answers what the player sees, or an error line.
	public static string Run (string line)
	{
		// Empty entries are dropped, so extra spaces between words are allowed. An argument is
		// only taken when there are exactly two words, so three words end in the unknown-command
		// error.
		string[] words = line.Trim ().Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string argument = words.Length == 2 ? words [1] : null;
		float number;
		// TryParse on a null argument fails, leaving isNumber false. The invariant culture makes
		// 0.5 parse the same everywhere.
		bool isNumber = float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		string command = words.Length == 0 ? "" : words [0];
		if (command == "tap" && argument != null) {
			GameObject target;
			if (!Objects.TryGetValue (argument, out target) || target.GetComponent<Collider> () == null) {
				return "error: there is no " + argument + " to tap in " + Application.loadedLevelName;
			}
			Rect area = target.GetComponent<Collider> ().screenArea;
			Touch (area.x + area.width / 2, area.y + area.height / 2, 0f, 0f);
		} else if (line.Trim () == "swipe down") {
			// Drags from the centre (640, 360) to (640, 260). The whole trimmed line is compared
			// for both swipes, so two spaces between the words make an unknown command.
			Touch (Screen.width / 2, Screen.height / 2, 0f, -100f);
		} else if (line.Trim () == "swipe left") {
			Touch (Screen.width / 2, Screen.height / 2, -100f, 0f);
		} else if (command == "drag" && isNumber) {
			// A positive DX drags right and a negative one left. For example, drag 50 goes from x
			// 640 to 690.
			Touch (Screen.width / 2, Screen.height / 2, number, 0f);
		} else if (command == "click" && argument != null) {
			if (!clicks.ContainsKey (argument)) {
				return "error: there is no button " + argument + " in " + Application.loadedLevelName;
			}
			GameObject button;
			// Command words such as hint have no object, which leaves button null and
			// UIButton.current null for the call.
			Objects.TryGetValue (argument, out button);
			UIButton.current = button == null ? null : button.GetComponent<UIButton> ();
			clicks [argument] ();
			// The handlers have already run, at once and between frames rather than inside one.
			UIButton.current = null;
			Wait (CommandTime);
		} else if (command == "slide" && isNumber) {
			// The value is stored as typed, with no clamping here.
			Objects ["Slider"].GetComponent<UISlider> ().value = number;
			Wait (CommandTime);
		} else if (command == "wait" && isNumber) {
			Wait (number);
		} else {
			return "error: unknown command: " + line.Trim () + " (tap NAME, swipe down, swipe left, drag DX, click BUTTON, slide VALUE, wait SECONDS)";
		}
		return Status ();
	}

	// One line of what the player sees.
	public static string Status ()
	{
		MonoBehaviour manager = Manager;
		string status = Application.loadedLevelName + " | at " + Field (manager, "currentPosition");
		// Only ROOM and GARAGE make Text, so ENDING's line holds just the level, position and
		// turn.
		if (Objects.ContainsKey ("Text")) {
			status += " | message: " + Objects ["Text"].GetComponent<GUIText> ().text.Replace ("\n", " ")
				+ " | hint: " + Objects ["hintCardLabel"].GetComponent<UILabel> ().text.Replace ("\n", " ")
				+ " | items: " + string.Join (",", Array.FindAll ((string[])Field (manager, "GotItems"), s => s != ""))
				+ " | keys: " + string.Join (",", Array.FindAll ((string[])Field (manager, "GotKeys"), s => s != ""))
				+ " | selected: " + Field (manager, "selectedItem") + "/" + Field (manager, "selectedKey")
				+ " | blind: " + Objects ["Blind"].GetComponent<Dialog> ().alpha.ToString ("0.00", CultureInfo.InvariantCulture);
		}
		// The main camera's yaw, in 0..360 as the stub's eulerAngles gives it.
		return status + " | turn: " + MainCamera.transform.localEulerAngles.y.ToString ("0.0", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Reads a public instance field by name from the script's actual type.
	/// </summary>
	static object Field (MonoBehaviour script, string name)
	{
		return script.GetType ().GetField (name).GetValue (script);
	}
}
