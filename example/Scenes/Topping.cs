using System;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	// Build index 11, screen 10: the topping. Bread, flavour, cream and fruit items are picked from the
	// panel's pages and dragged onto the three-tier cake; Next shows once all four are placed.
	static class Topping
	{
		static readonly string[] pages = { "bread", "flavour", "cream", "fruit" };
		// The flavour parts' sizes in the script; each tier is as wide as its flavour.
		static readonly float[] tiers = { 1f, 0.8204824f, 0.6891295f };

		public static void Build()
		{
			Common();

			ToppingAndDecoration scene = Obj("ToppingAndDecoration").AddComponent<ToppingAndDecoration>();

			// Each tier has its sponge, a flavour filling (hidden until chosen) and a cream band on top,
			// all of one width scaled to the tier's size, so one texture fits every tier.
			Transform cake = Obj("Cake", null, 0.3f, 0f).transform;
			scene.arrayOfBreads = new GameObject[3];
			scene.arrayOfFlavours = new GameObject[3];
			scene.arrayOfCreams = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				float y = -1.6f + 0.8f * i, s = tiers[i];
				scene.arrayOfBreads[i] = Visual("bread" + (i + 1), cake, 0f, y, 3f, 0.6f).gameObject;
				scene.arrayOfCreams[i] = Visual("cream" + (i + 1), cake, 0f, y + 0.3f, 3f, 0.15f).gameObject;
				scene.arrayOfBreads[i].transform.localScale = scene.arrayOfCreams[i].transform.localScale = new Vector3(s, 1f, 1f);
				SpriteRenderer flavour = Visual("flavour" + (i + 1), cake, 0f, y, 3f, 0.2f);
				flavour.transform.localScale = new Vector3(s, s, s);
				flavour.enabled = false;
				scene.arrayOfFlavours[i] = flavour.gameObject;
			}
			scene.CreamsUpperPart = Visual("CreamsUpperPart", cake, 0f, 0.4f, 2.1f, 0.3f).gameObject;
			SpriteRenderer fruit = Visual("fruitPlace", cake, 0f, 0.8f, 1.2f, 1f);
			fruit.transform.localScale = new Vector3(0.5913463f, 0.5913463f, 0.5913463f);
			fruit.enabled = false;
			scene.fruitPlace = fruit.gameObject;

			scene.arrayOfBreadTextures = Choices("breadTexture", 3f, 0.6f);
			scene.arrayOfFlavoursTextures = Choices("flavourTexture", 3f, 0.2f);
			scene.arrayOfCreamsTextures = Choices("creamTexture", 3f, 0.15f);
			scene.arrayOfCreamsUpperTextures = Choices("creamUpperTexture", 2.1f, 0.3f);
			scene.arrayOfFruitsTextures = Choices("fruitTexture", 1.2f, 1f);

			scene.indicator = Visual("indicator", null, 0f, 0f, 0.5f, 0.5f).gameObject;

			// Each page button opens its page of items; an item button hands itself to its handler,
			// whose sprite name is the item's number.
			Transform canvas = Obj("Canvas").transform;
			scene.gridPanel = Obj("gridPanel", canvas, 4.5f, 0f);
			scene.arrayOfPanels = new GameObject[pages.Length];
			Action<GameObject>[] picks = { scene.SelectBreadAt, scene.SelectFlavorAt, scene.SelectCreamAt, scene.SelectFruitAt };
			for (int i = 0; i < pages.Length; i++)
			{
				int page = i;
				UIButton(pages[i] + "Button", canvas, () => scene.OpenDiredPanel(page));
				scene.arrayOfPanels[i] = Inactive(Obj(pages[i] + "s", scene.gridPanel.transform));
				for (int j = 0; j < 3; j++)
				{
					Button item = ImageButton(j.ToString(), scene.arrayOfPanels[i].transform, Art(j.ToString(), 0.6f, 0.6f));
					item.onClick.AddListener(() => picks[page](item.gameObject));
				}
			}
			scene.nextButton = Inactive(UIButton("Next", canvas, scene.goToNextScene).gameObject);
		}
	}
}
