/*
 * Once, on Awake, shrinks each camera's viewport to a 2:3 width-to-height region centered on
 * screen, skipping cameras tagged WaitNetworkUI. It then spawns two m_objBackScissor copies whose
 * cameras cover the leftover bands; equal ratios change nothing.
 */
using UnityEngine;

public class ResolutionMgr : MonoBehaviour {

	public GameObject m_objBackScissor;

	void Awake()
	{
		UpdateResolution();
	}

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () {
	}
	
	void UpdateResolution()
	{
		Camera[] cams = Camera.allCameras;
		
		float screenWidth = (float)Screen.width / 2.0f;
		float screenHeight = (float)Screen.height / 3.0f;
		
		if(screenWidth > screenHeight)
		{
			// Example: at 1920x1080, 960 > 360 gives delta = 300 / 960 = 0.3125, leaving width
			// 0.375, that is 720x1080 pixels, exactly 2:3.
			float delta = (screenWidth - screenHeight) * 0.5f;
			delta /= screenWidth;
			
			foreach(Camera cam in cams)
			{
				if("WaitNetworkUI" == cam.tag)
					continue;

				// Screen.width * delta / Screen.width equals delta; scaling x and width by 1 -
				// 2*delta keeps camera rects that share the screen proportional inside the band.
				cam.rect = new Rect( (Screen.width * delta / Screen.width)  + (cam.rect.x * (1.0f - 2.0f*delta)), cam.rect.y, cam.rect.width*(1.0f - 2.0f*delta), cam.rect.height);
			}
			
			GameObject objLeftTop = GameObject.Instantiate(m_objBackScissor) as GameObject;
			// m_objBackScissor needs a Camera component, since its .camera is used directly.
			objLeftTop.camera.rect = new Rect(0.0f, 0.0f, (Screen.width * delta / Screen.width), 1.0f);
			
			GameObject objRightTop = GameObject.Instantiate(m_objBackScissor) as GameObject;
			objRightTop.camera.rect = new Rect((Screen.width - Screen.width*delta) / Screen.width, 0.0f, (Screen.width * delta / Screen.width), 1.0f);
		}
		else if(screenWidth < screenHeight)
		{
			float delta = (screenHeight - screenWidth) * 0.5f;
			delta /= screenHeight;
			
			foreach(Camera cam in cams)
			{
				if("WaitNetworkUI" == cam.tag)
					continue;

				cam.rect = new Rect(cam.rect.x, (Screen.height * delta / Screen.height ) + (cam.rect.y * (1.0f - 2.0f*delta)), cam.rect.width, cam.rect.height*(1.0f - 2.0f*delta));
			}
			
			GameObject objLeftDown = GameObject.Instantiate(m_objBackScissor) as GameObject;
			objLeftDown.camera.rect = new Rect(0.0f, 0.0f, 1.0f, (Screen.height * delta / Screen.height));
			
			GameObject objLeftUp = GameObject.Instantiate(m_objBackScissor) as GameObject;
			objLeftUp.camera.rect = new Rect(0.0f, (Screen.height - Screen.height*delta) / Screen.height, 1.0f, (Screen.height * delta / Screen.height));
		}
		else
		{
		}
	}


}
