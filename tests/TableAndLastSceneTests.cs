/*
 * Plays the table scene (build index 12) and the last scene (13). SolvePuzzle taps the cover,
 * reads which puzzle the game opened and drags its button onto each hole, so later steps start
 * from a solved table. The last-scene test sets every earlier scene's statics and checks that the
 * scene shows them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TableAndLastSceneTests : Play
{
	string Drag(float x, float y, float toX, float toY) => Run($"down {x} {y}", $"move {toX} {toY}", "up");

	// Taps the cover and drags the button onto every hole of the puzzle that opened; returns its number.
	int SolvePuzzle()
	{
		Start(12, "tap 0 -1.6", "wait 1.1");
		// The game picks the puzzle number, so the test reads it rather than assuming one.
		int n = PartyTableArrangement.tableTexutreNumber;
		Transform puzzle = GameObject.Find("Puzzle" + n).transform;
		// Every drag starts at this point, which relies on the button being back there after each
		// fill.
		Vector3 button = puzzle.Find("button").position;
		// Hole positions are copied into a list before any drag, since filled holes are removed,
		// as the check for no black child shows, and the children's indices would then shift.
		foreach (Vector3 hole in Enumerable.Range(0, puzzle.childCount).Select(i => puzzle.GetChild(i)).Where(c => c.gameObject.name == "black").Select(c => c.position).ToList())
		{
			Drag(button.x, button.y, hole.x, hole.y);
			Run("wait 1.1");
		}
		Run("wait 1.1");
		return n;
	}

	[Fact]
	public void TableCakeWearsPicksPuzzleFillsThenToolsAreSetAndNextUnlocksTheLastBuilding()
	{
		ToppingAndDecoration.selectedBreadNumber = 1;
		ToppingAndDecoration.selectedCreamNumber = 1;
		ToppingAndDecoration.selectedFruitNumber = 2;
		int n = SolvePuzzle();
		// The bread texture is set on this layer even though its alpha is 0.
		Assert.Contains("sprite breadTexture1 colour (1, 1, 1, 0)", Show("Cake/bakedDough3"));
		Assert.Contains("sprite creamUpperTexture1 ", Show("Cake/creamLayer3.2"));
		Assert.Contains("error: no object", Show("BoardWindow/Puzzle" + n + "/black"));
		Assert.Contains("scale (0, 0, 0)", Show("BoardWindow"));
		Assert.Contains("sprite tableCloth" + n + " ", Show("TableCover"));
		Assert.Contains("at (7, 0, 0)", Show("glass"));

		// The plate goes from (3.83, -0.97) onto the table at (0, -1.5), which shows it on the
		// cover and the fruit on the cake.
		Drag(3.83f, -0.97f, 0f, -1.5f);
		Run("wait 1.1");
		Assert.Contains("colour (1, 1, 1, 1)", Show("TableCover/plate"));
		Assert.Contains("sprite fruitTexture2 colour (1, 1, 1, 1)", Show("Cake/FruitPlace"));
		// Both drags start at (3.63, 0.56), where the next tool appears; Next stays hidden until
		// the second is placed.
		Drag(3.63f, 0.56f, -2f, -1.4f);
		Run("wait 1.1");
		Assert.Contains("inactive", Show("Canvas/Next"));
		Drag(3.63f, 0.56f, 1.8f, -1.6f);
		Run("click Canvas/Next", "wait 1");
		Assert.Equal(2, Player.scene);
		Assert.Equal(1, PlayerPrefs.GetInt("PartyTableArrangement"));
		Assert.Contains("colour (1, 1, 1, 1)", Show("BuildingNo5"));
	}

	[Fact]
	public void PuzzleButtonReleasedOffEveryHoleGoesBack()
	{
		Start(12, "tap 0 -1.6", "wait 1.1");
		string button = "BoardWindow/Puzzle" + PartyTableArrangement.tableTexutreNumber + "/button";
		Run("down 0 0", "move -1 -1");
		Assert.Contains("at (-1, -1, 0)", Show(button));
		Run("up");
		Assert.Contains("at (0, 0, 0)", Show(button));
	}

	[Fact]
	public void ToolReleasedOffItsPlaceGoesBack()
	{
		SolvePuzzle();
		Run("down 3.83 -0.97", "move 1 1");
		Assert.Contains("at (1, 1, 0)", Show("plate"));
		Run("up");
		Assert.Contains("plate: active at (3.83, -0.97, 0)", Show("plate"));
		Assert.Contains("colour (1, 1, 1, 0)", Show("TableCover/plate"));
	}

	[Fact]
	public void LastSceneShowsTheEarlierPicksThenTheCoupleWalkInAndTheButtonsLeave()
	{
		DecorationOfPartyHall.selectedWallTextureNo = 2;
		DecorationOfPartyHall.selectedGroundTextureNo = 1;
		DecorationOfPartyHall.isSelectDeckOn = true;
		DecorationOfPartyHall.selectedLightColor = Color.green;
		DecorationOfPartyHall.selectedBallonTexture = 2;
		ToppingAndDecoration.selectedFlavourNumber = 2;
		PartyTableArrangement.tableTexutreNumber = 1;
		BrideDressUpScene.selectedShirtNumber_girl = 2;
		GroomDressUpScene.selectedShoesNumber_boy = 1;
		// The first 0.1 seconds print no ad; three seconds in, the interstitial shows and the
		// couple stand at their places.
		Assert.DoesNotContain("chartboost", Start(13, "wait 0.1"));
		Assert.Contains("sprite wall2 ", Show("Wall"));
		Assert.Contains("sprite ground1 ", Show("Ground"));
		Assert.Contains("DJSystem: active", Show("DJSystem"));
		Assert.Contains("colour (0, 1, 0, 1)", Show("Light"));
		Assert.Contains("sprite ballons2 ", Show("Balloons"));
		Assert.Contains("sprite flavourTexture2 ", Show("Cake/flavourLayer1"));
		Assert.Contains("sprite tableCloth1 ", Show("Table"));
		Assert.Contains("mesh top2", Show("Girl/top"));
		Assert.Contains("mesh shoes1", Show("Boy/shoes"));

		Assert.Contains("ad: chartboost interstitial shown at Default", Run("wait 3"));
		Assert.Contains("at (-1.31, -0.8, 0)", Show("Girl"));
		Assert.Contains("at (1.29, -0.8, 0)", Show("Boy"));
		Assert.Contains("open market://details?id=com.example.wedding", Run("click Canvas/RateUs"));
		Run("click Canvas/Home", "wait 1");
		Assert.Equal(1, Player.scene);
		Start(13, "click Canvas/Replay", "wait 1");
		Assert.Equal(2, Player.scene);
	}
}
