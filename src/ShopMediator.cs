/*
 * Drives the shop panel: back and play both hide it, then hand over to the start view or a new
 * game through callbacks that must be set before either click.
 */
using UnityEngine;
using System;

public class ShopMediator
{
    public ShopView view;
    public Action openStartViewCallBack;
    public Action startGameCallBack;

    public ShopMediator(ShopView view)
    {
        this.view = view;
        UIEventListener.Get(view.backButton).onClick = OnBackButtonClick;
        UIEventListener.Get(view.playButton).onClick = OnPlayButtonClick;
    }

    public void ShowView()
    {
        view.gameObject.SetActive(true);
    }

    private void OnBackButtonClick(GameObject go)
    {
        view.gameObject.SetActive(false);
        openStartViewCallBack();
    }

    private void OnPlayButtonClick(GameObject go)
    {
        view.gameObject.SetActive(false);
        startGameCallBack();
    }
}
