/*
 * Drives the game's whole session from one scene object: it loads saved progress, starts the
 * analytics and ad SDKs, wires the views' mediators together and runs the loop of start, play,
 * game over and return. Awake builds the role catalogue and reads PlayerPrefs (unlocked roles,
 * selected role, best score, guide and no-ads flags) before any view exists. Start then inits each
 * view, takes its mediator and hands callbacks to the player cube and mediators, so gameplay
 * reaches StartGame, OnGainScore and GameOver through those callbacks. Score and gold live in the
 * main UI mediator, and the properties here only forward to it. Ad and reward outcomes come back
 * through SDK listeners keyed by the HZ_ tag strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using VelvezaPackage;
using Umeng;
using System;
using ChartboostSDK;
using Heyzap;


public class Main : MonoBehaviour
{
    /// <summary>
    /// Kind of follow-up shown after a run ends; only the gameOverType property picks among these
    /// values, and ShowOverView acts on all but NONE.
    /// </summary>
    public enum GAME_OVER_TYPE
    {
        NONE,
        PLAY_VIDEO,
        PICTURE,
        REVIEW
    }

  
    /// <summary>
    /// The non-negative values double as indexes into the scenes list, so that list must hold the
    /// MORNING to SNOW objects at positions 0 to 5 in this order; DEFAULT marks that no scene is
    /// active yet.
    /// </summary>
    public  enum SCENE_TYPE
    {
        DEFAULT = -1,
        MORNING = 0,
        YING = 1,
        DUSK = 2,
        NIGHT = 3,
        RAIN = 4,
        SNOW = 5
    }

    /// <summary>
    /// Passed, with the two URLs below, to the DeltaDNA StartSDK call in InitDna.
    /// </summary>
    public const string ENVIRONMENT_KEY = "YOUR_DELTADNA_ENVIRONMENT_KEY";
    public const string COLLECT_URL = "http://collect7289whtsj.deltadna.net/collect/api";
    public const string ENGAGE_URL = "http://engage7289whtsj.deltadna.net";

    /// <summary>
    /// Heyzap ad tags; they must stay const because OnHeyzapAdsVideoPlayOver switches on them as
    /// case labels, and each is the tag set on the show options of the matching ad.
    /// </summary>
    public const string HZ_REVIEW = "REVIEW";
    public const string HZ_GOLD_SHOP_GET_GOLDS = "GOLD_SHOP_GET_GOLDS";
    public const string HZ_GAME_OVER_GET_GOLDS = "GAME_OVER_GET_GOLDS";
    public const string HZ_INTERSTITIAL_AD = "HZ_INTERSTITIAL_AD";


    #region component variable

    public CubeController playerCube;
    public EnemyFactory enemyFactory;
    public GameOverView gameOverView;
    public StartView startView;
    public MainUIView mainUIView;
    public ShopView shopView;
    public GoldShopView goldShopView;
    public SettingView settingView;
    public RewardView rewardView;
    public NewPlayerGuideView guideView;
    public EditLevelView editLevelView;
    public UILabel versionLabel;
    public UILabel logLabel;
    /// <summary>
    /// Indexed by (int)SCENE_TYPE in SetScene, so its order has to follow the enum values.
    /// </summary>
    public List<GameObject> scenes;
    public MeshRenderer sceneBackgroundMesh;
    public Light scenelight;

    public GameOverMediator gameOverMediator;
    public StartMediator startMediator;
    public MainUIMediator mainUIMediator;
    public   ShopMediator shopMediator;
    public GoldShopMediator goldShopMediator;
    public   SettingMediator settingMediator;
    public RewardMediator rewardMediator;
    public    NewPlayerGuideMediator guideMediator;
    public    EditLevelMediator editLevelMediator;

    public GameObject rainEffect;
    public GameObject snowEffect;

    public PlayerModelVo currentSelectRole;

    /// <summary>
    /// _rolePatCount only grows, through GainRolePat, and is read through rolePatCount.
    /// </summary>
    public int rolePatTotalCount = 0;
    private int _rolePatCount = 0;

    #endregion component variable

    public AudioSource backgroundMusicEffect;

    public  CameraFollow cameraFollow;

    public static string ServiceUrl = "http://service.example/";

    private bool _isInitScene = true;
    private string[] sceneMaterialsRootPaths = new string[] { "默认", "下雨", "黄昏", "夜晚", "阴天", "下雪" };

    /// <summary>
    /// Playlist of scenes walked one step per return from the game-over view in OnOverReturnView;
    /// the index wraps to 0 after the last entry, so the sequence repeats with duplicates kept.
    /// </summary>
    SCENE_TYPE[] sceneIndexs = new SCENE_TYPE[]{
        SCENE_TYPE.MORNING,
        SCENE_TYPE.YING,
        SCENE_TYPE.DUSK, SCENE_TYPE.DUSK,SCENE_TYPE.NIGHT,
        SCENE_TYPE.RAIN, SCENE_TYPE.SNOW, SCENE_TYPE.SNOW, SCENE_TYPE.SNOW, SCENE_TYPE.DUSK, SCENE_TYPE.DUSK, SCENE_TYPE.NIGHT, SCENE_TYPE.RAIN,
        SCENE_TYPE.YING,SCENE_TYPE.MORNING,SCENE_TYPE.MORNING,  SCENE_TYPE.DUSK,SCENE_TYPE.DUSK,
        SCENE_TYPE.RAIN, SCENE_TYPE.NIGHT, SCENE_TYPE.SNOW, SCENE_TYPE.MORNING, SCENE_TYPE.YING, SCENE_TYPE.DUSK, SCENE_TYPE.DUSK,
        SCENE_TYPE.NIGHT,SCENE_TYPE.NIGHT
    };
    /// <summary>
    /// Starts as DEFAULT so the first SetScene call skips deactivating a previous scene.
    /// </summary>
    private SCENE_TYPE currentSceneType = SCENE_TYPE.DEFAULT;

    public static string STOP_ANIMATION_NAME = "stop";
    public static string GAME_START_ANIMATION_NAME = "crameZoomInAnimation";
    public static string GAME_OVER_ANIMATION_NAME = "crameZoomOutAnimation";
    public static string CRAME_STOP_SMALL_ANIMATION = "crameStopSmallAnimation";
    public static string CRAME_STOP_BIG_ANIMATION = "crameStopBigAnimation";

    private static Main _instance;
    /// <summary>
    /// Start overwrites the backing field with this component, so reads after Start return the
    /// scene instance.
    /// </summary>
    public static Main instance
    {
        get
        { 
            if (_instance == null)
                _instance = new Main();
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }


    private Action _tickAction;
    private bool _cancelTickInv = false;
    /// <summary>
    /// Both steps stop the repeat: CancelInvoke drops the pending call and the flag keeps a
    /// TickAction already running from scheduling another.
    /// </summary>
    public void CancelTickInv()
    {
        _cancelTickInv = true;
        CancelInvoke("TickAction");
    }
    /// <summary>
    /// Runs tickAction once after waitTime seconds and then every 0.05 seconds until CancelTickInv;
    /// a second call replaces the action but adds another Invoke chain.
    /// </summary>
    public void TickInv(Action tickAction, float waitTime)
    {
        _cancelTickInv = false;
        _tickAction = tickAction;
        Invoke("TickAction", waitTime);
    }
    /// <summary>
    /// Schedules the next tick before running the action, so an action that calls CancelTickInv
    /// cancels that pending call and ends the loop.
    /// </summary>
    void TickAction()
    {
        if (!_cancelTickInv)
        {
            Invoke("TickAction", 0.05f);
        }
        _tickAction();
    }


    public  List<PlayerModelVo> roleModels = new List<PlayerModelVo>();

    private int sceneIndex = 0;
    private GameObject _sceneSource;
    private GameObject _scenebackground;
    public static int oldVersion = 0;
    private int version = 1;

    public bool _needGuide = true;

    /// <summary>
    /// The setter writes to PlayerPrefs on every assignment, so the guide state survives restarts;
    /// 1 means the guide still has to run.
    /// </summary>
    public bool needGuide
    {
        get
        {
            return _needGuide;
        }
        set
        {
            _needGuide = value;
            PlayerPrefs.SetInt("isGuide3", _needGuide ? 1 : 0);
        }
    }
    public  string appleLeaderBoardId = "com.melvifen.whatsjumping.leaderboard.score";
    public static string googlePlayLeaderBoardName = "leaderboard_best_score";

    private bool _isPlayingGame = false;

    private bool IsInterstitialsAdReady = false;

    private int startGameIndex = 0;

    private GoogleMobileAdBanner banner;

    /// <summary>
    /// Order matters: initRoleInfos fills roleModels before the unlock data and selected role are
    /// looked up in it, and InitGoogleAds runs before InitAdsInfo because the isNoAds setter that
    /// InitAdsInfo calls can create a banner through GoogleMobileAd.
    /// </summary>
    private void Awake()
    {
        Application.targetFrameRate = 60;
        StringUtil.InitStringData();
        initRoleInfos();
        initRoleUnlockInfo();
        initCurrentPlayerRoleInfo();
        InitHighScore();
        InitGuideInfo();
        InitGoogleAds();
        InitAdsInfo();
      
        initUnityAds();
        InitHeyzapAds();
        InitYouMeng();
        InitDna();
    }

    /// <summary>
    /// Called by Invoke one second after Start; it subscribes to the connection result before
    /// Connect, then inits billing.
    /// </summary>
    private void InitGooglePlay()
    {
        GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
        SA_Singleton<GooglePlayConnection>.Instance.Connect();
        GameBillingManager.init();
    }

    private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess)
        {

        }
    }

    /// <summary>
    /// Hides the ranking, share-video, restore, rate and pay buttons, swaps the random-unlock
    /// button sprites and sets isNoAds, which also saves the flag and destroys any banner.
    /// </summary>
    private void InitPayAndroidUI()
    {
        startView.rankingIcon.SetActive(false);
        startView.rankingButton.SetActive(false);
        startView.everyPlayButton.SetActive(false);
        settingView.restoreButton.SetActive(false);
        gameOverView.rateButton.SetActive(false);
        gameOverView.shareVidoeButton.SetActive(false);
        isNoAds = true;
        shopView.openPayButton.SetActive(false);
        shopView.randomUnlockRoleButton.GetComponent<UIButton>().normalSprite = "100随机解锁1";
        shopView.randomUnlockRoleButton.GetComponent<UIButton>().pressedSprite = "100随机解锁2";
        rewardView.payAndroidIcon.SetActive(true);
    }


    private void InitDna()
    {
        DeltaDNA.DDNA.Instance.ClientVersion = "1.0.0";
        DeltaDNA.DDNA.Instance.StartSDK(ENVIRONMENT_KEY, COLLECT_URL, ENGAGE_URL, DeltaDNA.DDNA.AUTO_GENERATED_USER_ID);
    }

    private void InitYouMeng()
    {
        Umeng.Analytics.StartWithAppKeyAndChannelId(
             "YOUR_UMENG_APP_KEY", "MelviFen_GooglePlay");
    }

    void OnReadyForRecording(bool enabled)
    {
        if (enabled)
           Debug.Log("####################");
        else
            Debug.Log("%%%%%%%%%%%%%%%%%");
    }
    /// <summary>
    /// A missing key counts as ads enabled; either way the isNoAds setter runs, so the no-ads
    /// button and banner are brought in line with the flag here.
    /// </summary>
    private void InitAdsInfo()
    {
        if (PlayerPrefs.HasKey("noAds1"))
        {
            int noAdsInt = PlayerPrefs.GetInt("noAds1");
            isNoAds = noAdsInt == 0 ? false : true;
        }
        else
        {
            isNoAds = false;
        }
    }
    /// <summary>
    /// With no saved value the guide is on; a saved 0 turns it off, and the setter writes the same
    /// value back.
    /// </summary>
    private void InitGuideInfo()
    {
        if (PlayerPrefs.HasKey("isGuide3"))
        {
            int  needGuide_Int = PlayerPrefs.GetInt("isGuide3");
            needGuide = needGuide_Int == 0 ? false : true;
        }
        else
        {
            needGuide = true;
        }
    }

    private void initUnityAds()
    {
        if (UnityEngine.Advertisements.Advertisement.isSupported)
        {
            // Initialize Unity Advertisements with your iOS and Android Game IDs
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        }
    }

    /// <summary>
    /// Registers one display listener for every incentivized ad and prefetches the game-over gold
    /// and revive videos so they are ready when offered.
    /// </summary>
    private void InitHeyzapAds()
    {
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZIncentivizedAd.SetDisplayListener(OnHeyzapAdsVideoPlayOver);
        Heyzap.HZIncentivizedAd.Fetch(HZ_GAME_OVER_GET_GOLDS);
        Heyzap.HZIncentivizedAd.Fetch(HZ_REVIEW);
    }

    /// <summary>
    /// Rewards are granted only when the SDK reports a completed incentivized result; the tag picks
    /// the reward: HZ_REVIEW revives the run, the game-over tag adds 30 gold and the gold-shop tag
    /// adds 10, each logged to both analytics services before the gold is added and the tip is
    /// shown.
    /// </summary>
    void OnHeyzapAdsVideoPlayOver(string adState, string adTag)
    {
        if (adState == "incentivized_result_complete")
        {
            switch (adTag)
            {
                case HZ_REVIEW:
                    Review();
            
                    break;
                case HZ_GAME_OVER_GET_GOLDS:
                    DeltaDNA.DDNA.Instance.RecordEvent("watchVidioBonus", new DeltaDNA.EventBuilder().AddParam("bonusName", "GainGolds:30"));
                    int gainGoldCount1 = 30;
                    Umeng.GA.Bonus(gainGoldCount1, Umeng.GA.BonusSource.ShowVedioGetGolds_GameOver);
                    mainUIMediator.PlusGold(gainGoldCount1);
                    rewardMediator.ShowAddGoldsTips(gainGoldCount1);
                    break;
                case HZ_GOLD_SHOP_GET_GOLDS:
                    DeltaDNA.DDNA.Instance.RecordEvent("watchVidioBonus", new DeltaDNA.EventBuilder().AddParam("bonusName", "GainGolds:10"));
                    int gainGoldCount2 = 10;
                    Umeng.GA.Bonus(gainGoldCount2, Umeng.GA.BonusSource.ShowVedioGetGolds_Shop);
                    mainUIMediator.PlusGold(gainGoldCount2);
                    rewardMediator.ShowAddGoldsTips(gainGoldCount2);
                    break;
            }
        }
      
     
    }

    /// <summary>
    /// Revives through StartGame(true), which keeps the current score and level instead of
    /// resetting them.
    /// </summary>
    private void Review()
    {
        DeltaDNA.DDNA.Instance.RecordEvent("watchVidioBonus", new DeltaDNA.EventBuilder().AddParam("bonusName", "revival"));
        Umeng.GA.Bonus("review", 1, 0, Umeng.GA.BonusSource.ShowVedioForReview);
        StartGame(true);
    }

    /// <summary>
    /// Set by StartGame from its isReview argument; gameOverType reads it so a run can be revived
    /// only once.
    /// </summary>
    private GAME_OVER_TYPE prevType;
    private bool isReviewed = false;
    /// <summary>
    /// Each view's init must run before its mediator is read, and init() must come after all
    /// mediators are assigned because it hands them callbacks.
    /// </summary>
    void Start()
    {
        _instance = gameObject.GetComponent<Main>();
        instance = _instance;
        gameOverView.init();
        gameOverMediator = gameOverView.mediator;
        startMediator = startView.mediator;
        mainUIMediator = mainUIView.mediator;
        shopView.init();
        shopMediator = shopView.mediator;
        goldShopView.init();
        goldShopMediator = goldShopView.mediator;
        settingView.init();
        settingMediator = settingView.mediator;
        rewardView.init();
        rewardMediator = rewardView.mediator;
        guideView.init();
        guideMediator = guideView.mediator;
        editLevelView.init();
        editLevelMediator = editLevelView.mediator;
        init();
        AudioManager.instance.PlayStartSound();
        Invoke("InitGooglePlay", 1);

      
        if (IsShowCrossAds())
        {
            ShowCrossAds();
        }
    }

    /// <summary>
    /// Auto-caching is on, so the one-shot unsubscribe in didCacheInterstitial keeps later caches
    /// from showing the interstitial again.
    /// </summary>
    private void ShowCrossAds()
    {
        

        ChartboostSDK.Chartboost.setShouldPauseClickForConfirmation(false);
        ChartboostSDK.Chartboost.setAutoCacheAds(true);
        ChartboostSDK.Chartboost.didCacheInterstitial += didCacheInterstitial;
        ChartboostSDK.Chartboost.cacheInterstitial(CBLocation.WhatsJumping_Startup);
    }

    /// <summary>
    /// Counts launches in PlayerPrefs: launch 1 stores 1, launches 2 to 4 raise it to 4, and from
    /// launch 5 on the stored 4 is above 3, so it returns true and stops counting.
    /// </summary>
    private bool IsShowCrossAds()
    {
        if (PlayerPrefs.HasKey("startTimes"))
        {
            int startTimes = PlayerPrefs.GetInt("startTimes");
            if (startTimes > 3)
            {
                return true;
            }
            else
            {
                startTimes++;
                PlayerPrefs.SetInt("startTimes", startTimes);
            }
        }
        else
        {
            PlayerPrefs.SetInt("startTimes", 1);
        }
        return false;
    }

    void didCacheInterstitial(CBLocation location)
    {
        ChartboostSDK.Chartboost.showInterstitial(CBLocation.WhatsJumping_Startup);
        Debug.Log("didCacheInterstitial: " + location);

        ChartboostSDK.Chartboost.didCacheInterstitial -= didCacheInterstitial;
    }

    /// <summary>
    /// Kinematic mode freezes the player's rigidbody while paused; LevelPlay undoes every step.
    /// </summary>
    public void LevelStop()
    {
        enemyFactory.Pause();
        playerCube.isPaush = true;
        playerCube.playerRigidbody.isKinematic = true;
    }
    /// <summary>
    /// Resuming also starts a new run once the guide is finished.
    /// </summary>
    public void LevelPlay()
    {
        enemyFactory.Continue();
        playerCube.isPaush = false;
        playerCube.playerRigidbody.isKinematic = false;
        if (!needGuide)
        {
            StartGame();
        }
    }

    /// <summary>
    /// GetRoleInfoById returns the first matching id, so ids must stay unique while names may
    /// repeat. Entry 8866 is the random-unlock slot that lockedRoleIds skips, and 14 is the default
    /// role. A last argument other than 0 makes the role a score gift granted in OnGainScore
    /// instead of a locked shop role.
    /// </summary>
    private void initRoleInfos()
    {
        roleModels.Add(ParseRoleVo(8866, "random unlock", 200, "roleGift", "down", "hit"));

        roleModels.Add(ParseRoleVo(14, "alien dog", 0, "ufo3", "down", "hit"));

        roleModels.Add(ParseRoleVo(2, "pig", 400, "piga1", "down", "hit"));
 
        roleModels.Add(ParseRoleVo(6, "chicken", 400, "check2", "down", "hit"));
  
        roleModels.Add(ParseRoleVo(21, "fork", 400, "chaZi", "fork", "hit"));
    
        roleModels.Add(ParseRoleVo(27, "plunger", 400, "maTongSai", "plunger", "hit"));

        roleModels.Add(ParseRoleVo(152, "plunger2", 400, "maTongSai2", "plunger", "hit"));
     
        roleModels.Add(ParseRoleVo(4, "dog", 0, "dog", "down", "hit", 15));

        roleModels.Add(ParseRoleVo(110, "phone", 0, "phone1", "phone", "hit", 30));
   
        roleModels.Add(ParseRoleVo(100, "pop can", 400, "popCan", "popCan", "hit", 50));
 
        roleModels.Add(ParseRoleVo(116, "bowlingpin", 600, "bowlingPin", "down", "hit", 70));
   
        roleModels.Add(ParseRoleVo(112, "spanner", 0, "spanner", "down", "hit", 90));
  
        roleModels.Add(ParseRoleVo(26, "scream bird", 0, "jumpBird", "down", "hit", 128));

        roleModels.Add(ParseRoleVo(160, "mahjong", 600, "mahjong2", "mahjong", "hit", 168));

        roleModels.Add(ParseRoleVo(200, "billiard1", 600, "taiQiu1", "down", "hit", 198));
      
        roleModels.Add(ParseRoleVo(159, "chess2", 800, "chess2", "down", "hit", 238));

        roleModels.Add(ParseRoleVo(15, "yellow-man", 800, "yellowMan", "down", "hit", 288));

        roleModels.Add(ParseRoleVo(20, "king kong", 1000, "jinGang", "down", "hit", 388));
      
        roleModels.Add(ParseRoleVo(28, "jump", 800, "jump", "darts_jump", "hit", 588));

        roleModels.Add(ParseRoleVo(102, "watermelon", 400, "watermelon", "watermelon", "hit"));

        roleModels.Add(ParseRoleVo(7, "jump bug", 400, "maZa", "down", "hit"));
        
        roleModels.Add(ParseRoleVo(9, "sheep", 400, "sheep", "down", "hit"));
        
        roleModels.Add(ParseRoleVo(23, "monkey", 400, "mokey", "down", "hit"));
      
        roleModels.Add(ParseRoleVo(101, "paper plant", 400, "paperPlant", "paperPlant", "hit"));
        
        roleModels.Add(ParseRoleVo(103, "kitchen knife", 400, "kitchenKnife", "kitchenKnife", "hit"));

        roleModels.Add(ParseRoleVo(201, "billiard5", 600, "taiQiu2", "down", "hit"));
     
        roleModels.Add(ParseRoleVo(202, "billiard8", 600, "taiQiu3", "down", "hit"));
    
        roleModels.Add(ParseRoleVo(203, "billiard9", 600, "taiQiu4", "down", "hit"));

        roleModels.Add(ParseRoleVo(204, "billiard10", 600, "taiQiu5", "down", "hit"));

        roleModels.Add(ParseRoleVo(205, "dice", 600, "saizi", "mahjong", "hit"));
     
        roleModels.Add(ParseRoleVo(153, "paper plant2", 600, "paperPlant2", "paperPlant", "hit"));
   
        roleModels.Add(ParseRoleVo(115, "chicken", 600, "check", "down", "hit"));
       
        roleModels.Add(ParseRoleVo(5, "biddy", 600, "check3", "biddy", "hit"));
     
        roleModels.Add(ParseRoleVo(8, "frog", 600, "qingWa", "down", "hit"));
   
        roleModels.Add(ParseRoleVo(104, "stool", 600, "stool", "woodCar", "hit"));
       
        roleModels.Add(ParseRoleVo(105, "darts", 600, "darts", "darts_jump", "hit"));

        roleModels.Add(ParseRoleVo(150, "darts", 600, "darts2", "darts_jump", "hit"));
      
        roleModels.Add(ParseRoleVo(106, "mahjong", 600, "mahjong", "mahjong", "hit"));

        roleModels.Add(ParseRoleVo(206, "mahjong", 400, "mahjong3", "mahjong", "hit"));
    
        roleModels.Add(ParseRoleVo(16, "penguin", 600, "qiE", "down", "hit"));
       
        roleModels.Add(ParseRoleVo(151, "glasses", 600, "glasses", "down", "hit"));
       
        roleModels.Add(ParseRoleVo(154, "spade", 600, "poker", "paperPlant", "hit"));
     
        roleModels.Add(ParseRoleVo(155, "heart", 600, "poker2", "paperPlant", "hit"));
     
        roleModels.Add(ParseRoleVo(156, "club", 600, "poker3", "paperPlant", "hit"));
    
        roleModels.Add(ParseRoleVo(157, "diamond", 800, "poker4", "paperPlant", "hit"));
      
        roleModels.Add(ParseRoleVo(158, "chess", 800, "chess", "down", "hit"));
       
        roleModels.Add(ParseRoleVo(17, "penguin baby", 800, "xiaoQiE", "down", "hit"));
     
        roleModels.Add(ParseRoleVo(24, "pink monkey", 800, "mokeyDown", "down", "hit"));

        roleModels.Add(ParseRoleVo(11, "PC man", 800, "pc", "pc_no_9", "hit"));

        roleModels.Add(ParseRoleVo(107, "dumbbell", 800, "dumbbell", "dumbbell_hammer", "hit"));
      
        roleModels.Add(ParseRoleVo(108, "suitcase", 800, "suitcase", "suitcase", "hit"));
    
        roleModels.Add(ParseRoleVo(114, "lamb", 800, "lamb", "down", "hit"));
      
        roleModels.Add(ParseRoleVo(1, "box", 800, "jun", "down", "hit"));
      
        roleModels.Add(ParseRoleVo(3, "pirate pig", 800, "piga2", "down", "hit"));
       
        roleModels.Add(ParseRoleVo(29, "rock", 800, "rock", "down", "hit"));
      
        roleModels.Add(ParseRoleVo(111, "Scooter", 1000, "woodCar", "woodCar", "hit"));
     
        roleModels.Add(ParseRoleVo(19, "idog", 1000, "machineDog", "machineDog", "hit"));
 
        roleModels.Add(ParseRoleVo(12, "ET", 1000, "ufo", "down", "hit"));
      
        roleModels.Add(ParseRoleVo(25, "mystery", 1000, "miMan", "mystery", "hit"));

        roleModels.Add(ParseRoleVo(109, "thunder hammer", 1000, "thunderHammer", "dumbbell_hammer", "hit"));
   
        roleModels.Add(ParseRoleVo(113, "phone", 1000, "phone2", "phone", "hit"));

        roleModels.Add(ParseRoleVo(180, "phone", 1000, "phone3", "phone", "hit"));

        roleModels.Add(ParseRoleVo(181, "phone", 1000, "phone4", "phone", "hit"));
    }

    /// <summary>
    /// The double-jump sound is fixed for every role; needScore 0 means the role is not tied to a
    /// score.
    /// </summary>
    private PlayerModelVo ParseRoleVo(int id, string name, int price,string modelName, string jumpSound,string hitSound,int needScore = 0)
    {
        PlayerModelVo playerModel = new PlayerModelVo();
        playerModel.id = id;
        playerModel.roleName = name;
        playerModel.price = price;
        playerModel.modelResourceName = modelName;
        playerModel.jumpSound = jumpSound;
        playerModel.doubleJumpSound = "darts_jump";
        playerModel.hitSound = hitSound;
        playerModel.needScore = needScore;
        return playerModel;
    }


    #region Methods

    /// <summary>
    /// Wires the cube's game-over and score callbacks and the mediators' start and return
    /// callbacks, pools enemies, shows the morning scene and opens the start view; the level grade
    /// begins at 0 while the guide is pending and at 1 otherwise.
    /// </summary>
    private void init()
    {
        playerCube.RoleOverCallback = OnGameOver;
        playerCube.GainScoreCallback = OnGainScore;
        startMediator.startGameCallBack = OnStartGame;
        gameOverMediator.openStartViewCallBack = OnOverReturnStartView;
        gameOverMediator.startGameCallBack = OnStartGame;

        shopMediator.openStartViewCallBack = OnReturnStartView;
        shopMediator.startGameCallBack = OnStartGame;
        enemyFactory.InitObjectPool();
        EnemyManager.InitAllEnemys();
        SetScene(SCENE_TYPE.MORNING);
        enemyFactory.SetLevelGrade(needGuide ? 0 : 1);
        playerCube.ResetInit();
        OnOpenStartView();
    }

    void OnOverReturnStartView()
    {
        OnOverReturnView();
    }

    public void OnOverReturnShopView()
    {
        OnOverReturnView(false);
    }

    /// <summary>
    /// The scene change, reward close and view switch run only when the background transition calls
    /// back. The scene is taken from sceneIndexs before the index advances, so the first return
    /// shows entry 0 and the return after the last entry shows it again.
    /// </summary>
    private void OnOverReturnView(bool isStartView = true)
    {
        EventDelegate.Callback callBack = delegate()
        {
            SCENE_TYPE nextSceneType = sceneIndexs[sceneIndex];
            SetScene(nextSceneType);
            if (sceneIndex == sceneIndexs.Length - 1)
                sceneIndex = 0;
            else
                sceneIndex += 1;
            rewardMediator.Close();
            if (isStartView)
                OnReturnStartView();
            else
                OnReturnShopView();
        };
        mainUIMediator.PlayTransformBackgroundAnimation(callBack);
    }

    /// <summary>
    /// Loads the best score once at startup; ShowOverView keeps it and the saved value in step
    /// afterwards.
    /// </summary>
    private void InitHighScore()
    {
        if (PlayerPrefs.HasKey("highScore"))
        {
            bestScore = PlayerPrefs.GetInt("highScore");
        }
        else
        {
            bestScore = 0;
        }
    }

    public int bestScore;

    /// <summary>
    /// Gold has no field here; reads and writes go to the main UI mediator.
    /// </summary>
    public int totalGold
    {
        get
        {
          return  mainUIMediator.GetGoldCount();
        }
        set
        {
            mainUIMediator.SetGold(value);
        }
    }

    /// <summary>
    /// Returns at once when the scene is unchanged, which also skips restarting music and effects.
    /// Otherwise it turns off the old scene object, turns on the new one, resets rain, snow and
    /// music pitch, then applies the scene's light, sound and lightning.
    /// </summary>
    private  void SetScene(SCENE_TYPE type)
    {
        if (currentSceneType.Equals(type))
            return;
        else
        {
            if (currentSceneType != SCENE_TYPE.DEFAULT)
            {
                int lastSceneIndex = (int)currentSceneType;
          
                scenes[lastSceneIndex].SetActive(false);
              
            }
            currentSceneType = type;
            scenes[(int)type].SetActive(true);
        
           
            startMediator.ChangeBackgroundMusicBy(type);

            rainEffect.SetActive(false);
            snowEffect.SetActive(false);
            Main.instance.backgroundMusicEffect.pitch = 1;
            switch (type)
            {
                case SCENE_TYPE.DUSK:
                    scenelight.color = new Color(1, 1, 1);
                    AudioManager.instance.PlayBackgroundEffect("normalBg");
                    Main.instance.backgroundMusicEffect.pitch = 0.5f;
                    HideFlashLight();
                    break;
                case SCENE_TYPE.MORNING:
                    scenelight.color = new Color(1, 1, 1);
                    AudioManager.instance.PlayBackgroundEffect("normalBg");
                    HideFlashLight();
                    break;
                case SCENE_TYPE.SNOW:
                    scenelight.color = new Color(1, 1,1 );
                    AudioManager.instance.PlayBackgroundEffect("normalBg");
                    snowEffect.SetActive(true);
                    HideFlashLight();
                    break;
                case SCENE_TYPE.NIGHT:
                    // 115/255 and 103/255 give about (0.45, 0.40, 1.0), a blue tint shared with
                    // RAIN.
                    scenelight.color = new Color(1.0f / 255 * 115, 1.0f / 255 * 103, 1);
                    AudioManager.instance.PlayBackgroundEffect("nightBg");
                    HideFlashLight();
                    break;
                case SCENE_TYPE.YING:
                    scenelight.color = new Color(1, 1, 1);
                    rainEffect.SetActive(true);
                    AudioManager.instance.PlayBackgroundEffect("rainBg");
                    ActivateFlashLight();
                    break;
                case SCENE_TYPE.RAIN:
                    rainEffect.SetActive(true);
                    scenelight.color = new Color(1.0f / 255 * 115, 1.0f / 255 * 103, 1);
                    AudioManager.instance.PlayBackgroundEffect("rainBg");
                    ActivateFlashLight();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// The first flash comes 3 seconds after the scene switch; CancelInvoke first keeps repeated
    /// activations from stacking timers.
    /// </summary>
    private void ActivateFlashLight()
    {
        flashLightAnimation.gameObject.SetActive(true);
        flashLightAnimation.animator.enabled = true;
        CancelInvoke("PlayFlashLight");
        Invoke("PlayFlashLight", 3);
    }

    /// <summary>
    /// Reschedules itself every 10 seconds only while the light object is active, so HideFlashLight
    /// ends the cycle.
    /// </summary>
    private void PlayFlashLight()
    {
        flashLightAnimation.Play();
        flashLightAnimation.animator.Play("state", 0, 0);
        if (flashLightAnimation.gameObject.activeSelf)
        {
            CancelInvoke("PlayFlashLight");
            Invoke("PlayFlashLight", 10);
        }
    }
    private void HideFlashLight()
    {
        CancelInvoke("PlayFlashLight");
        flashLightAnimation.gameObject.SetActive(false);
        if (flashLightAnimation.animator != null)
            flashLightAnimation.animator.enabled = false;
    }

    public AnimationEvent flashLightAnimation;

    /// <summary>
    /// First step of a load chain: an unparsable or missing old version becomes 0, then the current
    /// version file is requested and LoadVersionOver continues.
    /// </summary>
    private void LoadOldVersionOver(object obj)
    {
        if (obj != null)
        {
            int.TryParse(obj as string,out oldVersion);
        }
        else
        {
            oldVersion = 0;
        }
        AssetsLoader.instance.load("/gameAsset/", "version", 0, 0, LoadVersionOver);
    }

    /// <summary>
    /// Falls back to oldVersion when the version file is missing, then loads the level table with
    /// both numbers; LevelTableLoadOver shows the version in the label.
    /// </summary>
    private void LoadVersionOver(object obj)
    {
        if (obj != null)
        {
            version = int.Parse(obj as string);
             AssetsLoader.instance.ShowLog("goodVersion" + version);
        }
        else
        {
            version = oldVersion;
              AssetsLoader.instance.ShowLog("MissVersion" + version);
        }
        AssetsLoader.instance.load("/gameAsset/", "level", version, oldVersion, LevelTableLoadOver, false);
    }

    private void LevelTableLoadOver(object obj)
    {
        versionLabel.text = string.Format("beta:{0}", version);
        AssetsLoader.instance.ShowLog(obj.ToString());
        Debug.Log( obj.ToString());
    }

    private void PlayStartAnimation()
    {
        PlayMainUIStartAnimation();
    }

    private void PlayMainUIStartAnimation()
    {
    }

    private void PlayOverAnimation()
    {
        PlayMainUIOverAnimation();
    }

    private void PlayMainUIOverAnimation()
    {
    }

    /// <summary>
    /// Ignored while the guide runs. The grade follows the new score: above 60 gives 5, above 40
    /// gives 4, above 35 gives 3, above 19 gives 2. A gift spawns when this gain crosses a role's
    /// needScore, for example score 12 plus 3 reaches 15 and passes the dog's 15, so role 4 is
    /// added. The break allows at most one gift per gain.
    /// </summary>
    void OnGainScore(int value)
    {
        if (needGuide)
            return;
        mainUIMediator.PlusScore(value);
        if (score > 60)
            enemyFactory.SetLevelGrade(5);
        else if (score > 40)
            enemyFactory.SetLevelGrade(4);
        else if (score > 35)
            enemyFactory.SetLevelGrade(3);
        else if (score > 19)
            enemyFactory.SetLevelGrade(2);
        for (int index = 0; index < instance.roleModels.Count; index++)
        {
            PlayerModelVo playerModel = instance.roleModels[index];
            if (playerModel.needScore == 0)
                continue;
            if (score - value < playerModel.needScore && score >= playerModel.needScore)
            {
                enemyFactory.AddRoleGiftBy(playerModel.id);
                break;
            }
        }
    }

    /// <summary>
    /// The score is read live from the main UI mediator, so it already includes the gain that
    /// OnGainScore just added.
    /// </summary>
    public int score
    {
        get
        {
            return mainUIMediator.GetScore();
        }
    }

    private void OnOpenStartView()
    {
        startMediator.ShowView();
    }

    /// <summary>
    /// Subscribes the interstitial load and open events that keep IsInterstitialsAdReady current.
    /// </summary>
    private void InitGoogleAds()
    {
        GoogleMobileAd.Init();
        GoogleMobileAd.AddKeyword("game");
        GoogleMobileAd.OnInterstitialLoaded += OnInterstitialsLoaded;
        GoogleMobileAd.OnInterstitialOpened += OnInterstitialsOpen;
        GoogleMobileAd.SetBirthday(1989, AndroidMonth.MARCH, 18);
        GoogleMobileAd.TagForChildDirectedTreatment(false);
    }

    private void InitInterstitialAd()
    {
        GoogleMobileAd.LoadInterstitialAd();
    }
    private void OnInterstitialsLoaded()
    {
        IsInterstitialsAdReady = true;
    }

    private void OnInterstitialsOpen()
    {
        IsInterstitialsAdReady = false;
    }

    /// <summary>
    /// Forces a garbage collection before the menu shows, then resets the player and clears
    /// enemies.
    /// </summary>
    public void OnReturnStartView()
    {
        GC.Collect();
        mainUIMediator.HideLevelText();
        playerCube.ResetInit();
        enemyFactory.ClearEnemys();
        startMediator.ShowView();
    }

    /// <summary>
    /// Also hides the player cube, which stays inactive while the shop is open.
    /// </summary>
    public void OnReturnShopView()
    {
        gameOverMediator.Close();
        playerCube.ResetInit();
        enemyFactory.ClearEnemys();
        playerCube.gameObject.SetActive(false);
        shopMediator.ShowView();
    }

    void OnStartGame()
    {
        StartGame();
    }

    /// <summary>
    /// A revive keeps score, level index and grade; a fresh run resets the score and level, and
    /// while the guide is pending uses grade 0 and hides the score. The banner is hidden during
    /// play, and startGameIndex numbers the runs for analytics, giving labels such as "3startGame".
    /// </summary>
    private void StartGame(bool isReview = false)
    {
        PlayStartAnimation();
        isReviewed = isReview;
        mainUIMediator.ShowScore();
        
        if (!isReview)
        {
            enemyFactory.levelIndex = 1;
            mainUIMediator.SetScore(0);
            if (needGuide)
            {
              
                enemyFactory.SetLevelGrade(0);
                mainUIMediator.HideScore();
            }
            else
            {
                enemyFactory.SetLevelGrade(1);
            }
        }

        gameOverMediator.Close();
        playerCube.isRoleOver = false;
        playerCube.ResetInit();
        enemyFactory.StartWork();
        mainUIMediator.AddClickEventListener();
        if (banner != null)
            banner.Hide();
        startGameIndex++;
        Umeng.GA.StartLevel(string.Format("{0}startGame" , startGameIndex));
    }

    public int rolePatCount
    {
        get
        {
            return _rolePatCount;
        }
    }

    private bool _isNoAds = false;
    /// <summary>
    /// Each assignment is saved to PlayerPrefs and updates the UI and banner: true hides the no-ads
    /// button and destroys the banner, false shows the button and creates a bottom smart banner if
    /// none exists.
    /// </summary>
    public bool isNoAds
    {
        get
        {
            return _isNoAds;
        }
        set
        {
            _isNoAds = value;
            PlayerPrefs.SetInt("noAds1",_isNoAds? 1 : 0);
            if (value)
            {
                shopView.noAdsButton.SetActive(false);
                if(banner != null)
                {
                    GoogleMobileAd.DestroyBanner(banner.id);
                    banner = null;
                }
            }
            else
            {
                shopView.noAdsButton.SetActive(true);
                if (banner == null)
                {
                    banner = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
                    banner.OnLoadedAction += OnBannerLoadedAction;
                }
            }
        }
    }


    private void OnBannerLoadedAction(GoogleMobileAdBanner banner)
    {
        // Unsubscribes after the first load, so later reloads do not show the banner on their own.
        // StartGame and GameOver hide and show it explicitly.
        banner.OnLoadedAction -= OnBannerLoadedAction;
        banner.Show();
    }
    /// <summary>
    /// Pushes the enemy factory's score range and coin positions to the progress bar, then places
    /// the player at the current score.
    /// </summary>
    public void ResetLevelProgress()
    {
        mainUIView.levelProgress.SetMixAndMaxScore(enemyFactory.mixScore, enemyFactory.maxScore);
        mainUIView.levelProgress.SetCoinList(enemyFactory.goldsIndexList);
        mainUIView.levelProgress.updatePlayerProgress(score);
    }

    private void OnGameOver()
    {
        GameOver();
    }

    Action _screenshotCallBack;
    /// <summary>
    /// Only one callback is held, so a second call before the first capture finishes replaces the
    /// first callback.
    /// </summary>
    public void CutScreenshot(Action screenshotCallBack = null)
    {
        _screenshotCallBack = screenshotCallBack;
        StartCoroutine(GetScreenshot());
    }

    public Texture2D screenshot;
    /// <summary>
    /// Waiting for the end of the frame lets rendering finish so ReadPixels copies the full frame.
    /// The previous texture is destroyed first so repeated captures do not pile up, and the
    /// callback is cleared after one use.
    /// </summary>
    private IEnumerator GetScreenshot()
    {
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        if (screenshot != null)
            Destroy(screenshot);
        screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenshot.Apply();
        if (_screenshotCallBack != null)
        {
            _screenshotCallBack();
            _screenshotCallBack = null;
        }

    }


    /// <summary>
    /// ShowOverView runs first so the best score is updated before the analytics line, which reads
    /// like "3gameOver,score:25,bestScore:40".
    /// </summary>
    private void GameOver()
    {
        ShowOverView();
        enemyFactory.StopWork();
        mainUIMediator.HideScore();
        if (banner != null)
            banner.Show();
        Umeng.GA.FinishLevel(string.Format("{0}gameOver,score:{1},bestScore:{2}",startGameIndex,  mainUIMediator.GetScore(),bestScore ));
    }

    /// <summary>
    /// The best score is raised before gameOverType is read, so a new record always beats 40
    /// percent of itself and offers a revive unless one was used. An interstitial is fetched when
    /// none is ready, and shown after 0.6 seconds on about one game over in four if one is
    /// available and ads are on.
    /// </summary>
    private void ShowOverView()
    {
        if (mainUIMediator.GetScore() > bestScore)
        {
            bestScore = mainUIMediator.GetScore();
            PlayerPrefs.SetInt("highScore", mainUIMediator.GetScore());
            SA_Singleton<GooglePlayManager>.Instance.SubmitScore(googlePlayLeaderBoardName, bestScore);
        }
		
        GAME_OVER_TYPE gameOverType = this.gameOverType;
        switch (gameOverType)
        {
            case GAME_OVER_TYPE.PICTURE:
                Invoke("CloseAdv", 3);
                break;
            case GAME_OVER_TYPE.PLAY_VIDEO:
                HZIncentivizedAd.Fetch(HZ_GAME_OVER_GET_GOLDS);
                Invoke("ShowRewardView", 0.6f);
                break;
            case GAME_OVER_TYPE.REVIEW:
                Invoke("ShowReviewView", 0.6f);
                break;
        }
        if (!Heyzap.HZInterstitialAd.IsAvailable(HZ_INTERSTITIAL_AD))
        {
            Heyzap.HZInterstitialAd.Fetch(HZ_INTERSTITIAL_AD);
        }
        if (IsShowGoogleAds() && Heyzap.HZInterstitialAd.IsAvailable(HZ_INTERSTITIAL_AD) && !_isNoAds)
        {
            Invoke("ShowInterstitialAd", 0.6f);
        }
        Invoke("ShowFreeGift", 0.6f);

        gameOverMediator.ShowView(mainUIMediator.GetScore(), bestScore);
    }

    private void ShowInterstitialAd()
    {
        HZIncentivizedShowOptions options = new HZIncentivizedShowOptions();
        options.Tag = HZ_INTERSTITIAL_AD;
        HZInterstitialAd.ShowWithOptions(options);
    }

    /// <summary>
    /// Random.Range with int bounds returns 0 to 3, so this is true one time in four.
    /// </summary>
    private bool IsShowGoogleAds()
    {
       int showIndex = UnityEngine.Random.Range(0, 4);
       return showIndex != 0 ? false : true;
    }

    private void ShowFreeGift()
    {
        rewardMediator.ShowFreeGift();
    }

    private void ShowRewardView()
    {
        rewardMediator.ShowRewardView(RewardMediator.RewardType.GET_GOLDS, OnShowVideoAds);
    }

    private void ShowReviewView()
    {
        rewardMediator.ShowRewardView(RewardMediator.RewardType.REVIEW, reviewCallBack);
    }
    
    private void OnShowVideoAds()
    {
        HZIncentivizedShowOptions options = new HZIncentivizedShowOptions();
        options.Tag = HZ_GAME_OVER_GET_GOLDS;
        HZIncentivizedAd.ShowWithOptions(options);
    }

    public void ShowGetTenGoldsVedioAds()
    {
        HZIncentivizedShowOptions options = new HZIncentivizedShowOptions();
        options.Tag = HZ_GOLD_SHOP_GET_GOLDS;
        HZIncentivizedAd.ShowWithOptions(options);
    }

    private void reviewCallBack()
    {
        HZIncentivizedShowOptions options = new HZIncentivizedShowOptions();
        options.Tag = HZ_REVIEW;
        HZIncentivizedAd.ShowWithOptions(options);
    }

    private void CloseAdv()
    {
        gameOverMediator.ShowButtons();
    }

    /// <summary>
    /// A revive is offered when the score beats 40 percent of the best score and no revive was used
    /// this run, for example best 50 gives a threshold of 20, so a score of 21 qualifies.
    /// </summary>
    private GAME_OVER_TYPE gameOverType
    {
        get
        {
            if (mainUIMediator.GetScore() > bestScore * 0.4 && !isReviewed)
                return GAME_OVER_TYPE.REVIEW;
            int minSelectIndex = 0;
            int maxSelectIndex = 10;
            int selectIndex = UnityEngine.Random.Range(minSelectIndex, maxSelectIndex);

            if (selectIndex >= minSelectIndex && selectIndex < maxSelectIndex)
                return GAME_OVER_TYPE.PLAY_VIDEO;

            return GAME_OVER_TYPE.NONE;
        }
    }

    /// <summary>
    /// Saves the id even when GetRoleInfoById finds no role, in which case currentSelectRole
    /// becomes null.
    /// </summary>
    public void SetPlayerRoleId(int roleId)
    {
        currentSelectRole = GetRoleInfoById(roleId);
        WriteCurrentSelectRoleId(roleId);
    }
    /// <summary>
    /// Role 14 is the default when nothing is saved.
    /// </summary>
    private void initCurrentPlayerRoleInfo()
    {
        int currentSelectRoleId = 0;
        if (PlayerPrefs.HasKey("currentSelectRoleId"))
        {
            currentSelectRoleId = PlayerPrefs.GetInt("currentSelectRoleId");
        }
        else
        {
            currentSelectRoleId = 14;
        }
        SetPlayerRoleId(currentSelectRoleId);
    }

   public void WriteCurrentSelectRoleId(int id)
    {
        PlayerPrefs.SetInt("currentSelectRoleId", id);
    }

    /// <summary>
    /// On first launch the current catalogue is encoded and saved, then parsed back by the same
    /// path used for saved data.
    /// </summary>
    private void initRoleUnlockInfo()
    {
        string rolesUnlockInfo = string.Empty;
        if (PlayerPrefs.HasKey("rolesUnlockInfo3"))
        {
            rolesUnlockInfo = PlayerPrefs.GetString("rolesUnlockInfo3");
        }
        else
        {
            rolesUnlockInfo = WriteRoleUnlockInfo();
        }
        ReadRoleUnlockInfoBy(rolesUnlockInfo);
    }

    /// <summary>
    /// Saves every role's state at once, so call it after any change to isUnlock.
    /// </summary>
    public string WriteRoleUnlockInfo()
    {
        string rolesUnlockInfo = GetRoleUnlockInfoOfString();
        PlayerPrefs.SetString("rolesUnlockInfo3", rolesUnlockInfo);
        return rolesUnlockInfo;
    }

    private List<int> _lockedRoleIds = new List<int>();
    /// <summary>
    /// 获取未解锁的角色
    /// </summary>
    public List<int> lockedRoleIds
    {
        get
        {
            _lockedRoleIds.Clear();
            for (int index = 0; index < roleModels.Count; index++)
            {
                PlayerModelVo playerModel = roleModels[index];
                if (playerModel.id == 8866)
                    continue;
                if (playerModel.isUnlock)
                    continue;
                if (playerModel.needScore != 0)
                    continue;
                _lockedRoleIds.Add(playerModel.id);
            }
            return _lockedRoleIds;
        }
    }
    public void UnlockRoleById(int roleId)
    {
        GetRoleInfoById(roleId).isUnlock = true;
        WriteRoleUnlockInfo();
    }

    /// <summary>
    /// Expects "id,flag" pairs joined by '|', such as "14,1|2,0": role 14 unlocked, role 2 locked.
    /// Ids not in the catalogue are skipped, and roles missing from the string keep their current
    /// state.
    /// </summary>
    public void ReadRoleUnlockInfoBy(string roleUnlockInfo)
    {
        char[] splitStrs = { '|' };
        char[] splitItemStrs = { ',' };
        string[] infos = roleUnlockInfo.Split(splitStrs);
        foreach (string info in infos)
        {
            if (info == string.Empty)
                continue;
            string[] roleInfos = info.Split(splitItemStrs);
            if (roleInfos.Length == 0)
            {
                continue;
            }         
                int roleId = int.Parse(roleInfos[0]);
                bool isUnlock = roleInfos[1] == "0" ? false : true;
                PlayerModelVo playerModel = GetRoleInfoById(roleId);
                if (playerModel == null)
                    continue;
                playerModel.isUnlock = isUnlock; 
            
        }
    }

    /// <summary>
    /// 根据预设id获取预设
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public  PlayerModelVo GetRoleInfoById(int roleId)
    {
        for (int index = 0; index < roleModels.Count; index++)
        {
            PlayerModelVo playerModel = roleModels[index];
            if (playerModel.id == roleId)
            {
                return playerModel;
            }
        }
        return null;
    }

    /// <summary>
    /// 将角色数据转换成方便读取的数据
    /// </summary>
    /// <returns></returns>
    private string GetRoleUnlockInfoOfString()
    {
        string unLockInfo = string.Empty;
        for (int index = 0; index < roleModels.Count; index++)
        {    
            PlayerModelVo playerModel = roleModels[index];
            int isUnLock = playerModel.isUnlock ? 1 : 0;
            if (playerModel.id == 14)
                isUnLock = 1;
            string info = playerModel.id.ToString() + "," + isUnLock.ToString();
            if (index > 0)
                info  = "|" + info;
            unLockInfo += info;
        }
        return unLockInfo;
    }

    /// <summary>
    /// Adds to the pat counter only in memory; nothing here saves it.
    /// </summary>
    public void GainRolePat(int count)
    {
        _rolePatCount += count;
    }
    #endregion Methods
}
