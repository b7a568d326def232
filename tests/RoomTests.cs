/*
 * Checks the ROOM level: the fading blind, turning the view by drag, walking and returning,
 * picking up and selecting items and keys, the puzzles along the walkthrough, and the door that
 * leads to GARAGE or ENDING depending on the chosen key. Tests act only through Play's commands
 * and Host, then read script fields, active objects, messages and saved values. Most tests begin
 * with Level, so saved values from earlier tests never carry over.
 */
using UnityEngine;
using Xunit;
using static Play;

public class RoomTests
{
	[Fact]
	public void TheBlindFadesInAfterTheLevelStartsAndDarkensWhileFlagIsSet ()
	{
		Level ("ROOM");
		// Just after loading, the blind is nearly opaque. One second later it is fully clear.
		Assert.InRange (Blind, 0.9f, 1f);
		Host.Wait (1f);
		Assert.Equal (0f, Blind);
		Host.Objects ["Blind"].GetComponent<Dialog> ().flag = true;
		// With flag set, the blind darkens from 0 to about 0.5 in half a second, so roughly one
		// unit of alpha per second.
		Host.Wait (0.5f);
		Assert.InRange (Blind, 0.45f, 0.55f);
		// The alpha the script reports matches the alpha of the blind's own material colour.
		Assert.Equal (Blind, Host.Objects ["Blind"].GetComponent<Renderer> ().material.color.a);
	}

	[Fact]
	public void ADragTurnsTheView ()
	{
		Level ("ROOM");
		// A 50-degree turn to the left is read back in the 0 to 360 range as 310.
		Do ("drag 30");
		// 30 pixels at 0.8 x 62.5 degrees a pixel a second, in one frame of 1/30 s.
		Assert.Equal (310f, Turn, 2);
	}

	[Fact]
	public void TheTurnsSpeedFollowsTheSavedSliderAndIsOneAtZero ()
	{
		// PlayerPrefs is set directly here because Level can save only strings, while the
		// sensitivity is stored as a float.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetFloat ("SensitivityValue", 0.4f);
		Host.Load ("ROOM");
		Do ("drag 30");
		// At 0.4, the same drag turns 30 × 0.4 × 62.5 / 30 = 25 degrees, so the view faces 360 −
		// 25 = 335.
		Assert.Equal (335f, Turn, 2);
		Do ("slide 0; drag 30");
		// After "slide 0", the same 30-pixel drag turns the view by only one degree, from 335 to
		// 334.
		Assert.Equal (334f, Turn, 2);
	}

	[Fact]
	public void TheViewDoesNotTurnWhileAPanelIsOpenOrAwayFromTheStartView ()
	{
		Level ("ROOM");
		foreach (string panel in new string[] { "hint", "howtoplay", "sensitivity", "backcard" }) {
			// Each panel is opened, dragged on, then closed again, so the next panel starts from a
			// closed state.
			Do ("click " + panel, "drag 30", "click " + panel);
			Assert.Equal (0f, Turn, 2);
		}
		Do ("tap DoorCollider; drag 30");
		// At the Door spot the view faces 180 degrees, and a drag leaves it there.
		Assert.Equal (180f, Turn, 2);
	}

	[Fact]
	public void TappingASpotWalksThereAndSwipingDownReturnsToTheTurnedStartView ()
	{
		Level ("ROOM");
		Do ("drag 30; tap DoorCollider");
		Assert.Equal ("Door", Room.currentPosition);
		Assert.True (Host.MainCamera.transform.position == new Vector3 (0f, 1.5f, -3.25f));
		Assert.Equal (180f, Turn, 2);
		Do ("swipe down");
		Assert.Equal ("Initial", Room.currentPosition);
		// The turn made before walking to the door is restored on the way back.
		Assert.Equal (310f, Turn, 2);
	}

	[Fact]
	public void PickingUpAnItemShowsItsIconAndAMessageThatClearsAfterTwoSeconds ()
	{
		Level ("ROOM");
		Do ("tap UnderSofaCollider; tap spoon");
		Assert.Equal ("spoon", Room.GotItems [0]);
		Assert.True (Shown ("spoonIcon"));
		Assert.False (Shown ("spoon"));
		Assert.Equal ("スプーンを手に入れた。", Message);
		// Together, the two waits bracket the moment when the message clears: it is still shown
		// after 0.4 seconds and gone 0.2 seconds later.
		Do ("wait 0.4");
		Assert.Equal ("スプーンを手に入れた。", Message);
		Do ("wait 0.2");
		Assert.Equal ("", Message);
	}

	[Fact]
	public void AnItemButtonSelectsThenShowsTheDetailAndAKeyButtonSelectsTheKey ()
	{
		// The saved Key1 appears in the first key slot, so KeyButton01 has a key to select.
		Level ("ROOM", "Key1=LimeKey");
		Do (Spoon, "click ItemButton01");
		Assert.Equal ("spoon", Room.selectedItem);
		Assert.True (Shown ("01darkBackground"));
		Do ("click ItemButton01");
		Assert.Equal ("Detail", Room.currentPosition);
		Assert.True (Shown ("spoonDetail"));
		Assert.Equal ("普通のスプーンだ。", Message);
		Do ("swipe left");
		Assert.Equal ("Initial", Room.currentPosition);
		Assert.False (Shown ("spoonDetail"));
		Do ("click KeyButton01");
		Assert.Equal ("LimeKey", Room.selectedKey);
		Assert.Equal ("歯ブラシから作った黄緑の鍵だ。", Message);
	}

	[Fact]
	public void AnEmptySlotPlaysTheEmptySoundAndSelectsNothing ()
	{
		Level ("ROOM");
		AudioSource ui = Host.Objects ["UICamera"].GetComponent<AudioSource> ();
		foreach (string button in new string[] { "ItemButton02", "KeyButton02" }) {
			// The clip is cleared before each click so that the assertion sees only the sound that
			// this click played.
			ui.clip = null;
			Do ("click " + button);
			Assert.Equal ("nullSelectAudio", ui.clip.name);
		}
		Assert.Equal ("", Room.selectedItem);
		Assert.Equal ("", Room.selectedKey);
		Assert.False (Shown ("02darkBackground"));
		Assert.False (Shown ("key02darkBackground"));
	}

	[Fact]
	public void ChoosingAKeyBetweenTwoItemsLeavesOneItemSelectedAndTheSecondTapShowsTheDetail ()
	{
		Level ("ROOM", "Key1=LimeKey");
		// The key chosen between the two item clicks leaves slot 2 as the only darkened item.
		Do (Spoon, Chisel, "click ItemButton01; click KeyButton01; click ItemButton02");
		Assert.False (Shown ("01darkBackground"));
		Assert.True (Shown ("02darkBackground"));
		// Another key choice between taps does not stop the second tap on the same item from
		// opening its detail view.
		Do ("click KeyButton01; click ItemButton02");
		Assert.Equal ("Detail", Room.currentPosition);
		Assert.True (Shown ("chiselDetail"));
	}

	[Fact]
	public void ItemsAreUsedOnTheRoomWhileTheScreenDims ()
	{
		Level ("ROOM");
		Do (Spoon, Chisel, Plate, RockMoved);
		// The blind is nearly opaque again while the item is being used.
		Assert.InRange (Blind, 0.9f, 1f);
		Assert.Equal ("てこを使って岩を動かした。", Message);
		Assert.True (Host.Objects ["Nobiax_rock1"].transform.position == new Vector3 (-3f, 0.67f, -4.24f));
		// The plate's icon is gone once the rock has been moved.
		Assert.False (Shown ("plateIcon"));
		Do (SpoonBroken);
		Assert.Equal ("brokenSpoon", Room.GotItems [0]);
		Do (BoxOpened);
		Assert.False (Shown ("BoxLocked"));
		// After BoxOpened, the new items fill the first and third slots, and the chisel stays in
		// the second.
		Assert.Equal (new string[] { "hammer", "chisel", "brush", "", "" }, Room.GotItems);
		Do (FloorBroken);
		Assert.False (Shown ("breakableFloor"));
		Do ("swipe down", Spray);
		Assert.False (Shown ("Socket"));
		Assert.Equal ("spray", Room.GotItems [4]);
		// Spray uses up the chisel in slot 2, and the spray goes into slot 5.
		Assert.Equal ("", Room.GotItems [1]);
	}

	[Fact]
	public void TheButtonBoxOpensToRightCenterRightLeftCenter ()
	{
		Level ("ROOM");
		Do (ButtonBox);
		Assert.True (Shown ("ButtonBoxUnlocked"));
		Assert.Equal ("wire", Room.GotItems [3]);
	}

	[Fact]
	public void AWrongPressStartsTheButtonBoxOver ()
	{
		Level ("ROOM");
		Do ("tap LeftShelfCollider; tap ButtonBoxOnShelfCollider");
		// This wrong order does not open the box. The right order that follows opens it without
		// opening the box view again.
		Do ("tap ButtonRight; tap ButtonCenter; tap ButtonLeft; tap ButtonRight; tap ButtonLeft; tap ButtonCenter");
		Assert.False (Shown ("wire"));
		Do ("tap ButtonRight; tap ButtonCenter; tap ButtonRight; tap ButtonLeft; tap ButtonCenter");
		Assert.True (Shown ("wire"));
	}

	[Fact]
	public void TheOilFillsTheLighterWhichMeltsTheBrushIntoTheMouldAndTheHammerKnocksOutTheLimeKey ()
	{
		Level ("ROOM");
		// After OilRefilled, the refilled lighter sits in slot 4 and slot 5 is empty.
		Do (Spoon, Chisel, Plate, RockMoved, SpoonBroken, BoxOpened, ButtonBox, Lighter, Spray, OilRefilled);
		Assert.Equal ("replenishedLighter", Room.GotItems [3]);
		Assert.Equal ("", Room.GotItems [4]);
		Do (LimeKey);
		Assert.False (Shown ("filledpattern"));
		Assert.Equal ("LimeKey", Room.GotKeys [0]);
		// The key is saved as Key1, the same value the GARAGE tests pass to Level to begin with
		// the LimeKey.
		Assert.Equal ("LimeKey", PlayerPrefs.GetString ("Key1"));
		Assert.True (Shown ("LimeKeySprite"));
	}

	[Fact]
	public void TheDoorIsLockedWithoutAKeyAndLeadsToGarageWithTheLimeKeyAndToEndingWithTheRedKey ()
	{
		Level ("ROOM");
		Do ("tap DoorCollider; tap DoorCollider");
		Assert.Equal ("鍵がかかっている。", Message);
		Assert.Equal ("ROOM", Application.loadedLevelName);
		// Each Level call clears the saved values first, so only the key given here is held.
		Level ("ROOM", "Key1=LimeKey");
		Do ("click KeyButton01; tap DoorCollider; tap DoorCollider");
		Assert.Equal ("GARAGE", Application.loadedLevelName);
		Level ("ROOM", "Key2=RedKey");
		Do ("click KeyButton02; tap DoorCollider; tap DoorCollider");
		Assert.Equal ("ENDING", Application.loadedLevelName);
	}

	[Fact]
	public void TheHintCardBlocksTapsAndThePanelsToggleAndClosingSensitivitySavesTheSlider ()
	{
		Level ("ROOM");
		Do ("click hint; tap DoorCollider");
		Assert.True (Room.isHint);
		Assert.Equal ("擬態する床", Hint);
		Assert.Equal ("Initial", Room.currentPosition);
		Do ("click hint; click howtoplay");
		Assert.False (Room.isHint);
		Assert.True (Room.isHowToPlay);
		Do ("click howtoplay; click sensitivity; slide 0.3");
		// The slider value is not saved until the sensitivity panel is closed.
		Assert.False (PlayerPrefs.HasKey ("SensitivityValue"));
		Do ("click sensitivity");
		Assert.False (Room.isSensitivity);
		Assert.Equal (0.3f, PlayerPrefs.GetFloat ("SensitivityValue"));
	}

	[Fact]
	public void TheHintCardSkipsSolvedHints ()
	{
		Level ("ROOM");
		Do (Plate, "click hint");
		// Moving the plate happens before the hint is opened, so the card skips the first hint
		// seen in the test above and shows a later one.
		Assert.Equal ("小さな力で動かせ", Hint);
	}
}
