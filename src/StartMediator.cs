/*
 * Drives the start panel: the start button hides it and starts a game through startGameCallBack,
 * and scene music loops on the panel's own AudioSource.
 */
using UnityEngine;
using System;

public class StartMediator
{
    public StartView view;
    public Action startGameCallBack;

    public StartMediator(StartView view)
    {
        this.view = view;
        UIEventListener.Get(view.startButton).onClick = OnStartButtonClick;
    }

    public void ShowView()
    {
        view.gameObject.SetActive(true);
    }

    private void OnStartButtonClick(GameObject go)
    {
        view.gameObject.SetActive(false);
        startGameCallBack();
    }

    public void ChangeBackgroundMusicBy(Main.SCENE_TYPE type)
    {
        AudioSource music = view.GetComponent<AudioSource>();
        // The clip name is the enum name plus Music, e.g. SNOW gives SNOWMusic.
        music.clip = Resources.Load<AudioClip>(type + "Music");
        music.loop = true;
        music.Play();
    }
}
