/*
 * Once in Awake, shrinks the camera viewport to a centred 1.5 height-to-width ratio with equal
 * bars.
 */
using UnityEngine;

[System.Serializable]
public class MainCamera : MonoBehaviour
{
    public	Camera	c = null;

    public virtual void Awake()
    {
		float WH_RATE = 1.5f;
		float rate = (float)Screen.height / Screen.width;
		float adjust;
		
		float retio;
		
		// Taller screens lose height and wider ones lose width. For 1920/1080, retio is about
		// 0.844 and adjust about 0.078.
		if(rate >= WH_RATE)
		{
			retio = WH_RATE / rate;
			adjust = ( 1 - retio ) * 0.5f;
			c.rect = new Rect(0.0f, adjust, 1.0f, retio);
		}else
		{
			retio = rate / WH_RATE;
			adjust = ( 1 - retio ) * 0.5f;
			c.rect = new Rect(adjust, 0.0f, retio, 1.0f);
		}
    }

    public virtual void Main() { }
}
