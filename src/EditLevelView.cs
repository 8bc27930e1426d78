/*
 * Its mediator exists only after init is called; Awake does not create it.
 */
using UnityEngine;

public class EditLevelView : MonoBehaviour
{
    public EditLevelMediator mediator;

    public void init()
    {
        mediator = new EditLevelMediator(this);
    }
}
