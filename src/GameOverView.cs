/*
 * Game-over panel holding the labels and buttons its mediator drives; the mediator exists only
 * after init is called.
 */
using UnityEngine;

public class GameOverView : MonoBehaviour
{
    public GameObject rateButton;
    public GameObject shareVidoeButton;
    public UILabel overScoreLabel;
    public UILabel bestScoreLabel;
    public GameObject homeButton;
    public GameObject restartButton;
    public GameObject shopButton;
    public GameOverMediator mediator;

    public void init()
    {
        mediator = new GameOverMediator(this);
    }
}
