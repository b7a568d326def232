/*
 * Checks the GARAGE level, and one ENDING case, by playing commands through Play and then reading
 * the scripts' public state, which objects are active, button colours, messages and saved values.
 * Each test first calls Level, which clears every saved value and loads the level afresh, so no
 * test depends on another. The walkthrough constants are chained in order because each one picks
 * items by slot number.
 */
using UnityEngine;
using Xunit;
using static Play;

public class GarageTests
{
	/// <summary>
	/// The colour comes from the button's Renderer material; the tests below see red after a press
	/// and white after a reset.
	/// </summary>
	static Color ButtonColor (int i)
	{
		return Host.Objects ["button" + i].GetComponent<Renderer> ().material.color;
	}

	[Fact]
	public void TappingASpotWalksThereAndSwipingDownReturns ()
	{
		Level ("GARAGE");
		Do ("tap ShelfFrontCollider");
		Assert.Equal ("ShelfFront", Garage.currentPosition);
		// The last argument is the number of decimal places compared: the ShelfFront view faces 90
		// degrees, and the start view faces 0.
		Assert.Equal (90f, Turn, 2);
		Do ("swipe down");
		Assert.Equal ("Initial", Garage.currentPosition);
		Assert.Equal (0f, Turn, 2);
	}

	[Fact]
	public void SwipingDownResetsTheUnsolvedNineButtons ()
	{
		Level ("GARAGE");
		Do ("tap 9s; tap button1");
		Assert.Equal (Color.red, ButtonColor (1));
		Do ("swipe down; tap 9s");
		Assert.Equal (Color.white, ButtonColor (1));
		// button3 is still red after the reset, so the reset does not turn every button white.
		Assert.Equal (Color.red, ButtonColor (3));
	}

	[Fact]
	public void TheDrillCupFilmAndBulbArePickedUpAndTheCupIsFilledWithWater ()
	{
		Level ("GARAGE");
		// The first click on a slot selects its item, and the second click opens that item's
		// detail view.
		Do (Shelf, "click ItemButton01; click ItemButton01");
		Assert.True (Shown ("drillDetail"));
		Assert.Equal ("電動工具だ。", Message);
		// "swipe left" closes the detail view. Water then turns the cup in slot 2 into
		// Kitchen_CupWithWater, and Aircon adds the film and the bulb to slots 3 and 4, leaving
		// slot 5 empty.
		Do ("swipe left", Water, Aircon);
		Assert.Equal (new string[] { "drill", "Kitchen_CupWithWater", "film", "lightBulb", "" }, Garage.GotItems);
		Assert.True (Shown ("cupWithWaterIcon"));
		Assert.False (Shown ("cupIcon"));
	}

	[Fact]
	public void TheSignIsWashedTheBenchFixedAndMovedAndTheLampFittedAndLit ()
	{
		Level ("GARAGE");
		Do (Shelf, Water, Wash);
		Assert.True (Shown ("numberDecals"));
		Assert.False (Shown ("dirtDecals"));
		Do (Bench);
		Assert.True (Shown ("parkchair"));
		Assert.False (Shown ("parkchair_D1"));
		// Bench returns to the start view by itself, with no closing "swipe down".
		Assert.Equal ("Initial", Garage.currentPosition);
		Do (Aircon, Lamp);
		Assert.True (Shown ("setLightBulb"));
		Assert.True (Shown ("setFilm"));
		Assert.False (Shown ("cookieLight"));
		Do (LampOn);
		Assert.True (Shown ("cookieLight"));
		Assert.Equal (Color.red, Host.Objects ["button10"].GetComponent<Renderer> ().material.color);
	}

	[Fact]
	public void LightingAllNineButtonsTurnsTheLampsPattern ()
	{
		Level ("GARAGE");
		// NineLit taps only six buttons, yet the assertions that follow expect all nine to be red.
		Do (NineLit);
		for (int i = 1; i <= 9; i++) {
			Assert.Equal (Color.red, ButtonColor (i));
		}
		Assert.True (Garage.cookieLightRotateSwitch);
		Assert.Equal ("Initial", Garage.currentPosition);
	}

	[Fact]
	public void TheCode2513OpensTheShutterAndTheRedKeyBehindItOpensTheDoorBackToRoom ()
	{
		// Key1 is saved so that Room.GotKeys can be checked after the level goes back to ROOM.
		Level ("GARAGE", "Key1=LimeKey");
		Do ("tap DoorFrontCollider; tap DoorFrontCollider");
		Assert.Equal ("まだこの部屋の探索が終わっていない！", Message);
		Do ("swipe down", Shutter);
		// Cube1 to Cube5 enter the digits 1 to 5, so Cube2, Cube5, Cube1 and Cube3 show 2513. The
		// first "tap Cube" enters no digit.
		Assert.Equal ("2513", Host.Objects ["tenkeyDisplay"].GetComponent<TextMesh> ().text);
		Assert.True (Shown ("ShutterCollider"));
		Do ("tap ShutterCollider; tap RedKey");
		Assert.Equal ("RedKey", PlayerPrefs.GetString ("Key2"));
		Assert.True (Shown ("RedKeySprite"));
		Do ("swipe down; tap DoorFrontCollider; tap DoorFrontCollider");
		Assert.Equal ("ROOM", Application.loadedLevelName);
		Assert.Equal (new string[] { "LimeKey", "RedKey", "", "", "" }, Room.GotKeys);
	}

	[Fact]
	public void AWrongCodeDoesNotOpenTheShutterAndTheNextFourDigitsStartAnew ()
	{
		Level ("GARAGE");
		Do ("tap Cube; tap Cube1; tap Cube2; tap Cube3; tap Cube4");
		Assert.Equal ("1234", Host.Objects ["tenkeyDisplay"].GetComponent<TextMesh> ().text);
		Assert.False (Shown ("ShutterCollider"));
		// The display already holds 1234 from the first try; the next four presses are enough to
		// open the shutter, with no new "tap Cube".
		Do ("tap Cube2; tap Cube5; tap Cube1; tap Cube3");
		Assert.True (Shown ("ShutterCollider"));
	}

	[Fact]
	public void TheHintCardShowsTheFirstUnsolvedHintAndClosingSensitivitySavesTheSlider ()
	{
		Level ("GARAGE");
		Do ("click hint; tap ShelfFrontCollider");
		// While the hint card is open, the tap does not move the player, and the card shows the
		// first hint.
		Assert.Equal ("器の役目を果たせ", Hint);
		Assert.Equal ("Initial", Garage.currentPosition);
		Do ("click hint", Shelf, Water, "click hint");
		Assert.Equal ("水は洗い流す", Hint);
		Do ("click hint; click sensitivity; slide 0.3; click sensitivity");
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("SensitivityValue"));
	}

	[Fact]
	public void ADragTurnsTheGardenView ()
	{
		Level ("ENDING");
		// A 30-pixel drag turns the ENDING view by the same 50 degrees as it does in ROOM.
		Do ("drag 30");
		Assert.Equal (310f, Turn, 2);
	}
}
