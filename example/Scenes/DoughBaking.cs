using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 10, screen 9: the baking. The bowl is dragged over each mould in turn to pour into
	// it; then the oven comes in and each mould is dragged into it to bake. Moulds and oven wait off
	// screen until the script slides them in.
	static class DoughBaking
	{
		public static void Build()
		{
			Common();

			DoughBakingScene scene = Obj("DoughBakingScene").AddComponent<DoughBakingScene>();

			// MixutrePS sits at the rim it pours from; its position is tested against the moulds.
			Transform bowl = Visual("bowl", null, -2.5f, -1f, 2.2f, 1.4f).transform;
			scene.bowl = bowl.gameObject;
			Particles("MixutrePS", bowl, 1.1f, 0.5f);
			Particles("MixutrePS1", bowl, 1.1f, 0.5f);
			Sound("WaterSound", bowl, "pouring");
			Visual("mixtureBowl1", bowl, 0f, 0.2f, 1.8f, 0.8f);

			// Each mould's dough grows as it is poured; the baked dough fades in in the oven.
			scene.arrayOfMoulds = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				Transform mould = Visual("mould" + (i + 1), null, 9f, -1.3f, 1.6f, 1f).transform;
				Visual("Unbakedough", mould, 0f, 0.1f, 1.4f, 0.6f).transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
				Visual("bakedDough", mould, 0f, 0.1f, 1.4f, 0.6f).color = new Color(1f, 1f, 1f, 0f);
				scene.arrayOfMoulds[i] = mould.gameObject;
			}

			Transform oven = Visual("microwaveOven", null, 12f, -0.5f, 2.4f, 2f).transform;
			scene.microwaveOven = oven.gameObject;
			Visual("openDoor", oven, -0.3f, 0f, 1.6f, 1.6f);
			Inactive(Visual("closeDoor", oven, -0.3f, 0f, 1.6f, 1.6f).gameObject);
			Sound("OvenSound", null, "ovenHum");

			scene.indicator = Visual("indicator", null, 0f, 0f, 0.5f, 0.5f).gameObject;
			scene.hitPS = GameObject.Find("Hit");
			scene.nextButton = Inactive(UIButton("Next", Obj("Canvas").transform, scene.goToNextScene).gameObject);
		}
	}
}
