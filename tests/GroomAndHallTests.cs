/*
 * Plays the groom's dress-up (build index 4) and the party hall (7) through the Play host. Drop
 * clicks an item in the hall's panel and drags it from (4.5, 0) to a place; OpenFogBoard opens the
 * fog machine's board; Fit drags a part to a slot. The groom's picks outlive a restart of his
 * scene, while entering the hall resets its picks.
 */
using UnityEngine;
using Xunit;

public class GroomAndHallTests : Play
{
	[Fact]
	public void GroomClothesChangeTheBoyAndNextUnlocksBuildingTwoAndTheBoyKeepsThem()
	{
		// The shirts page is open from the start, so its item is clicked without its button.
		Start(4, "click Canvas/gridPanel/shirts/2", "click Canvas/pentsButton", "wait 1", "click Canvas/gridPanel/pents/1");
		Assert.Contains("inactive", Show("Canvas/Next"));
		Run("click Canvas/shoesButton", "wait 1", "click Canvas/gridPanel/shoes/2");
		// Shirt 2 shows as the mesh top2 on Boy/top.
		Assert.Contains("mesh top2", Show("Boy/top"));
		Assert.Equal((2, 1, 2), (GroomDressUpScene.selectedShirtNumber_boy, GroomDressUpScene.selectedPentNumber_boy, GroomDressUpScene.selectedShoesNumber_boy));
		Run("click Canvas/Next", "wait 1.1");
		Assert.Equal((2, 1), (Player.scene, PlayerPrefs.GetInt("GroomPart")));
		Assert.Contains("colour (1, 1, 1, 1)", Show("BuildingNo2"));
		// Restarting scene 4 rebuilds the boy with the picked trousers and shoes.
		Start(4, "wait 0.1");
		Assert.Contains("mesh pent1", Show("Boy/pent"));
		Assert.Contains("mesh shoes2", Show("Boy/shoes"));
	}

	void Drop(string item, string place) => Run("click Canvas/Panel/" + item, "down 4.5 0", "move " + place, "up");

	/// <summary>
	/// Clicks the steam machine button, then taps the fog machine at (3.61, -0.6) to open its
	/// board.
	/// </summary>
	void OpenFogBoard() => Run("click Canvas/SteamMachineButton", "wait 1.6", "tap 3.61 -0.6", "wait 1.1");

	void Fit(string part, string slot) => Run("down " + part, "move " + slot, "up", "wait 1.1");

	[Fact]
	public void PartyHallDecoratedInSixWaysShowsNextWhichUnlocksBuildingThree()
	{
		// Only the chosen page's panel is active.
		Start(7, "click Canvas/groundsButton", "wait 1");
		Assert.Contains("inactive", Show("Canvas/Panel/walls"));
		Assert.Contains("active", Show("Canvas/Panel/grounds"));
		Drop("grounds/1", "0 -2.5");
		Assert.Contains("sprite ground1", Show("backGround/stageFloor"));
		Run("click Canvas/wallsButton", "wait 1");
		Drop("walls/2", "-2 0.5");
		Assert.Contains("sprite wall2", Show("backGround/stageWall"));
		Run("click Canvas/ballonsButton", "wait 1");
		Drop("ballons/1", "0 2");
		Assert.Contains("sprite ballons1 colour", Show("backGround/ballons"));
		Run("click Canvas/lightsButton", "wait 1");
		Drop("lights/1", "0 2.8");
		// Bulbs take Color.yellow, whose blue of 0.016 prints rounded to 0.02.
		Assert.Contains("active at (4, 2.5, 0) scale (1, 1, 1) rotation (0, 0, 0) sprite bulb4 colour (1, 0.92, 0.02, 1)", Show("backGround/LightingBulbPlace/bulb4"));
		// Two clicks turn the DJ deck on and off again; the third leaves it on.
		Run("click Canvas/DJButton", "click Canvas/DJButton");
		Assert.False(DecorationOfPartyHall.isSelectDeckOn);
		Run("click Canvas/DJButton");
		Assert.Contains("active", Show("DJSystem"));
		Assert.Equal((2, 1, 1, true, Color.yellow), (DecorationOfPartyHall.selectedWallTextureNo, DecorationOfPartyHall.selectedGroundTextureNo, DecorationOfPartyHall.selectedBallonTexture, DecorationOfPartyHall.isSelectDeckOn, DecorationOfPartyHall.selectedLightColor));
		OpenFogBoard();
		Assert.Contains("inactive", Show("fogMachine"));
		// The parts start at x -3.55 at heights 1.2, 0 and -1.2; Next stays hidden until all three
		// are fitted.
		Fit("-3.55 1.2", "0.5 0.3");
		Fit("-3.55 0", "1.3 0.9");
		Assert.Contains("inactive", Show("Canvas/Next"));
		Fit("-3.55 -1.2", "0.5 -0.5");
		Assert.Contains("colour (1, 1, 1, 1)", Show("mainWorkingBoard/foggMachine/fan"));
		Assert.Contains("active at (3.61, -0.6, 0)", Show("fogMachine"));
		Assert.Contains("particles playing", Show("fogMachine/foggMachine/WhiteSmoke"));
		Assert.Contains("inactive", Show("Canvas/SteamMachineButton"));
		Assert.StartsWith("fireworks: active", Show("fireworks"));
		Run("click Canvas/Next", "wait 1");
		Assert.Equal((2, 1), (Player.scene, PlayerPrefs.GetInt("DecorationOfPartyHall")));
		Assert.Contains("colour (1, 1, 1, 1)", Show("BuildingNo3"));
	}

	[Fact]
	public void TextureDroppedOffItsPlaceIsThrownAwayAndChangesNothing()
	{
		Start(7);
		// A wall texture dropped on the floor's spot is removed and the wall keeps its sprite and
		// a pick of 0.
		Drop("walls/1", "0 -2.5");
		Assert.Contains("sprite wall colour", Show("backGround/wall"));
		Assert.Contains("error: no object wall", Show("wall"));
		Assert.Equal(0, DecorationOfPartyHall.selectedWallTextureNo);
	}

	[Fact]
	public void PartReleasedOffItsSlotReturnsWhereItWasPickedUp()
	{
		Start(7);
		OpenFogBoard();
		// The tank released on the second part's slot at (1.3, 0.9) returns to (-3.55, 1.2) and
		// its outline stays at half-alpha black.
		Run("down -3.55 1.2", "move 1.3 0.9", "up");
		Assert.Contains("tank: active at (-3.55, 1.2, 0)", Show("tank"));
		Assert.Contains("colour (0, 0, 0, 0.5)", Show("mainWorkingBoard/foggMachine/tank"));
	}

	[Fact]
	public void EnteringTheHallAgainResetsThePicks()
	{
		Start(7, "click Canvas/DJButton");
		Drop("walls/1", "-2 0.5");
		Assert.Equal((1, true), (DecorationOfPartyHall.selectedWallTextureNo, DecorationOfPartyHall.isSelectDeckOn));
		Start(7);
		Assert.Equal((0, false), (DecorationOfPartyHall.selectedWallTextureNo, DecorationOfPartyHall.isSelectDeckOn));
	}
}
