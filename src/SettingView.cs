/*
 * Settings panel; init, not Awake, creates its mediator.
 */
using UnityEngine;

public class SettingView : MonoBehaviour
{
    public GameObject restoreButton;
    public SettingMediator mediator;

    public void init()
    {
        mediator = new SettingMediator(this);
    }
}
