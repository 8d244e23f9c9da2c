/*
 * Fades a full-screen GUITexture between clear and black. StartFadingClear and StartFadingBlack
 * set the start color, the speed and the direction. Update then eases the color toward the target
 * each frame. An instance named ScreenFade(Clone) starts fading to black in Start. Once its alpha
 * passes 0.5, it syncs ClientMemory and loads the LoadingScreen scene.
 */
using UnityEngine;


public class ScreenFader : MonoBehaviour
{
	GUITexture texture;
	bool fadingClear = false;
	bool fadingBlack = false;
	float fadeSpeed = .1f;
    bool sceneStarting = true;


	void Awake()
	{
		texture = GetComponent<GUITexture>();
		// Sizes the texture to cover the screen at Awake time; the z of 1052 sets where it draws
		// among the GUI layers.
		texture.pixelInset = new Rect(0f,0f,Screen.width,Screen.height);

		transform.position = new Vector3 (0.5f, 0.5f, 1052f);
	}

	void Start()
	{
		if (transform.name == "ScreenFade(Clone)") 
		{
			StartFadingBlack(); 
		}
	}

	public void StartFadingClear()
	{
		texture.color = Color.black;
		fadeSpeed = 2f;
		fadingClear = true;
		fadingBlack = false;
	}

	public void StartFadingBlack()
	{
		texture.color = Color.clear;
		// Fading to black runs at 0.2, ten times slower than clearing at 2.
		fadeSpeed = 0.2f;
		fadingClear = false;
		fadingBlack = true;
	}
	
	void Update()
	{
		if (fadingBlack)
		{
			FadeToBlack();
		}
        else if (fadingClear)
        {
            FadeToClear();
        }
	}

    void FadeToClear()
    {
        // Lerp the colour of the texture between itself and transparent.
        GUI.color = Color.black;
        texture.color = Color.Lerp(texture.color, Color.clear, fadeSpeed * Time.deltaTime);
    }
	
	void FadeToBlack()
	{
        GUI.color = Color.clear;
		// Lerp the colour of the texture between itself and black.
		texture.color = Color.Lerp(texture.color, Color.black, fadeSpeed * Time.deltaTime);
        if (transform.name == "ScreenFade(Clone)")
        {
            // At speed 0.2 from clear, alpha passes 0.5 after about 3.5 seconds.
            if (texture.color.a > 0.5f)
            {
                ClientMemory.SyncStorage();
                Application.LoadLevel("LoadingScreen");
            }
        }
	}

}
