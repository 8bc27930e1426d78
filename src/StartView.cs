/*
 * Start panel; Awake builds its mediator, which hooks startButton, so that field must be set
 * first.
 */
using UnityEngine;

public class StartView : MonoBehaviour
{
    public GameObject rankingIcon;
    public GameObject rankingButton;
    public GameObject everyPlayButton;
    public GameObject startButton;
    public StartMediator mediator;

    private void Awake()
    {
        mediator = new StartMediator(this);
    }
}
