/*
 * Guide panel with one hint; init, not Awake, creates its mediator.
 */
using UnityEngine;

public class NewPlayerGuideView : MonoBehaviour
{
    public GameObject hint;
    public NewPlayerGuideMediator mediator;

    public void init()
    {
        mediator = new NewPlayerGuideMediator(this);
    }
}
