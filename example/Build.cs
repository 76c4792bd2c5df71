using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
	// What Unity's editor would have put in a scene: objects, their components and inspector values,
	// built in code. Sprites are blank placeholders with a name and a size in world units.
	static class Build
	{
		public static Sprite Art(string name, float width = 1f, float height = 1f)
		{
			Sprite sprite = Sprite.Create(new Texture2D((int)(width * 100), (int)(height * 100)), new Rect(0f, 0f, width * 100f, height * 100f), new Vector2(0.5f, 0.5f));
			sprite.name = name;
			return sprite;
		}

		// One sprite for each choice of a pick, named after it and its number.
		public static Sprite[] Choices(string name, float width = 1f, float height = 1f, int count = 3)
		{
			Sprite[] choices = new Sprite[count];
			for (int i = 0; i < count; i++) choices[i] = Art(name + i, width, height);
			return choices;
		}

		public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f)
		{
			GameObject o = new GameObject(name);
			o.transform.parent = parent;
			o.transform.localPosition = new Vector3(x, y, 0f);
			return o;
		}

		// An object showing a sprite of the given size; the sprite is named after the object.
		public static SpriteRenderer Visual(string name, Transform parent, float x, float y, float width = 1f, float height = 1f)
		{
			SpriteRenderer renderer = Obj(name, parent, x, y).AddComponent<SpriteRenderer>();
			renderer.sprite = Art(name, width, height);
			return renderer;
		}

		public static GameObject Inactive(GameObject o)
		{
			o.SetActive(false);
			return o;
		}

		public static AudioClip Clip(string name, float seconds = 1f) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

		public static AudioSource Sound(string name, Transform parent = null, string clip = null)
		{
			AudioSource source = Obj(name, parent).AddComponent<AudioSource>();
			if (clip != null) source.clip = Clip(clip);
			return source;
		}

		public static ParticleSystem Particles(string name, Transform parent = null, float x = 0f, float y = 0f) =>
			Obj(name, parent, x, y).AddComponent<ParticleSystem>();

		public static Button UIButton(string name, Transform parent, UnityAction onClick = null)
		{
			Button button = Obj(name, parent).AddComponent<Button>();
			if (onClick != null) button.onClick.AddListener(onClick);
			return button;
		}

		// A UI button whose image shows the given sprite, as the item panels have.
		public static Button ImageButton(string name, Transform parent, Sprite sprite, UnityAction onClick = null)
		{
			Button button = UIButton(name, parent, onClick);
			button.gameObject.AddComponent<Image>().sprite = sprite;
			return button;
		}

		public static Camera MainCamera(float size = 3.2f)
		{
			Camera camera = Obj("Main Camera").AddComponent<Camera>();
			camera.transform.position = new Vector3(0f, 0f, -10f);
			camera.orthographicSize = size;
			return camera;
		}

		// The camera, fader, sounds, ads and "Hit" particles that every screen carries.
		public static void Common(float cameraSize = 3.2f)
		{
			MainCamera(cameraSize);

			Texture2D black = new Texture2D(1, 1);
			black.name = "black";
			Obj("ScreenFader").AddComponent<ScreenFader>().FadingTexture = black;

			GameObject soundObject = Obj("SoundManager");
			SoundManager sounds = soundObject.AddComponent<SoundManager>();
			sounds.effectSource = soundObject.AddComponent<AudioSource>();
			sounds.buttonClick = Clip("buttonClick");
			sounds.itemPlaced = Clip("itemPlaced");
			sounds.itemClick = Clip("itemClick");
			sounds.bipSound = Clip("bip");
			sounds.ParticleEffect_01 = Clip("particleEffect");
			sounds.LetsFixIt = Clip("letsFixIt", 2f);
			sounds.LetsPlay = Clip("letsPlay", 2f);
			sounds.LetsGetCreative = Clip("letsGetCreative", 2f);
			sounds.arrayOfCheerUps = new[] { Clip("wellDone"), Clip("great"), Clip("awesome") };

			TsAdsManager ads = Obj("TsAdsManager").AddComponent<TsAdsManager>();
			ads.PSBannerID = "ca-app-pub-0000000000000000/1000000001";
			ads.PSInterstitialID = "ca-app-pub-0000000000000000/1000000002";
			ads.PSUnityID = "1000003";
			ads.GooglePackage = "com.example.wedding";
			ads.BannerPosition = AMPosition.Top;
			ads.GameAccount = AccountName.JalvaNex;

			Particles("Hit");
		}
	}
}
