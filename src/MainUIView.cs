/*
 * In-game HUD; Awake builds its mediator, which at once writes goldLabel, so goldLabel must be set
 * before Awake.
 */
using UnityEngine;

public class MainUIView : MonoBehaviour
{
    public UILabel scoreLabel;
    public UILabel goldLabel;
    public GameObject levelText;
    public GameObject playArea;
    public GameObject transitionCover;
    public LevelProgress levelProgress;
    public MainUIMediator mediator;

    private void Awake()
    {
        mediator = new MainUIMediator(this);
    }
}
