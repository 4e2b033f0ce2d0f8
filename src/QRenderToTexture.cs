using UnityEngine;

// The camera whose picture a sprite shows (rendering is not part of this port).
public class QRenderToTexture : MonoBehaviour
{
	public Camera m_camera;
}
