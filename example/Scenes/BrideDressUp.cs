using System;
using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 6, screen 5: the bride's dress-up: the Girl, made up on the screen before, a button
	// for each kind of clothes opening its panel of three picks, and Next, shown once a top, trousers
	// and shoes are picked.
	static class BrideDressUp
	{
		public static void Build()
		{
			Common();

			BrideDressUpScene scene = Obj("BrideDressUpScene").AddComponent<BrideDressUpScene>();
			scene.character = Characters.Girl(0f, 0f).gameObject;

			Transform canvas = Obj("Canvas").transform;
			scene.gridPanel = Obj("gridPanel", canvas, 3.5f, 0f);
			scene.arrayOfPanels = BrideMakeUp.Panels(canvas, scene.gridPanel, scene.OpenDiredPanel, new[] { "top", "pent", "shoes" },
				new Action<int>[] { scene.MakeTopDefault, scene.MakePentDefault, scene.MakeShoesDefault });
			scene.nextButton = Inactive(UIButton("Next", canvas, scene.GoToNextScene).gameObject);
		}
	}
}
