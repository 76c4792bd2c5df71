using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 3, screen 2: the bride's spa. The seven tools stand in a tray (parentOfTools) in step
	// order, spaced so that each slide of the tray brings the next tool to the same spot at the bottom
	// left, with the one after it dimmed beside it. The masks, shampoo bubbles and water drops stay
	// on the face and hair above, where every step reaches them; the brushes rest off screen.
	static class BrideSpa
	{
		// The tray's x before each step, as BrideSpaScene slides it.
		static readonly float[] slides = { 0f, -5.40f, -11.39f, -18.45f, -25.55f, -31.61f, -39.14f };

		public static void Build()
		{
			Common();

			BrideSpaScene spa = Obj("BrideSpaScene").AddComponent<BrideSpaScene>();
			spa.ToLoadScene = 4;
			spa.hitPS = GameObject.Find("Hit");
			spa.parentOfTools = Obj("parentOfTools", null, 0f, -2.4f);

			Tool(spa, "maskG");
			Shower(spa, "Mask1shower");
			Tool(spa, "maskY");
			Shower(spa, "Mask2shower");
			Transform shampoo = Tool(spa, "shampoo");
			Sound("SpraySound", shampoo, "spray");
			Particles("ShampooPS", shampoo);
			Visual("shampooCap", shampoo, 0f, 0.6f, 0.3f, 0.3f);
			Shower(spa, "ShampooShower");
			Transform dryer = Tool(spa, "dryer");
			// Its resting tilt, which BrideSpaScene turns it back to on release.
			dryer.rotation = Quaternion.Euler(new Vector3(0f, 0f, 39.299f));
			Particles("WhiteSmoke", dryer);
			Sound("DryerSound", dryer, "dryer");
			Visual("dryingPoint", dryer, 0f, 0.6f, 0.3f, 0.3f).gameObject.AddComponent<PolygonCollider2D>();

			spa.arrayOfMasksBrushes = new[] { Visual("brush1", null, -6.81f, -4.37f, 0.4f, 1.2f).gameObject, Visual("brush2", null, -6.81f, -4.37f, 0.4f, 1.2f).gameObject };
			spa.arrayOfMasks = new[] { Clear("mask1", 0f, 0.3f, 1.6f), Clear("mask2", 0f, 0.3f, 1.6f) };
			foreach (SpriteRenderer mask in spa.arrayOfMasks) mask.gameObject.AddComponent<PolygonCollider2D>();
			for (int i = 0; i < 3; i++)
			{
				float x = 0.6f * (i - 1), y = i == 1 ? 2.4f : 2.1f;
				spa.arrayOfShampooBubbles.Add(Clear("bubble" + i, x, y, 0.5f));
				spa.arrayOfWaterDrops.Add(Clear("drop" + i, x, y, 0.3f));
			}

			spa.nextButton = Inactive(UIButton("Next", Obj("Canvas").transform, spa.GoToNextScene).gameObject);
		}

		// The next tool in the tray, at the place the slide before its step brings to x -4.2.
		static Transform Tool(BrideSpaScene spa, string name)
		{
			GameObject tool = Visual(name, spa.parentOfTools.transform, -4.2f - slides[spa.arrayOfTools.Count], 0f).gameObject;
			spa.arrayOfTools.Add(tool);
			return tool.transform;
		}

		static void Shower(BrideSpaScene spa, string name)
		{
			Transform shower = Tool(spa, name);
			shower.gameObject.AddComponent<PolygonCollider2D>();
			Sound("ShowerSound", shower, "shower");
			Particles("WaterDropPS", shower);
		}

		// Square things on the face and hair that start transparent.
		static SpriteRenderer Clear(string name, float x, float y, float size)
		{
			SpriteRenderer thing = Visual(name, null, x, y, size, size);
			thing.color = new Color(1f, 1f, 1f, 0f);
			return thing;
		}
	}
}
