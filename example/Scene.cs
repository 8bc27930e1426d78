// The engine's part of the game: what the Unity scene holds. One object for each field that Main, the views
// and the cube read, named after its field and wired; the views that are not on screen at launch inactive.
using System.Collections.Generic;
using UnityEngine;

public class Scene
{
    /// <summary>
    /// Only builds and wires; Awake and Start run afterwards, when Program calls Engine.StartScene,
    /// so every field set here is in place before any Awake reads it, as the Awake methods of
    /// MainUIView and StartView do.
    /// </summary>
    public static Main Build()
    {
        Main main = Add<Main>("main", null);
        main.scenes = new List<GameObject>();
        // One inactive object per SCENE_TYPE value from 0 through SNOW in enum order, so
        // scenes[(int)type] is the object named for type, as long as the values run from 0 without
        // gaps and SNOW is the last one.
        for (int type = 0; type <= (int)Main.SCENE_TYPE.SNOW; type++)
            main.scenes.Add(Object(((Main.SCENE_TYPE)type).ToString(), null, false));
        main.sceneBackgroundMesh = Add<MeshRenderer>("sceneBackgroundMesh", null);
        main.scenelight = Add<Light>("scenelight", null);
        main.rainEffect = Object("rainEffect", null, false);
        main.snowEffect = Object("snowEffect", null, false);
        main.backgroundMusicEffect = Add<AudioSource>("backgroundMusicEffect", null);
        main.cameraFollow = Add<CameraFollow>("cameraFollow", null);
        main.flashLightAnimation = Add<AnimationEvent>("flashLightAnimation", null, false);
        main.flashLightAnimation.animator = main.flashLightAnimation.gameObject.AddComponent<Animator>();
        // AnimationEvent.Play looks up the AudioSource on its own object, so it must sit beside
        // the Animator here.
        main.flashLightAnimation.gameObject.AddComponent<AudioSource>();
        // Main keeps no field for this object; AudioManager's Awake publishes it as
        // AudioManager.instance, and its start sound plays on the AudioSource added here.
        Add<AudioManager>("audioManager", null).gameObject.AddComponent<AudioSource>();
        main.versionLabel = Add<UILabel>("versionLabel", null);
        main.logLabel = Add<UILabel>("logLabel", null);
        main.playerCube = Add<CubeController>("playerCube", null);
        main.playerCube.playerRigidbody = main.playerCube.gameObject.AddComponent<Rigidbody>();
        main.playerCube.gameObject.AddComponent<Collider>();
        main.enemyFactory = Add<EnemyFactory>("enemyFactory", null);

        StartView startView = main.startView = Add<StartView>("startView", null);
        // StartMediator plays scene music on the AudioSource of the view object itself.
        startView.gameObject.AddComponent<AudioSource>();
        startView.rankingIcon = Object("rankingIcon", startView);
        startView.rankingButton = Object("rankingButton", startView);
        startView.everyPlayButton = Object("everyPlayButton", startView);
        startView.startButton = Object("startButton", startView);

        MainUIView mainUIView = main.mainUIView = Add<MainUIView>("mainUIView", null);
        mainUIView.playArea = Object("playArea", mainUIView);
        // Hidden at launch; MainUIMediator's ShowScore and HideScore turn it on and off.
        mainUIView.scoreLabel = Add<UILabel>("scoreLabel", mainUIView, false);
        mainUIView.goldLabel = Add<UILabel>("goldLabel", mainUIView);
        mainUIView.levelText = Object("levelText", mainUIView);
        mainUIView.transitionCover = Object("transitionCover", mainUIView, false);
        LevelProgress levelProgress = mainUIView.levelProgress = Add<LevelProgress>("levelProgress", mainUIView);
        levelProgress.slider = levelProgress.gameObject.AddComponent<UISlider>();
        for (int index = 1; index <= 3; index++)
            levelProgress.coins.Add(Object("coin" + index, levelProgress));

        // Views built inactive stay off screen until their mediators set them active.
        GameOverView gameOverView = main.gameOverView = Add<GameOverView>("gameOverView", null, false);
        gameOverView.rateButton = Object("rateButton", gameOverView);
        gameOverView.shareVidoeButton = Object("shareVidoeButton", gameOverView);
        gameOverView.overScoreLabel = Add<UILabel>("overScoreLabel", gameOverView);
        gameOverView.bestScoreLabel = Add<UILabel>("bestScoreLabel", gameOverView);
        gameOverView.homeButton = Object("homeButton", gameOverView);
        gameOverView.restartButton = Object("restartButton", gameOverView);
        gameOverView.shopButton = Object("shopButton", gameOverView);

        ShopView shopView = main.shopView = Add<ShopView>("shopView", null, false);
        shopView.openPayButton = Object("openPayButton", shopView);
        // Only the object is kept; the UIButton stays on it as a component.
        shopView.randomUnlockRoleButton = Add<UIButton>("randomUnlockRoleButton", shopView).gameObject;
        shopView.noAdsButton = Object("noAdsButton", shopView);
        shopView.backButton = Object("backButton", shopView);
        shopView.playButton = Object("playButton", shopView);

        main.goldShopView = Add<GoldShopView>("goldShopView", null, false);
        main.settingView = Add<SettingView>("settingView", null, false);
        main.settingView.restoreButton = Object("restoreButton", main.settingView);
        main.editLevelView = Add<EditLevelView>("editLevelView", null, false);

        RewardView rewardView = main.rewardView = Add<RewardView>("rewardView", null, false);
        // Every reward part starts hidden, so RewardMediator shows just the parts each call asks
        // for.
        rewardView.payAndroidIcon = Object("payAndroidIcon", rewardView, false);
        rewardView.getGoldsOffer = Object("getGoldsOffer", rewardView, false);
        rewardView.reviewOffer = Object("reviewOffer", rewardView, false);
        rewardView.watchButton = Object("watchButton", rewardView, false);
        rewardView.addGoldsTips = Add<UILabel>("addGoldsTips", rewardView, false);
        rewardView.freeGiftIcon = Object("freeGiftIcon", rewardView, false);

        main.guideView = Add<NewPlayerGuideView>("guideView", null, false);
        // The hint is active itself but stays hidden with the inactive guide view until ShowGuide
        // shows the view.
        main.guideView.hint = Object("hint", main.guideView);
        return main;
    }

    /// <summary>
    /// Parents through the transform, so a child of an inactive view is off screen even with its
    /// own flag set, since activeInHierarchy checks every parent.
    /// </summary>
    private static GameObject Object(string name, Component parent, bool active = true)
    {
        GameObject item = new GameObject(name);
        if (parent != null)
            item.transform.parent = parent.transform;
        item.SetActive(active);
        return item;
    }

    /// <summary>
    /// Returns the new component, not its object; callers reach the object through gameObject.
    /// </summary>
    private static T Add<T>(string name, Component parent, bool active = true) where T : Component, new()
    {
        return Object(name, parent, active).AddComponent<T>();
    }
}
