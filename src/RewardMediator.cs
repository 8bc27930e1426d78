/*
 * Drives the reward panel, which shows at most one offer at a time, a gold-gain tip or a free-gift
 * icon. ShowRewardView stores the callback that a click on watch runs after hiding the offer;
 * Close hides every part and the panel.
 */
using UnityEngine;
using System;

public class RewardMediator
{
    public enum RewardType
    {
        GET_GOLDS,
        REVIEW
    }

    public RewardView view;

    private Action _watchCallBack;

    public RewardMediator(RewardView view)
    {
        this.view = view;
        UIEventListener.Get(view.watchButton).onClick = OnWatchButtonClick;
    }

    public void ShowRewardView(RewardType type, Action callBack)
    {
        _watchCallBack = callBack;
        view.gameObject.SetActive(true);
        // Only the offer of the given type is shown; the other is hidden even if a previous call
        // showed it.
        view.getGoldsOffer.SetActive(type == RewardType.GET_GOLDS);
        view.reviewOffer.SetActive(type == RewardType.REVIEW);
        view.watchButton.SetActive(true);
    }

    private void OnWatchButtonClick(GameObject go)
    {
        HideOffer();
        _watchCallBack();
    }

    private void HideOffer()
    {
        view.getGoldsOffer.SetActive(false);
        view.reviewOffer.SetActive(false);
        view.watchButton.SetActive(false);
    }

    public void ShowAddGoldsTips(int count)
    {
        view.gameObject.SetActive(true);
        view.addGoldsTips.text = "+" + count;
        view.addGoldsTips.gameObject.SetActive(true);
    }

    public void ShowFreeGift()
    {
        view.gameObject.SetActive(true);
        view.freeGiftIcon.SetActive(true);
    }

    public void Close()
    {
        HideOffer();
        view.addGoldsTips.gameObject.SetActive(false);
        view.freeGiftIcon.SetActive(false);
        view.gameObject.SetActive(false);
    }
}
