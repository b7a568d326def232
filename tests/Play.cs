/*
 * Shared helpers for the xUnit tests. They load a level with chosen saved keys, run commands
 * through Host.Run just as the start program does, and read back the state the tests check. The
 * const strings are step-by-step walkthroughs. Each one assumes the item slots and the view that
 * the steps before it leave behind, so tests join them with Do in this order.
 */
using UnityEngine;
using Xunit;

// The stand-ins keep the game's state in statics, as Unity does: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game through the host, as the start command does.
static class Play
{
	// The walkthroughs of ROOM and GARAGE, in steps that later steps rest on.
	public const string Spoon = "tap UnderSofaCollider; tap spoon; swipe down";
	/// <summary>
	/// In the order Spoon, Chisel, Plate, the items fill slots 1, 2 and 3. That is why RockMoved's
	/// ItemButton03 selects the plate.
	/// </summary>
	public const string Chisel = "tap DoorSideCollider; tap chisel; swipe down";
	public const string Plate = "tap ShelfSideCollider; tap IronPlate; swipe down";
	public const string RockMoved = "click ItemButton03; tap RockFrontCollider; tap MoveRockCollider";
	public const string SpoonBroken = "tap PlateFrontCollider; click ItemButton01; tap SpoonOpenCollider; tap spoonAtPlate; swipe down";
	public const string BoxOpened = "tap RightShelfCollider; tap BoxLocked; tap BoxLocked; tap BoxUnlocked; tap hammer; tap brush; swipe down";
	public const string ButtonBox = "tap LeftShelfCollider; tap ButtonBoxOnShelfCollider; tap ButtonRight; tap ButtonCenter; tap ButtonRight; tap ButtonLeft; tap ButtonCenter; tap wire; swipe down";
	public const string Lighter = "click ItemButton04; tap RightSideSofaCollider; tap lighter; swipe down";
	public const string Spray = "tap PlugCollider; click ItemButton02; tap Socket; tap spray; swipe down";
	public const string FloorBroken = "click ItemButton01; tap RockFrontCollider; tap PlateFrontCollider; tap PlateFrontCollider";
	/// <summary>
	/// Most steps end with "swipe down", which brings the player back to the start view so that the
	/// next step's taps work from there.
	/// </summary>
	public const string OilRefilled = "click ItemButton04; click ItemButton04; click ItemButton05; click detail; swipe left; swipe down";
	public const string LimeKey = "tap RockFrontCollider; tap RockDetailCollider; tap emptypattern; click ItemButton03; click ItemButton03; click ItemButton04; click detail; click ItemButton01; tap filledpattern; swipe left; swipe down";

	public const string Shelf = "tap ShelfFrontCollider; tap drill; tap Kitchen_Cup; swipe down";
	public const string Water = "click ItemButton02; tap PotFrontCollider; tap WaterCollider; swipe down";
	public const string Wash = "tap SignDecalFrontCollider; tap SignDecalFrontCollider; swipe down";
	public const string Bench = "click ItemButton01; tap BrokenBenchFrontCollider; tap BenchFixCollider; tap BenchFixCollider";
	public const string Aircon = "tap AirconFrontCollider; tap film; tap AirconUnderCollider; tap lightBulb; swipe down";
	/// <summary>
	/// After Shelf, Water and Aircon, slot 3 holds the film and slot 4 the bulb. Lamp clicks those
	/// slots by number.
	/// </summary>
	public const string Lamp = "tap lamp; click ItemButton04; tap lamp; click ItemButton03; tap lamp; swipe down";
	public const string LampOn = "tap lampSwitch; tap button10; swipe down";
	public const string NineLit = "tap 9s; tap button1; tap button2; tap button3; tap button4; tap button7; tap button8";
	public const string Shutter = "tap Cube; tap Cube2; tap Cube5; tap Cube1; tap Cube3";

	// Loads a level with nothing saved but the given keys, such as "Key1=LimeKey".
	public static void Level (string level, params string[] saved)
	{
		// Saved values are kept for the whole run, so they must be cleared here, or one test's
		// saved keys would carry into the next.
		PlayerPrefs.DeleteAll ();
		foreach (string pair in saved) {
			// Each pair is split at '='. For example, "Key1=LimeKey" saves "LimeKey" under "Key1".
			// A pair with no '=' throws, because index 1 does not exist. Only strings can be saved
			// this way.
			PlayerPrefs.SetString (pair.Split ('=') [0], pair.Split ('=') [1]);
		}
		Host.Load (level);
	}

	// Runs commands, separated by ';', and answers the last line printed.
	public static string Do (params string[] scripts)
	{
		string status = null;
		foreach (string script in scripts) {
			// Pieces after a ';' keep their leading space, as in " tap spoon", and are passed to
			// Host.Run as they are.
			foreach (string command in script.Split (';')) {
				status = Host.Run (command);
				// The test fails at the first command whose printed status contains "error".
				Assert.DoesNotContain ("error", status);
			}
		}
		// Only the last command's status is returned. With no scripts, the result is null.
		return status;
	}

	public static ItemManager Room { get { return Host.MainCamera.GetComponent<ItemManager> (); } }

	public static GarageItemManager Garage { get { return Host.MainCamera.GetComponent<GarageItemManager> (); } }

	public static string Message { get { return Host.Objects ["Text"].GetComponent<GUIText> ().text; } }

	public static string Hint { get { return Host.Objects ["hintCardLabel"].GetComponent<UILabel> ().text; } }

	public static float Turn { get { return Host.MainCamera.transform.localEulerAngles.y; } }

	public static float Blind { get { return Host.Objects ["Blind"].GetComponent<Dialog> ().alpha; } }

	// Whether the object is in the level and active.
	public static bool Shown (string name)
	{
		// GameObject.Find sees only active objects in the scene, so this is false both for
		// destroyed objects and for deactivated ones.
		return GameObject.Find (name) != null;
	}
}
