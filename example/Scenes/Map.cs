/*
 * Builds the map screen with a wider camera of size 5: a SelectionScene with the car, its smoke
 * point and its four facing sprites, and six buildings with box colliders. Buildings 1 to 5 get a
 * LevelUnlocker and a lock sprite.
 */
using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 2, screen 1: the map with the car and six buildings; buildings 1-5 stay locked
	// until the screen before them is finished.
	static class Map
	{
		/// <summary>
		/// Indexed by building number; entry 0 is null because building 0 gets no unlocker.
		/// </summary>
		static readonly string[] unlockAt = { null, "BridePart", "GroomPart", "DecorationOfPartyHall", "PartyCakeMaking", "PartyTableArrangement" };
		/// <summary>
		/// One x, y row per building.
		/// </summary>
		static readonly float[,] places = { { -0.3f, -2.5f }, { 1.6f, 0.6f }, { -2.6f, -1.2f }, { -4.6f, -2.3f }, { -3.6f, 1.6f }, { 3.8f, 1.8f } };

		public static void Build()
		{
			Common(5f);

			SelectionScene selection = Obj("SelectionScene").AddComponent<SelectionScene>();
			selection.Car = Visual("Car", null, 1.5f, -1.8f, 0.8f, 0.5f).gameObject;
			Obj("CarSmoke", selection.Car.transform, 0.3f, 0f);
			selection.arrayOfCarSides = new[] { Art("carUp"), Art("carDown"), Art("carLeft"), Art("carRight") };

			// Both tables above have six entries, matching this count.
			for (int i = 0; i < 6; i++)
			{
				GameObject building = Visual("BuildingNo" + i, null, places[i, 0], places[i, 1], 1.2f, 1.2f).gameObject;
				building.AddComponent<BoxCollider2D>();
				if (i > 0)
				{
					building.AddComponent<LevelUnlocker>().unlockAt = unlockAt[i];
					Visual("lock", building.transform, 0f, 0f, 0.4f, 0.4f);
				}
				selection.arrayOfBuildingButtons[i] = building;
			}

			Sound("drivingCarSound", null, "carEngine");

			GoToNextSceneScript home = UIButton("Home", Obj("Canvas").transform).gameObject.AddComponent<GoToNextSceneScript>();
			home.sceneNumber = 100;
		}
	}
}
