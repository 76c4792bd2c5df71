using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	// Build index 9, screen 8: the dough. Flour (with the spoon), sugar, milk and egg are dragged into
	// the bowl in turn, each filling its layer, then the mixer is held in the bowl up to 100%. The
	// tools wait off screen until the script slides them in.
	static class DoughMaking
	{
		public static void Build()
		{
			Common();

			DoughMakingScene scene = Obj("DoughMakingScene").AddComponent<DoughMakingScene>();

			// The layers grow from nothing as each step pours; the mixture fades in while mixing.
			Transform bowl = Visual("bowl", null, 0f, -1f, 3f, 1.6f).transform;
			scene.bowl = bowl.gameObject;
			foreach (string layer in new[] { "flouBowl", "sugarBowl", "milkBowl", "eggYolkBowl" })
			{
				Visual(layer, bowl, 0f, 0f, 2.6f, 1.2f).transform.localScale = Vector3.zero;
			}
			Visual("milkSplash", bowl, 0f, 0.5f, 2f, 0.6f).enabled = false;
			SpriteRenderer mixture = Visual("mixtureBowl1", bowl, 0f, 0f, 2.6f, 1.2f);
			mixture.color = new Color(1f, 1f, 1f, 0f);
			mixture.gameObject.AddComponent<Animator>().enabled = false;

			// The spoon's first child, its load of flour, is what must reach the bowl.
			GameObject flourPack = Visual("flourPack", null, -10f, -1.5f, 1.2f, 1.6f).gameObject;
			Transform spoon = Visual("spoon", flourPack.transform, 0.4f, 0.9f, 1f, 0.3f).transform;
			Inactive(Visual("flour", spoon, 0.4f, 0f, 0.3f, 0.2f).gameObject);

			// The sugar's first child, at the bottle's mouth, is what must reach the bowl.
			GameObject sugar = Visual("SugarBottle", null, -10f, -1.3f, 0.8f, 1.4f).gameObject;
			Particles("SugerPS", sugar.transform, 0f, 0.7f);
			Sound("SugerSound", sugar.transform, "sugar");

			GameObject milk = Visual("MilkJarF", null, 10f, -1.2f, 1f, 1.5f).gameObject;
			Inactive(Visual("milk2", milk.transform, -0.4f, 0.5f, 0.3f, 0.6f).gameObject);
			Sound("WaterSound", milk.transform, "pouring");
			Particles("MilkPS", milk.transform, -0.5f, 0.6f);

			GameObject eggs = Visual("EggContainer", null, -10f, -1.8f, 1.4f, 0.8f).gameObject;
			GameObject egg = Visual("egg", eggs.transform, 0f, 0.3f, 0.4f, 0.5f).gameObject;
			egg.AddComponent<Animator>().enabled = false;
			Sound("EggSound", egg.transform, "eggCrack");

			// The mixer's first child is the whisk shown while mixing; its tip is PointToMix.
			GameObject mixer = Visual("MixtureTool", null, 10f, 0.5f, 0.8f, 2f).gameObject;
			mixer.AddComponent<Animator>().enabled = false;
			Inactive(Visual("mixing", mixer.transform, 0f, 0f, 0.8f, 2f).gameObject);
			Obj("PointToMix", mixer.transform, 0f, -1f);
			Inactive(Sound("eggBeatingSound", mixer.transform, "eggBeating").gameObject);

			scene.arrayOfTools = new[] { flourPack, sugar, milk, eggs, mixer };
			scene.indicator = Visual("indicator", null, 0f, 0f, 0.5f, 0.5f).gameObject;
			scene.hitPS = GameObject.Find("Hit");

			Transform canvas = Obj("Canvas").transform;
			scene.precentageText = Obj("precentage", canvas).AddComponent<Text>();
			scene.precentageText.text = "0.00%";
			scene.precentageText.color = new Color(1f, 1f, 1f, 0f);
			scene.nextButton = Inactive(UIButton("Next", canvas, scene.goToNextScene).gameObject);
		}
	}
}
