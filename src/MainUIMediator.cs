/*
 * Keeps the in-game score and the gold count and shows them on the view's labels; gold is read
 * from the PlayerPrefs key gold, 0 when unset, and written back on every change, while the score
 * lives only in memory. Each score change makes Main reset the level progress, a tap on the play
 * area makes the cube jump, and the transition cover shows for half a second before its callback
 * runs.
 */
using UnityEngine;
using System.Collections;
using VelvezaPackage;

public class MainUIMediator
{
    public MainUIView view;

    private int _score = 0;
    private int _gold;

    public MainUIMediator(MainUIView view)
    {
        this.view = view;
        _gold = PlayerPrefs.GetInt("gold");
        view.goldLabel.text = StringUtil.GetNumberString(_gold);
    }

    public int GetScore()
    {
        return _score;
    }

    public void SetScore(int score)
    {
        _score = score;
        view.scoreLabel.text = StringUtil.GetNumberString(score);
        Main.instance.ResetLevelProgress();
    }

    public void PlusScore(int value)
    {
        SetScore(_score + value);
    }

    public void ShowScore()
    {
        view.scoreLabel.gameObject.SetActive(true);
    }

    public void HideScore()
    {
        view.scoreLabel.gameObject.SetActive(false);
    }

    public int GetGoldCount()
    {
        return _gold;
    }

    public void SetGold(int gold)
    {
        _gold = gold;
        // Saved at once, so gold is kept even if the round never finishes.
        PlayerPrefs.SetInt("gold", gold);
        view.goldLabel.text = StringUtil.GetNumberString(gold);
    }

    public void PlusGold(int value)
    {
        SetGold(_gold + value);
    }

    public void HideLevelText()
    {
        view.levelText.SetActive(false);
    }

    public void AddClickEventListener()
    {
        // Assigning onClick replaces any earlier handler, so calling this twice still gives one
        // jump per tap.
        UIEventListener.Get(view.playArea).onClick = OnPlayAreaClick;
    }

    private void OnPlayAreaClick(GameObject go)
    {
        Main.instance.playerCube.Jump();
    }

    public void PlayTransformBackgroundAnimation(EventDelegate.Callback callBack)
    {
        view.transitionCover.SetActive(true);
        view.StartCoroutine(PlayTransform(callBack));
    }

    private IEnumerator PlayTransform(EventDelegate.Callback callBack)
    {
        yield return new WaitForSeconds(0.5f);
        view.transitionCover.SetActive(false);
        callBack();
    }
}
