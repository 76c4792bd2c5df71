/*
 * Fills Player's scene table with each build index's name and the method that builds its objects.
 * LoadingScene opens screen n at build index n + 1, so build index 9 is screen 8.
 */
using UnityEngine;

namespace Example
{
	// The build settings' scene list. Nothing opens screen 7, so build index 8 stays empty.
	static class Scenes
	{
		public static void Register()
		{
			Player.scenes[0] = ("splash", Splash.Build);
			Player.scenes[1] = ("title", Title.Build);
			Player.scenes[2] = ("map", Map.Build);
			Player.scenes[3] = ("bride spa", BrideSpa.Build);
			Player.scenes[4] = ("groom dress-up", GroomDressUp.Build);
			Player.scenes[5] = ("bride make-up", BrideMakeUp.Build);
			Player.scenes[6] = ("bride dress-up", BrideDressUp.Build);
			Player.scenes[7] = ("party hall", PartyHall.Build);
			// Build index 8 has no entry, so a load of it makes Player.Load print an error, and
			// the current scene stays open.
			Player.scenes[9] = ("dough making", DoughMaking.Build);
			Player.scenes[10] = ("dough baking", DoughBaking.Build);
			Player.scenes[11] = ("topping and decoration", Topping.Build);
			Player.scenes[12] = ("table", Table.Build);
			Player.scenes[13] = ("last scene", LastParty.Build);
		}
	}
}
