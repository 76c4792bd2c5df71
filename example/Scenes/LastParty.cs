/*
 * Builds the closing party screen. It adds a LastScene and fills its fields: single wall, ground
 * and light places, the balloons, the table and a cake from Table.Cake, sprite arrays from Choices
 * for each kind of pick, the Girl and the Boy placed to either side, and three canvas buttons
 * wired to LastScene's methods.
 */
using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 13, screen 12: the party, dressed with the picks of the earlier screens; the couple
	// walk in from the sides, and Home, Replay and Rate Us wait on the canvas.
	static class LastParty
	{
		public static void Build()
		{
			Common();

			LastScene last = Obj("LastScene").AddComponent<LastScene>();
			// Each of these places is a one-element array.
			last.WallPositions = new[] { Visual("Wall", null, 0f, 1f, 11.4f, 4.4f) };
			last.arrayOfWallTextures = Choices("wall");
			last.GroundPositions = new[] { Visual("Ground", null, 0f, -2.2f, 11.4f, 2f) };
			last.arrayOfGroundTextures = Choices("ground");
			// The DJ deck starts inactive.
			last.DJSystem = Inactive(Visual("DJSystem", null, -4f, -0.6f, 1.5f, 1.2f).gameObject);
			last.lightPositions = new[] { Visual("Light", null, 0f, 2.8f, 0.4f, 0.4f) };
			last.ballonPosition = Visual("Balloons", null, 4.5f, 1.8f, 1f, 1.5f);
			last.arrayOfBallonTexutures = Choices("ballons");

			last.tablePlace = Visual("Table", null, 0f, -1.6f, 2.4f, 1f).gameObject;
			// Table cloths get Table.Puzzles choices instead of the default three.
			last.arrayOfTableClothTextures = Choices("tableCloth", count: Table.Puzzles);
			last.cake = Table.Cake(0f, -1.1f, Color.white);
			last.arrayOfCakeBread = Choices("breadTexture");
			last.arrayOfCakeFlavour = Choices("flavourTexture");
			last.arrayOfCakeCream = Choices("creamTexture");
			last.arrayOfCreamsUpperTextures = Choices("creamUpperTexture");
			last.arrayOfCakeFruit = Choices("fruitTexture");

			// The couple start at x -7 and x 7.
			last.girl = Characters.Girl(-7f, -0.8f).gameObject;
			last.boy = Characters.Boy(7f, -0.8f).gameObject;

			Transform canvas = Obj("Canvas").transform;
			UIButton("Home", canvas, last.HomeButton);
			UIButton("Replay", canvas, last.replayButton);
			UIButton("RateUs", canvas, last.rateUsButton);
		}
	}
}
