using System;
using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 4, screen 3: the groom's dress-up: the Boy, a button for each kind of clothes opening
	// its panel of three picks, and Next, shown once a shirt, trousers and shoes are picked.
	static class GroomDressUp
	{
		static readonly string[] kinds = { "shirts", "pents", "shoes" };

		public static void Build()
		{
			Common();

			GroomDressUpScene scene = Obj("GroomDressUpScene").AddComponent<GroomDressUpScene>();
			scene.character = Characters.Boy(-2f, -0.2f).gameObject;

			Transform canvas = Obj("Canvas").transform;
			scene.gridPanel = Obj("gridPanel", canvas, 3.5f, 0f);
			scene.arrayOfPanels = new GameObject[kinds.Length];
			Action<int>[] picks = { scene.MakeShirtDefault, scene.MakePentDefault, scene.MakeShoesDefault };
			for (int i = 0; i < kinds.Length; i++)
			{
				int kind = i;
				UIButton(kinds[i] + "Button", canvas, () => scene.OpenDiredPanel(kind));
				scene.arrayOfPanels[i] = Obj(kinds[i], scene.gridPanel.transform);
				if (i > 0) Inactive(scene.arrayOfPanels[i]);
				for (int j = 0; j < Characters.Choices; j++)
				{
					int pick = j;
					UIButton(j.ToString(), scene.arrayOfPanels[i].transform, () => picks[kind](pick));
				}
			}

			scene.nextButton = Inactive(UIButton("Next", canvas, scene.GoToNextScene).gameObject);
		}
	}
}
