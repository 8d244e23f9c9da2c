/*
 * Renders the main camera's current view through a scene camera named RenderCam into that camera's
 * render texture. It then copies the result into a new Texture2D, shows it on PausedBG and returns
 * it.
 */
using UnityEngine;

public class CameraRender : MonoBehaviour
{

	public CameraRender ()
	{
	}

	public static Texture2D RenderGetImage ()
	{
		Camera camToRender = GameObject.Find ("RenderCam").GetComponent<Camera> ();
		camToRender.enabled = true;
		// CopyFrom copies the main camera's target texture too, so the render camera's own is put back.
		RenderTexture renderTarget = camToRender.targetTexture;
		camToRender.CopyFrom (Camera.main);
		camToRender.targetTexture = renderTarget;
		// The active render texture is saved here and put back after the read, because ReadPixels
		// reads from whichever one is active.
		RenderTexture currentTex = RenderTexture.active;
		RenderTexture.active = camToRender.targetTexture;
		camToRender.Render ();
		Texture2D imageOverview = new Texture2D (camToRender.targetTexture.width, camToRender.targetTexture.height);
		imageOverview.ReadPixels (new Rect (0, 0, camToRender.targetTexture.width, camToRender.targetTexture.height), 0, 0);
		imageOverview.Apply ();
		RenderTexture.active = currentTex;
		GameObject.Find ("PausedBG").GetComponent<GUITexture> ().texture = imageOverview;
		// The camera is turned off again so that it renders only on this explicit call.
		camToRender.enabled = false;
		return imageOverview;
	}

}
