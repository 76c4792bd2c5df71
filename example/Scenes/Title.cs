/*
 * Builds the title screen in one pass. A MainScene script is added and its fields are filled with
 * the title, the couple and the bulbs. Canvas buttons are then wired straight to methods on
 * MainScene, TsAdsManager and ExitPopUp.
 */
using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 1: the title with the couple and two bulbs, the kept background music, the exit
	// popup, and the Play, Rate Us and More games buttons.
	static class Title
	{
		public static void Build()
		{
			Common();

			MainScene main = Obj("MainScene").AddComponent<MainScene>();
			main.title = Visual("Title", null, -1.19f, 4f, 5f, 1.5f).gameObject;
			main.girl = Visual("girl", null, -3.5f, -1f, 1.5f, 3f).gameObject;
			main.girl.AddComponent<Animator>();
			main.boy = Visual("boy", null, 3.5f, -1f, 1.5f, 3f).gameObject;
			main.boy.AddComponent<Animator>();
			main.arrayOfLightBulbs = new[] { Visual("LightBulb1", null, -4.5f, 2.5f, 0.5f, 0.8f).transform, Visual("LightBulb2", null, 4.5f, 2.5f, 0.5f, 0.8f).transform };

			AudioSource music = Sound("BackgroundMusic", null, "music");
			music.Play();

			Transform canvas = Obj("Canvas").transform;
			GameObject play = UIButton("Play", canvas, main.PlayButton).gameObject;
			GameObject rate = UIButton("RateUs", canvas, main.RateUsButton).gameObject;
			UIButton("MoreGames", canvas, TsAdsManager.LoadMoreFun);

			// ExitPopUp sits on the canvas itself and is handed the Play and Rate Us buttons built
			// above, so those must exist first. Its Yes and No buttons go under its own
			// background.
			ExitPopUp exit = canvas.gameObject.AddComponent<ExitPopUp>();
			exit.ExitPopBg = Obj("ExitPopBg", canvas);
			exit.playOfMainPage = play;
			exit.rateOfMainPage = rate;
			exit.buttonAudioSource = Sound("ButtonSound", canvas);
			exit.buttonClickSound = Clip("buttonClick");
			UIButton("Yes", exit.ExitPopBg.transform, exit.YesButton);
			UIButton("No", exit.ExitPopBg.transform, exit.NoButton);
		}
	}
}
