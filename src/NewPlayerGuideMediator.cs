using UnityEngine;

public class NewPlayerGuideMediator
{
    public const int GUIDE_JUMP_COUNT = 3;

    public NewPlayerGuideView view;

    private int _jumpCount = 0;

    public NewPlayerGuideMediator(NewPlayerGuideView view)
    {
        this.view = view;
        UIEventListener.Get(view.hint).onClick = OnHintClick;
    }

    public void ShowGuide()
    {
        Main.instance.LevelStop();
        view.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resumes before the jump, since a paused cube does not jump. The last hint ends the guide first,
    /// so that LevelPlay starts the first scored game.
    /// </summary>
    private void OnHintClick(GameObject go)
    {
        view.gameObject.SetActive(false);
        _jumpCount++;
        if (_jumpCount == GUIDE_JUMP_COUNT)
            Main.instance.needGuide = false;
        Main.instance.LevelPlay();
        Main.instance.playerCube.Jump();
    }
}
