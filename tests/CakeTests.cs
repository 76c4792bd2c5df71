/*
 * Drags ingredients into the bowl, pours and bakes moulds, and places toppings, then checks what
 * show prints and the saved progress. Drag is one press, move and release followed by the given
 * wait in seconds, long enough for a pour or bake step to finish. PourIntoAllMoulds starts the
 * baking scene and pours three times; Place opens a topping page and drags the picked item out
 * from the panel point (4, 1).
 */
using UnityEngine;
using Xunit;

// The cake's three steps: dough making (build index 9), baking (10), topping and decoration (11).
public class CakeTests : Play
{
	/// <summary>
	/// MouldOnLeft is where the next mould waits; OverMould is where the bowl is released to pour.
	/// </summary>
	const string Bowl = "-2.5 -1", OverMould = "1.6 -1.8", MouldOnLeft = "-4.6 -1.34";

	void Drag(string from, string to, double wait) => Run("down " + from, "move " + to, "up", "wait " + wait);

	void PourIntoAllMoulds()
	{
		Start(10, "wait 1.2");
		// Each pour gets seven seconds of play before the next starts.
		for (int i = 0; i < 3; i++) Drag(Bowl, OverMould, 7);
	}

	// Opens the item's page, picks the item and drags it from the panel to the point.
	void Place(string page, int item, string to) =>
		Run("click Canvas/" + page + "Button", "wait 1", "click Canvas/gridPanel/" + page + "s/" + item, "down 4 1", "move " + to, "up", "wait 1");

	[Fact]
	public void IngredientsGoInTurnThenTheMixerCountsToAHundredInTheBowl()
	{
		Start(9, "wait 1.2");
		Drag("-3.1 -1.5", "0 -1", 6);
		Assert.Contains("at (10, ", Show("MilkJarF"));
		Drag("-2.37 -1.3", "0 -1.5", 5);
		Drag("4 -1.2", "0.5 -1", 6.5);
		Drag("-3.39 -1.8", "0 -1", 5.5);
		foreach (string layer in new[] { "flouBowl", "sugarBowl", "milkBowl", "eggYolkBowl" }) Assert.Contains("scale (1, 1, 1)", Show("bowl/" + layer));
		// While the mixer is dragged off the bowl to (6, 0) the percentage holds still, as the
		// next two lines check; three seconds back over the bowl bring it to 100.00%.
		Run("down 4.42 0.5", "move 0.5 0", "wait 1", "move 6 0");
		string paused = Show("Canvas/precentage");
		Assert.Equal(paused, Run("wait 1", "show Canvas/precentage"));
		Run("move 0.5 0", "wait 3", "up", "wait 2.5");
		Assert.Contains("\"100.00%\"", Show("Canvas/precentage"));
		Assert.Contains("scene 10 dough baking", Run("click Canvas/Next", "wait 1"));
	}

	[Fact]
	public void MouldsArePouredThenEachIsBakedInTheOven()
	{
		PourIntoAllMoulds();
		Assert.Contains("scale (1, 1, 1)", Show("mould3/Unbakedough"));
		Assert.Contains("at (4.24, -0.5", Show("microwaveOven"));
		// After pouring, the second mould waits off to the left at x -10.75 while the first is at
		// MouldOnLeft.
		Assert.Contains("at (-10.75, -1.34", Show("mould2"));
		for (int i = 1; i <= 3; i++)
		{
			// Each pass drops the mould at MouldOnLeft onto the oven; four seconds later the bip
			// plays and the dough is baked, and three more move the mould out to x 14.98.
			Drag(MouldOnLeft, "4.2 -0.8", 1.5);
			Assert.Contains("closeDoor: active", Show("microwaveOven/closeDoor"));
			Assert.Contains("ovenHum playing", Show("OvenSound"));
			Run("wait 4");
			Assert.Contains("one-shots bip", Show("SoundManager"));
			Assert.Contains("colour (1, 1, 1, 1)", Show("mould" + i + "/bakedDough"));
			Run("wait 3");
			Assert.Contains("at (14.98, -0.91", Show("mould" + i));
		}
		Assert.Contains("scene 11 topping and decoration", Run("click Canvas/Next", "wait 1"));
	}

	[Fact]
	public void FourToppingsChangeTheCakeThenNextUnlocksTheCakeBuilding()
	{
		ToppingAndDecoration.selectedBreadNumber = ToppingAndDecoration.selectedFlavourNumber = ToppingAndDecoration.selectedCreamNumber = ToppingAndDecoration.selectedFruitNumber = 0;
		Start(11);
		// For "bread" and 1 this clicks Canvas/breadButton, then Canvas/gridPanel/breads/1, and
		// drops the item at (0.3, -1.5).
		Place("bread", 1, "0.3 -1.5");
		Place("flavour", 2, "0.3 -1.6");
		Place("cream", 1, "0.3 -0.5");
		Assert.Contains("inactive", Show("Canvas/Next"));
		Place("fruit", 2, "0.3 0.8");
		// The trailing space stops a longer sprite name such as breadTexture12 from matching.
		Assert.Contains("sprite breadTexture1 ", Show("Cake/bread3"));
		Assert.Contains("sprite flavourTexture2 colour", Show("Cake/flavour1"));
		Assert.Contains("sprite creamTexture1 ", Show("Cake/cream2"));
		Assert.Contains("sprite fruitTexture2 colour", Show("Cake/fruitPlace"));
		Assert.Equal((1, 2, 1, 2), (ToppingAndDecoration.selectedBreadNumber, ToppingAndDecoration.selectedFlavourNumber, ToppingAndDecoration.selectedCreamNumber, ToppingAndDecoration.selectedFruitNumber));
		Assert.Contains("scene 2 map", Run("click Canvas/Next", "wait 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("PartyCakeMaking"));
		Assert.Contains("colour (1, 1, 1, 1)", Show("BuildingNo4"));
		Assert.Contains("error: no object", Show("BuildingNo4/lock"));
	}

	[Fact]
	public void AToolLetGoBeforeTheBowlGoesBackEmpty()
	{
		Start(9, "wait 1.2", "down -3.1 -1.5");
		Assert.Contains("flour: active", Show("flourPack/spoon/flour"));
		// Released at (-3, 1), off the bowl, the spoon goes back to (-2.7, -0.6) with its flour
		// hidden and the bowl's flour layer still at scale 0.
		Run("move -3 1", "up");
		Assert.Contains("flour: inactive", Show("flourPack/spoon/flour"));
		Assert.Contains("at (-2.7, -0.6", Show("flourPack/spoon"));
		Assert.Contains("scale (0, 0, 0)", Show("bowl/flouBowl"));
		Drag("-3.1 -1.5", "0 -1", 4);
		Assert.Contains("scale (1, 1, 1)", Show("bowl/flouBowl"));
	}

	[Fact]
	public void AToppingDroppedOffTheCakeIsThrownAway()
	{
		ToppingAndDecoration.selectedBreadNumber = 0;
		Start(11);
		// Bread dropped at (-4, 2), off the cake, is removed and leaves the cake's sprite and the
		// static at 0, so Next stays hidden after the other three toppings.
		Place("bread", 1, "-4 2");
		Assert.Contains("error: no object", Show("bread"));
		Assert.Contains("sprite bread1 ", Show("Cake/bread1"));
		Assert.Equal(0, ToppingAndDecoration.selectedBreadNumber);
		Place("flavour", 0, "0.3 -1.6");
		Place("cream", 0, "0.3 -0.5");
		Place("fruit", 0, "0.3 0.8");
		Assert.Contains("inactive", Show("Canvas/Next"));
	}

	[Fact]
	public void AMouldLetGoOutsideTheOvenGoesBack()
	{
		PourIntoAllMoulds();
		// Dropped at (0, 1), away from the oven, the mould returns to MouldOnLeft unbaked, alpha
		// 0.
		Drag(MouldOnLeft, "0 1", 1);
		Assert.Contains("at (-4.6, -1.34", Show("mould1"));
		Assert.Contains("colour (1, 1, 1, 0)", Show("mould1/bakedDough"));
	}
}
