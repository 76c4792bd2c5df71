using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	// Build index 7, screen 6: the party hall. Wall, ground, balloon and bulb items dragged from the
	// panel's pages onto their places under "backGround", the DJ deck, and the fog machine built part by
	// part on the working board; Next and the fireworks show once all six are done.
	static class PartyHall
	{
		static readonly string[] pages = { "walls", "grounds", "ballons", "lights" };
		// Fog machine parts: name, place on the machine, size.
		static readonly (string name, float x, float y, float w, float h)[] parts = { ("tank", 0f, 0.3f, 1.2f, 0.8f), ("pipe", 0.8f, 0.9f, 0.3f, 0.6f), ("fan", 0f, -0.5f, 0.8f, 0.5f) };

		public static void Build()
		{
			Common();

			DecorationOfPartyHall scene = Obj("DecorationOfPartyHall").AddComponent<DecorationOfPartyHall>();

			// The drop places; the first wall and ground are the ones hit-tested by their colliders.
			Transform background = Obj("backGround").transform;
			scene.mainWallSprite = new[] { Visual("wall", background, 0f, 1f, 11.4f, 4.4f), Visual("stageWall", background, 3.6f, 0.2f, 3f, 2f) };
			scene.mainWallSprite[0].gameObject.AddComponent<BoxCollider2D>();
			scene.arrayOfWallTexturesSprites = Choices("wall", 11.4f, 4.4f);
			scene.mainGroundSprite = new[] { Visual("ground", background, 0f, -2.2f, 11.4f, 2f), Visual("stageFloor", background, 3.6f, -1.2f, 3f, 0.5f) };
			scene.mainGroundSprite[0].gameObject.AddComponent<BoxCollider2D>();
			scene.arrayOfGroundTexturesSprites = Choices("ground", 11.4f, 2f);
			scene.mainBallonPlace = Visual("ballons", background, 0f, 2f, 6f, 1.2f);
			scene.mainBallonPlace.enabled = false;
			scene.arrayOfBallonsSprites = Choices("ballons", 6f, 1.2f);

			// The bulbs' string stays active so its collider has bounds; the bulbs hang once dropped.
			Transform bulbs = Visual("LightingBulbPlace", background, 0f, 2.8f, 11f, 0.6f).transform;
			bulbs.gameObject.AddComponent<BoxCollider2D>();
			scene.arrayOfHangedBulbLights = Enumerable.Range(0, 5).Select(i => Visual("bulb" + i, bulbs, 2f * i - 4f, -0.3f, 0.3f, 0.5f)).ToArray();
			foreach (SpriteRenderer bulb in scene.arrayOfHangedBulbLights) Inactive(bulb.gameObject);

			// The bulb prefab lives under an inactive holder, so only its copies are in the hall.
			scene.lightBulbPrefab = Visual("lightBulb", Inactive(Obj("Prefabs")).transform, 0f, 0f, 0.3f, 0.3f).gameObject;
			Visual("light", Visual("box", scene.lightBulbPrefab.transform, 0f, -0.3f, 0.3f, 0.5f).transform, 0f, 0f, 0.2f, 0.3f);

			scene.DJSystem = Inactive(Visual("DJSystem", null, -3.8f, -1.3f, 2f, 1.5f).gameObject);

			// The fog machine waits off screen with its parts hidden; the board shows a dark slot for
			// each part, and the loose parts wait off screen on the left.
			scene.fogMachine = Obj("fogMachine", null, 7.5f, -0.6f);
			Transform machine = Visual("foggMachine", scene.fogMachine.transform, 0f, 0f, 1.5f, 1.5f).transform;
			scene.mainWorkingBoard = Obj("mainWorkingBoard", null, 0.5f, 0f);
			scene.mainWorkingBoard.transform.localScale = Vector3.zero;
			Transform board = Obj("foggMachine", scene.mainWorkingBoard.transform).transform;
			for (int i = 0; i < parts.Length; i++)
			{
				var (name, x, y, w, h) = parts[i];
				Inactive(Visual(name, machine, x, y, w, h).gameObject);
				Visual(name, board, x, y, w, h).color = new Color(0f, 0f, 0f, 0.5f);
				scene.arrayOfMacinePlacingThing.Add(Visual(name, null, -7f, 1.2f - 1.2f * i, w, h).gameObject);
			}
			Particles("WhiteSmoke", machine, 0f, 0.8f);
			scene.blackTexture = new[] { Visual("blackTexture", null, 0f, 0f, 11.4f, 6.4f) };
			scene.blackTexture[0].color = new Color(0f, 0f, 0f, 0f);

			scene.hitPS = Particles("hitPS").gameObject;
			scene.fireworks = Inactive(Obj("fireworks", null, 0f, 1f));
			scene.indicator = Inactive(Visual("indicator", null, 0f, 0f, 0.5f, 0.5f).gameObject);

			// Each page button shows its page of items; an item button hands itself to its handler.
			Transform canvas = Obj("Canvas").transform;
			scene.Panel = Obj("Panel", canvas, 4.5f, 0f).transform;
			Action<GameObject>[] picks = { scene.ActiveWallTexture, scene.ActiveGround, scene.ActiveBallons, scene.ActiveLights };
			for (int i = 0; i < pages.Length; i++)
			{
				int page = i;
				UIButton(pages[i] + "Button", canvas, () => scene.PanelToDisplay(page));
				Transform items = Obj(pages[i], scene.Panel).transform;
				if (i > 0) Inactive(items.gameObject);
				for (int j = 0; j < 3; j++)
				{
					Button item = ImageButton(j.ToString(), items, Art(j.ToString()));
					item.onClick.AddListener(() => picks[page](item.gameObject));
				}
			}
			UIButton("DJButton", canvas, scene.DJSoundButton);
			UIButton("SteamMachineButton", canvas, scene.SteamMachineButton);
			scene.nextButton = Inactive(UIButton("Next", canvas, scene.goToNextScene).gameObject);
		}
	}
}
