// Stand-in for the NGUI plug-in: a button that, when enabled, sends the message the scene gave it to its
// target on a click (as UIButtonMessage does), a sprite's name and a slider's value.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public GameObject target;
    public string functionName;

    public void OnClick()
    {
        if (isEnabled) target.SendMessage(functionName);
    }
}

public class UISprite : MonoBehaviour { public string spriteName; }

public class UISlider : MonoBehaviour { public float sliderValue; }
