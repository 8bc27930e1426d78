/*
 * Reward panel parts, all hidden at launch; init, not Awake, creates the mediator that toggles
 * them.
 */
using UnityEngine;

public class RewardView : MonoBehaviour
{
    public GameObject payAndroidIcon;
    public GameObject getGoldsOffer;
    public GameObject reviewOffer;
    public GameObject watchButton;
    public UILabel addGoldsTips;
    public GameObject freeGiftIcon;
    public RewardMediator mediator;

    public void init()
    {
        mediator = new RewardMediator(this);
    }
}
