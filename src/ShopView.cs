/*
 * Shop panel; its mediator hooks only back and play, and exists only after init is called.
 */
using UnityEngine;

public class ShopView : MonoBehaviour
{
    public GameObject openPayButton;
    public GameObject randomUnlockRoleButton;
    public GameObject noAdsButton;
    public GameObject backButton;
    public GameObject playButton;
    public ShopMediator mediator;

    public void init()
    {
        mediator = new ShopMediator(this);
    }
}
