/*
 * Builds the Girl and the Boy as CharacterManager objects for the scene builders. Person makes the
 * body sprite with an Animator and a CharacterManager, fills its top, pent and shoes places and
 * adds the two lens transforms; Girl calls Person and then adds five more places. Each Place call
 * fills the manager's array for that look through its out parameter and returns a child
 * SpriteMeshInstance that shows the first choice.
 */
using System.Linq;
using Anima2D;
using UnityEngine;
using static Example.Build;

namespace Example
{
	// The Girl and the Boy with their CharacterManager: a sprite mesh place for each look, the meshes
	// to choose from (named after the look and a number), and two lens transforms.
	static class Characters
	{
		/// <summary>
		/// Panels and GroomDressUp make this many pick buttons per panel, so changing it changes
		/// the meshes and the buttons together.
		/// </summary>
		public const int Choices = 3;

		public static CharacterManager Girl(float x, float y, bool lensMovement = false)
		{
			CharacterManager girl = Person("Girl", x, y);
			girl.lensMovement = lensMovement;
			girl.lensPlace = Place(girl, "lens", out girl.arrayOfLens);
			girl.lipsPlace = Place(girl, "lips", out girl.arrayOfLips);
			girl.HairPlace = Place(girl, "hair", out girl.arrayOfHairs);
			girl.earRingPlace = Place(girl, "earRings", out girl.arrayOfEarRings);
			girl.cheeksPlace = Place(girl, "cheeks", out girl.arrayOfcheeksTextures);
			return girl;
		}

		public static CharacterManager Boy(float x, float y) => Person("Boy", x, y);

		static CharacterManager Person(string name, float x, float y)
		{
			GameObject body = Visual(name, null, x, y, 1.5f, 3f).gameObject;
			body.AddComponent<Animator>();
			CharacterManager person = body.AddComponent<CharacterManager>();
			person.topPlace = Place(person, "top", out person.arrayOfTops);
			person.PentPlace = Place(person, "pent", out person.arrayOfPents);
			person.shoesPlace = Place(person, "shoes", out person.arrayOfShoes);
			// The lenses sit 1.1 above the body's centre, 0.3 apart.
			person.LensTransforms = new[] { Obj("lensLeft", body.transform, -0.15f, 1.1f).transform, Obj("lensRight", body.transform, 0.15f, 1.1f).transform };
			return person;
		}

		static SpriteMeshInstance Place(CharacterManager person, string look, out SpriteMesh[] choices)
		{
			// The look "lips" gives meshes named lips0, lips1 and lips2.
			choices = Enumerable.Range(0, Choices).Select(i => new SpriteMesh { name = look + i }).ToArray();
			GameObject place = Obj(look, person.transform);
			place.AddComponent<SkinnedMeshRenderer>();
			SpriteMeshInstance instance = place.AddComponent<SpriteMeshInstance>();
			// Each place starts out showing choice 0.
			instance.spriteMesh = choices[0];
			return instance;
		}
	}
}
