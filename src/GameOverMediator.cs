/*
 * Drives the game-over panel: ShowView writes the round's and the best score and shows its three
 * buttons; home closes the panel and returns to the start view, restart starts a game and shop
 * goes through Main. openStartViewCallBack and startGameCallBack must be set before those buttons
 * are clicked.
 */
using UnityEngine;
using System;
using VelvezaPackage;

public class GameOverMediator
{
    public GameOverView view;
    public Action openStartViewCallBack;
    public Action startGameCallBack;

    public GameOverMediator(GameOverView view)
    {
        this.view = view;
        UIEventListener.Get(view.homeButton).onClick = OnHomeButtonClick;
        UIEventListener.Get(view.restartButton).onClick = OnRestartButtonClick;
        UIEventListener.Get(view.shopButton).onClick = OnShopButtonClick;
    }

    public void ShowView(int score, int bestScore)
    {
        view.gameObject.SetActive(true);
        view.overScoreLabel.text = StringUtil.GetNumberString(score);
        view.bestScoreLabel.text = StringUtil.GetNumberString(bestScore);
        ShowButtons();
    }

    public void ShowButtons()
    {
        view.homeButton.SetActive(true);
        view.restartButton.SetActive(true);
        view.shopButton.SetActive(true);
    }

    public void Close()
    {
        view.gameObject.SetActive(false);
    }

    private void OnHomeButtonClick(GameObject go)
    {
        Close();
        openStartViewCallBack();
    }

    private void OnRestartButtonClick(GameObject go)
    {
        // Unlike home, restart does not close the panel itself.
        startGameCallBack();
    }

    private void OnShopButtonClick(GameObject go)
    {
        Main.instance.OnOverReturnShopView();
    }
}
