/*
 * Gold shop panel; init, not Awake, creates its mediator.
 */
using UnityEngine;

public class GoldShopView : MonoBehaviour
{
    public GoldShopMediator mediator;

    public void init()
    {
        mediator = new GoldShopMediator(this);
    }
}
