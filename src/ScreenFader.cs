/*
 * Draws a full-screen texture and moves its alpha toward 0 or 1. It starts opaque and fades in;
 * sceneLoaded(1) reverses it to fade out.
 */
using UnityEngine;



public class ScreenFader : MonoBehaviour
{
    public static ScreenFader instance;
	public Texture2D FadingTexture;
	[Range(0f, 5f)] public float FadingSpeed = 0.8f;
	private float alpha = 1f;
	/// <summary>
	/// Lower GUI depth draws on top, so -1000 keeps the fade above other GUI.
	/// </summary>
	private int Depth = -1000;
	private int FadingDirection = -1;

	void Awake()
	{
        instance = this;
    }

    void OnGUI()
	{
		alpha += this.FadingDirection * this.FadingSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = this.Depth;
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), FadingTexture);
	}

	public void sceneLoaded(int direction)
	{
		this.FadingDirection = direction;
	}
}
