// Stand-in for NGUI, the UI kit: labels, buttons, the slider, click listeners and EventDelegate.Callback.
// NGUI's camera sends OnClick to the object tapped; here the engine's "click NAME" does.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public string pressedSprite;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    private void OnClick()
    {
        if (onClick != null)
            onClick(gameObject);
    }
}

public class EventDelegate
{
    public delegate void Callback();
}
