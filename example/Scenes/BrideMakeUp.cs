using System;
using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 5, screen 4: the bride's make-up: the Girl, whose lenses follow a held pointer, a
	// button for each look opening its panel of three picks, and Next, shown once all five are picked.
	static class BrideMakeUp
	{
		public static void Build()
		{
			Common();

			BrideMakeUpScene scene = Obj("BrideMakeUpScene").AddComponent<BrideMakeUpScene>();
			CharacterManager girl = Characters.Girl(0f, 0f, lensMovement: true);
			// Earrings and cheeks stay hidden until first chosen.
			girl.earRingPlace.GetComponent<SkinnedMeshRenderer>().enabled = false;
			girl.cheeksPlace.GetComponent<SkinnedMeshRenderer>().enabled = false;
			scene.character = girl.gameObject;

			Transform canvas = Obj("Canvas").transform;
			scene.gridPanel = Obj("gridPanel", canvas, 3.5f, 0f);
			scene.arrayOfPanels = Panels(canvas, scene.gridPanel, scene.OpenDiredPanel, new[] { "cheeks", "earRings", "lens", "lips", "hair" },
				new Action<int>[] { scene.MakeVisibleCheeks, scene.MakeVisibleEarRings, scene.MakeVisibleLens, scene.MakeVisibleLips, scene.MakeVisibleHairStyles });
			scene.nextButton = Inactive(UIButton("Next", canvas, scene.GoToNextScene).gameObject);
		}

		// A button for each look opening its panel in the grid panel, and in each panel a button for
		// each of the girl's choices; the panels start closed.
		public static GameObject[] Panels(Transform canvas, GameObject gridPanel, Action<int> open, string[] looks, Action<int>[] picks)
		{
			GameObject[] panels = new GameObject[looks.Length];
			for (int i = 0; i < looks.Length; i++)
			{
				int look = i;
				UIButton(looks[i] + "Button", canvas, () => open(look));
				panels[i] = Inactive(Obj(looks[i], gridPanel.transform));
				for (int j = 0; j < Characters.Choices; j++)
				{
					int choice = j;
					UIButton(j.ToString(), panels[i].transform, () => picks[look](choice));
				}
			}
			return panels;
		}
	}
}
