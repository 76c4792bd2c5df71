using UnityEngine;
using static Example.Build;

namespace Example
{
	// Build index 0: the company logo, whose animation SplashScript starts.
	static class Splash
	{
		public static void Build()
		{
			MainCamera();
			SpriteRenderer logo = Visual("CompanyLogo", null, 0f, 0f, 4f, 2f);
			logo.gameObject.AddComponent<Animator>().enabled = false;
			Obj("Splash").AddComponent<SplashScript>().companyLogo = logo.gameObject;
		}
	}
}
