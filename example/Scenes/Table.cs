using System.Collections.Generic;
using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 12, screen 11: the table. A tap on the cover opens a board with one of two button
	// puzzles; once every hole is filled the cover takes the puzzle's pattern and the plate, glass
	// and spoon come in one at a time to be set on it (the plate brings the cake).
	static class Table
	{
		static readonly string[] layers = { "bakedDough1", "flavourLayer1", "creamLayer1", "bakedDough2", "flavourLayer2", "creamLayer2", "bakedDough3", "flavourLayer3", "creamLayer3.1", "creamLayer3.2", "FruitPlace" };
		static readonly string[] tools = { "plate", "glass", "spoon" };
		// Each tool's place on the cover (x, y) and its size.
		static readonly float[,] places = { { 0f, 0.1f, 1.4f, 0.5f }, { -2f, 0.2f, 0.4f, 0.7f }, { 1.8f, 0f, 0.7f, 0.3f } };
		public const int Puzzles = 2;

		public static void Build()
		{
			Common();

			PartyTableArrangement table = Obj("PartyTableArrangement").AddComponent<PartyTableArrangement>();
			table.tableCoverPlace = Visual("TableCover", null, 0f, -1.6f, 6f, 2f).gameObject;
			table.arrayOfCoversTextures = Choices("tableCloth", count: Puzzles);
			table.arrayOfBlackTextures = new[] { Visual("BlackShade", null, 0f, 0f, 11.4f, 6.4f) };
			table.arrayOfBlackTextures[0].color = new Color(0f, 0f, 0f, 0f);

			// Each puzzle: a row of holes and the button, below them, that fills them.
			table.boardWindow = Visual("BoardWindow", null, 0f, 1f, 5f, 3f).gameObject;
			table.boardWindow.transform.localScale = Vector3.zero;
			table.arrayOfTableTextureForGame = new GameObject[Puzzles];
			for (int p = 0; p < Puzzles; p++)
			{
				GameObject puzzle = Inactive(Obj("Puzzle" + p, table.boardWindow.transform));
				int holes = p + 3;
				for (int i = 0; i < holes; i++) Visual("black", puzzle.transform, 3.6f * i / (holes - 1) - 1.8f, 0.7f, 0.4f, 0.4f);
				Visual("button", puzzle.transform, 0f, -1f, 0.5f, 0.5f);
				table.arrayOfTableTextureForGame[p] = puzzle;
			}

			// The tools wait off screen; their places on the cover show once the puzzle is done.
			table.arrayOfTools = new List<GameObject>();
			for (int i = 0; i < tools.Length; i++)
			{
				SpriteRenderer place = Visual(tools[i], table.tableCoverPlace.transform, places[i, 0], places[i, 1], places[i, 2], places[i, 3]);
				place.color = new Color(1f, 1f, 1f, 0f);
				Inactive(place.gameObject);
				table.arrayOfTools.Add(Visual(tools[i], null, 7f, 0f, places[i, 2], places[i, 3]).gameObject);
			}

			table.cake = new[] { Cake(0f, -1.4f, new Color(1f, 1f, 1f, 0f)) };
			table.arrayOfCakeBread = Choices("breadTexture");
			table.arrayOfCakeFlavour = Choices("flavourTexture");
			table.arrayOfCakeCream = Choices("creamTexture");
			table.arrayOfCreamsUpperTextures = Choices("creamUpperTexture");
			table.arrayOfCakeFruit = Choices("fruitTexture");

			table.indicator = Visual("Indicator", null, 0f, 0f, 0.5f, 0.5f).gameObject;
			table.hitPS = GameObject.Find("Hit");
			table.nextButton = Inactive(UIButton("Next", Obj("Canvas").transform, table.goToNextScene).gameObject);
		}

		// The cake's eleven layers on three tiers, in the given colour.
		public static GameObject Cake(float x, float y, Color colour)
		{
			GameObject cake = Obj("Cake", null, x, y);
			for (int i = 0; i < layers.Length; i++) Visual(layers[i], cake.transform, 0f, i * 0.12f, 1.5f - i / 3 * 0.35f, 0.3f).color = colour;
			return cake;
		}
	}
}
