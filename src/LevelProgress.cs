/*
 * Shows the score's place in the current grade's range on a slider and hides each coin once its
 * score is reached.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LevelProgress : MonoBehaviour
{
    public UISlider slider;
    public List<GameObject> coins = new List<GameObject>();

    private int _mixScore;
    private int _maxScore;
    private List<int> _coinList = new List<int>();

    public void SetMixAndMaxScore(int mixScore, int maxScore)
    {
        _mixScore = mixScore;
        _maxScore = maxScore;
    }

    public void SetCoinList(List<int> coinList)
    {
        _coinList = coinList;
    }

    public void updatePlayerProgress(int score)
    {
        // Example: range 20 to 35 and score 25 give 5/15, about 0.33; scores outside the range
        // clamp to 0 or 1.
        float progress = (float)(score - _mixScore) / (_maxScore - _mixScore);
        slider.value = Math.Max(0, Math.Min(1, progress));
        for (int index = 0; index < coins.Count; index++)
            coins[index].SetActive(index < _coinList.Count && score < _coinList[index]);
    }
}
