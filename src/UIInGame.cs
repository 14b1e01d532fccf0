/*
 * In-game HUD for ammo, health, countdown, mission progress, enemy radar, headshot effects and the
 * movement joystick. RefreshPage must run first: it caches the player, scene, state and current
 * weapon, and hooks the player's shoot, hit and reload callbacks to this page. A first-time player
 * gets a two-step tutorial (shoot, then move) before the level's mission callbacks are registered.
 * Other systems push radar directions, countdown text, NPC health and mission counts in through
 * the public setters, and Update follows the player's touch with the joystick every frame.
 */
using UnityEngine;
using System.Collections;
using Zombie3D;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// UI游戏中状态,包含子弹剩余量、游戏时间、任务提示、角色血量、更换枪械按钮及冲锋枪时的装弹时间槽
/// </summary>
public class UIInGame : BaseUI, IPointerDownHandler
{
    /// <summary>
    /// 换弹音效
    /// </summary>

    [CNName("换弹音效")]
    public AudioClip reloadEffect;

    /// <summary>
    /// 用来提示玩家点击多人按钮可以获得免费试用枪的关卡
    /// </summary>
    [CNName("使用枪械关卡")]
    public int tryGunLevelID;

    /// <summary>
    /// 游戏中实时手机角色血量并显示
    /// </summary>
    public Text playerHp;

    public GameObject timePanel;
    public Text timeDisplay;
    public Image gunSprite;
    public Text curBullet;
    public Text maxBullet;
    public RectTransform moveJoyStick;
    public RectTransform moveJoySticThumb;
    public Slider reloadSlider;

    // 当前任务组提示。从屏幕中间向上飞入
    public Text missionDesc;

    [CNName("怪物雷达半径")]
    public float radarRadius = 10;
    /// <summary>
    /// Parallel lists: entry i in both belongs to the same radar marker. They only grow, and
    /// markers beyond the current enemy count are hidden so they can be reused later.
    /// </summary>
    protected List<RectTransform> enemyRadar = new List<RectTransform>();
    protected List<Image> radarImage = new List<Image>();

    [CNName("时间槽")]
    public GameObject timeGameObject;
    [CNName("赏金任务目标")]
    public Transform rewardMissionTarget;
    [CNName("赏金任务数量")]
    public Text rewardMissionNum;
    [CNName("赏金任务描述")]
    public Text rewardMissionDesc;
    [CNName("赏金任务进度")]
    public GameObject rewardTargetProcess;
    [CNName("低血量提示")]
    public GameObject bloodImage;

    [CNName("奖励模式icon")]
    public Image rewardIcon;
    [CNName("防守模式NPC血条")]
    public GameObject npcHp;
    [CNName("NPC血量")]
    public Image imageHp;

    public Sprite[] rewardTypeIcons;

    /// <summary>
    /// 爆头暴击文字及数量
    /// </summary>
    public GameObject headShotImg;
    public Text headShotNum;
    public GameObject headShotIcon;
    /// <summary>
    /// Filled by ShotHeadFadeOut in the order icon, number, text image, and rewound by
    /// DoHeadShotEffect.
    /// </summary>
    protected DG.Tweening.Tweener[] headShotTween = new DG.Tweening.Tweener[3];

    protected Player player;
    protected GameScene gameScene;
    protected GameState gameState;
    protected float screenScale;
    protected Weapon curWeapon;
    /// <summary>
    /// Maps an equip slot (0 or 1) to an index in allWeapons; -1 marks an empty slot.
    /// </summary>
    protected int[] equipWeaponsID;
    protected int curWeaponID;
    protected List<Weapon> allWeapons;
    protected float counter;
    protected float reloadTime;
    protected LevelCfg levelData;
    protected bool canHide = false;

    protected LevelCtrl levelCtrl;

    //屏幕提示
    public GameObject teachShoot;
    public GameObject teachMove;

    /// <summary>
    /// -1 means no tutorial input is awaited, 0 waits for a shoot press on the right side, 1 means
    /// the move hint is showing.
    /// </summary>
    protected int TeachIndex = -1;

    public GameObject enemyRadarTemplete;
    public GameObject boxRadarTemplete;
    public RectTransform npcRadar;

    public override void RefreshPage(params int[] param)
    {
        curWeaponID = Singleton<DynamicData>.Instance.playerEquiGunIndex;
        gameScene = GameApp.GetInstance().GetGameScene();
        gameState = GameApp.GetInstance().GetGameState();
        player = gameScene.GetPlayer();
        // Height over width, e.g. 1080/1920 = 0.5625; Update uses it to turn touch positions into
        // the 1280-wide UI space.
        screenScale = (float)Screen.height / Screen.width;
        equipWeaponsID = GameApp.GetInstance().GetGameState().GetRectToWeaponMap();
        allWeapons = GameApp.GetInstance().GetGameState().GetWeapons();
        // The current weapon is found through the equip slot, not directly: slot -> weapon index
        // -> Weapon.
        curWeapon = allWeapons[equipWeaponsID[curWeaponID]];
        gunSprite.sprite = curWeapon.GunSprite;
        reloadTime = curWeapon.Reload;
        counter = 0f;
        levelData = GameApp.GetInstance().GetGameConfig().GetLevelCfg(Singleton<DynamicData>.Instance.SelectLevel);

        missionDesc.text = levelData.mission;

        // From here the player drives the HUD: each shot refreshes the ammo text, each hit
        // refreshes HP, and charging shows and fills the reload slider.
        player.OnShootCallBack = RefreshDisplayData;
        player.OnHitCallBack = RefreshPlayerHp;
        player.SetIsInChargeCallBack = SetIsInCharge;
        player.SetChargeSliderPercentCallBack = SetReloadSliderPercent;
        player.RefreshWeaponBullet = RefreshWeaponBullet;
        RefreshDisplayData();
        RefreshPlayerHp();

        if (Singleton<DynamicData>.Instance.SelectLevel == tryGunLevelID)
        {
            StartCoroutine(ShowTryGun("UMP45"));
        }
        // Removed again in OnDestroy so a destroyed page is not called by the singleton's event.
        Singleton<DynamicData>.Instance.OnHeadShotNumChanged += DoHeadShotEffect;

        levelCtrl = GameObject.Find("LevelCtrl").GetComponent<LevelCtrl>();
        player.levelCtrl = levelCtrl;
        // Defend levels keep the player in place for the whole level.
        if (levelCtrl.target == LevelTarget.DEFEND)
        {
            player.InputController.EnableMoveInput = false;
        }
        // During the tutorial the mission callbacks are not set here; ShowTeachMove sets them once
        // the shoot step is done.
        if (!Singleton<DynamicData>.Instance.teachFinished)
        {
            player.InputController.EnableMoveInput = false;
            teachShoot.SetActive(true);
            TeachIndex = 0;
        }
        else
        {
            levelCtrl.SetUICallBack(SetMissionDescription);
            levelCtrl.SetRewardNumCallBack(SetMissionNum);
            //进行回调,设置奖励ICON种类
            levelCtrl.SetUIType(SetRewardMissionType);
            if (Singleton<DynamicData>.Instance.SelectLevel == 1)
            {
                GameObject.Find("LevelCtrl").GetComponent<LevelCtrl>().teachObject.GetComponent<Animation>().Play("Mod_zhalan0");
            }
        }

        GameApp.ShowAdAndVideo((int)page,
            (result, adType, code, cdTime) =>
            {
            });
    }

    public void OnDestroy()
    {
        base.OnDestroy();
        if (Singleton<DynamicData>.Instance != null)
        {
            Singleton<DynamicData>.Instance.OnHeadShotNumChanged -= DoHeadShotEffect;
        }
    }

    /// <summary>
    /// 关卡开始时,显示出来关卡目标内容
    /// </summary>
    public void SetMissionDescription(string des)
    {
        rewardMissionDesc.text = des;

        for (int i = 0; i < rewardMissionTarget.childCount; i++)
        {
            DOTweenAnimation[] tweens = rewardMissionTarget.GetChild(i).gameObject.GetComponentsInChildren<DOTweenAnimation>();
            foreach (DOTweenAnimation t in tweens)
            {
                t.DORestart();
            }
        }
        // The mission itself only starts when this coroutine ends, 2.5 seconds after the
        // description tweens restart.
        StartCoroutine(OnShowRewardAniEnd());
    }

    /// <summary>
    /// 关卡内容显示完毕后,隐藏关卡内容
    /// </summary>
    private void HideRewardMissonDesc()
    {
        rewardMissionTarget.gameObject.GetComponent<DOTweenAnimation>().DORestart();
    }

    private IEnumerator OnShowRewardAniEnd()
    {
        yield return new WaitForSeconds(2.5f);

        HideRewardMissonDesc();
        ShowRewardNum();

        // Starts the level's mission only after the description has been hidden and the progress
        // counter shown.
        GameObject.Find("LevelCtrl").GetComponent<LevelCtrl>().StartMission();
    }

    /// <summary>
    /// 根据奖励种类设置奖励ICON种类
    /// </summary>
    /// <param name="target"></param>
    private void SetRewardMissionType(LevelTarget target)
    {
        // Indexed by the enum's integer value, so rewardTypeIcons needs an entry for every
        // LevelTarget used.
        rewardIcon.sprite = rewardTypeIcons[(int)target];
    }

    /// <summary>
    /// 显示奖励的内容
    /// </summary>
    private void ShowRewardNum()
    {
        DOTweenAnimation[] tweens = rewardTargetProcess.GetComponentsInChildren<DOTweenAnimation>();
        foreach (DOTweenAnimation t in tweens)
        {
            t.DORestart();
        }
    }

    private IEnumerator ShowTeachMove()
    {
        yield return new WaitForSeconds(3f);
        player.InputController.EnableMoveInput = true;
        teachMove.SetActive(true);
        levelCtrl.SetUICallBack(SetMissionDescription);
        levelCtrl.SetRewardNumCallBack(SetMissionNum);
        levelCtrl.SetUIType(SetRewardMissionType);
        TeachIndex = 1;

        // Marked finished and saved so the tutorial is not shown again in later sessions.
        Singleton<DynamicData>.Instance.teachFinished = true;
        GameObject.Find("LevelCtrl").GetComponent<LevelCtrl>().teachObject.GetComponent<Animation>().Play("Mod_zhalan0");
        GameApp.GetInstance().Save();
    }
    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (TeachIndex == 0)
        {
            // Only a press at 640 pixels or more from the left edge counts as the shoot step;
            // other presses are ignored.
            if (eventData.position.x >= 640)
            {
                TeachIndex = -1;
                teachShoot.GetComponent<DOTweenAnimation>().DORestart();
                teachShoot.transform.Find("Text").gameObject.GetComponent<DOTweenAnimation>().DORestart();
                // TeachIndex goes to -1 at once so further presses cannot start the coroutine a
                // second time.
                StartCoroutine(ShowTeachMove());
            }
        }
    }

    /// <summary>
    /// 角色处于低血量状态时,提醒玩家血量很低
    /// </summary>
    public void SetScreenBlood(bool isActive)
    {
        bloodImage.SetActive(isActive);
    }

    /// <summary>
    /// 关卡任务完成数量
    /// </summary>
    public void SetMissionNum(string num, bool needAction)
    {
        rewardMissionNum.text = num;

        if (needAction)
        {
            rewardMissionNum.gameObject.GetComponent<DOTweenAnimation>().DORestart();
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    public void SetCountDown(string time)
    {
        timeDisplay.text = time;

    }

    public void ShowTimeObject()
    {
        timeGameObject.GetComponent<DOTweenAnimation>().DORestart();
    }

    /// <summary>
    /// 进入关卡检测用户是否有特定枪械，如果没有显示枪械试用按钮（教学关卡）
    /// </summary>
    private IEnumerator ShowTryGun(string name)
    {
        // WaitForSeconds uses scaled time, so the check waits for the game clock to run for 1
        // second.
        yield return new WaitForSeconds(1f);
        bool find = false;
        // Empty slots (-1) are skipped before indexing allWeapons.
        foreach (int i in equipWeaponsID)
        {
            if (i == -1)
            {
                continue;
            }
            if (allWeapons[i].Name == name)
            {
                find = true;
                break;
            }
        }

        if (!find)
        {
            // The game is frozen while the try-gun page is open and only resumes when its confirm
            // callback runs.
            Time.timeScale = 0f;
            UITryGun uiTryGun = Singleton<UIMgr>.Instance.ShowUI(UIPage.UITryGun) as UITryGun;

            uiTryGun.SetConfirmCallBack(() =>
            {
                Time.timeScale = 1f;
                OnPlayerTryWeapon(name);
            });
        }
    }

    /// <summary>
    /// 小怪雷达部分
    /// </summary>
    public void SetEnemyRadar(List<Vector2> enemyDeg)
    {
        // Markers are created on demand, so the first call with 5 enemies creates 5; later calls
        // reuse them.
        for (int i = 0; i < enemyDeg.Count; i++)
        {
            if (enemyRadar.Count <= i)
            {
                CreateEnemyRadar();
            }
            // The raw vector sets the fade by distance; the normalized direction sets position and
            // rotation on the radar ring.
            Vector2 dir = enemyDeg[i].normalized;
            enemyRadar[i].gameObject.SetActive(true);
            enemyRadar[i].anchoredPosition = dir * radarRadius;
            // Alpha falls off over a distance of 8: distance 2 gives 0.75, distance 6 gives 0.25,
            // and 8 or more gives zero or less.
            radarImage[i].color = new Color(1f, 1f, 1f, (8f - enemyDeg[i].magnitude) / 8f);
            float angle = 0;
            // The angle is the heading measured clockwise from screen up. Example (0.6, 0.8):
            // atan(0.75) = 36.87. Example (-0.6, -0.8): 36.87 - 180 = -143.13. The y == 0 case
            // avoids dividing by zero.
            if (dir.y == 0)
            {
                angle = dir.x > 0 ? 90 : -90;
            }
            else
            {

                angle = Mathf.Atan(dir.x / dir.y) / Mathf.PI * 180f;
            }
            if (dir.x < 0 && dir.y < 0)
            {
                angle -= 180;
            }
            else if (dir.x > 0 && dir.y < 0)
            {
                angle += 180;
            }
            // Negated because a positive Unity z rotation turns counter-clockwise.
            enemyRadar[i].transform.localRotation = Quaternion.Euler(0f, 0f, -angle);
        }
        // Hides leftover markers from earlier calls with more enemies.
        if (enemyRadar.Count > enemyDeg.Count)
        {
            for (int i = enemyDeg.Count; i < enemyRadar.Count; i++)
            {
                enemyRadar[i].gameObject.SetActive(false);
            }
        }
    }

    public void SetNpcInRadar(List<Vector2> list)
    {
        // Only the first entry is shown; an empty list hides the NPC marker.
        if (list.Count == 0)
        {
            npcRadar.gameObject.SetActive(false);
            return;
        }
        Vector2 dir = list[0].normalized;
        npcRadar.gameObject.SetActive(true);
        npcRadar.anchoredPosition = dir * radarRadius;

        float angle = 0;
        if (dir.y == 0)
        {
            angle = dir.x > 0 ? 90 : -90;
        }
        else
        {
            angle = Mathf.Atan(dir.x / dir.y) / Mathf.PI * 180f;
        }
        if (dir.x < 0 && dir.y < 0)
        {
            angle -= 180;
        }
        else if (dir.x > 0 && dir.y < 0)
        {
            angle += 180;
        }
        npcRadar.transform.localRotation = Quaternion.Euler(0f, 0f, -angle);
    }

    public void SetBoxInRadar(List<Vector2> list)
    {
        // Like the NPC marker, only the first box is shown, and the template object itself is used
        // as the marker.
        if (list.Count == 0)
        {
            boxRadarTemplete.SetActive(false);
            return;
        }
        Vector2 dir = list[0].normalized;
        RectTransform boxRadar = boxRadarTemplete.GetComponent<RectTransform>();
        boxRadarTemplete.SetActive(true);
        boxRadar.anchoredPosition = dir * radarRadius;

        float angle = 0;
        if (dir.y == 0)
        {
            angle = dir.x > 0 ? 90 : -90;
        }
        else
        {

            angle = Mathf.Atan(dir.x / dir.y) / Mathf.PI * 180f;
        }
        if (dir.x < 0 && dir.y < 0)
        {
            angle -= 180;
        }
        else if (dir.x > 0 && dir.y < 0)
        {
            angle += 180;
        }
        boxRadar.transform.localRotation = Quaternion.Euler(0f, 0f, -angle);
    }

    private void CreateEnemyRadar()
    {
        // Cloned under the template's parent so it shares the radar's layout and scale.
        GameObject go = GameObject.Instantiate(enemyRadarTemplete, Vector3.zero, Quaternion.identity, enemyRadarTemplete.transform.parent);
        go.transform.localScale = Vector3.one;
        enemyRadar.Add(go.GetComponent<RectTransform>());
        radarImage.Add(go.GetComponent<Image>());
    }

    public void Update()
    {
        if (player != null && gameScene.PlayingState != PlayingState.GamePause)
        {
            InputController inputController = player.InputController;
            // With movement off, the joystick is moved far off screen. Otherwise the touch start
            // is scaled by 1280/Screen.width on both axes, because screenScale cancels the height.
            // On a 1920x1080 screen a touch at (960, 540) becomes (640, 360).
            if (!inputController.EnableMoveInput)
            {
                moveJoyStick.anchoredPosition = new Vector2(-9999, -9999);
                moveJoySticThumb.anchoredPosition = Vector2.zero;
            }
            else
            {
                //使昨UI对屏幕适配，左下角对齐，UI宽度为1280（基于ipad4）
                moveJoyStick.anchoredPosition = new Vector2(player.InputController.moveTouchStartPosition.x / Screen.width * 1280, player.InputController.moveTouchStartPosition.y / Screen.height * screenScale * 1280);
                moveJoySticThumb.anchoredPosition = inputController.moveThumbPos;
            }
        }
    }

    private void SetIsInCharge(bool isInCharge)
    {
        // The weapon's reload flag follows the player's charge state, and this flag is what blocks
        // gun changes and manual reloads.
        curWeapon.IsReload = isInCharge;
        reloadSlider.gameObject.SetActive(isInCharge);
    }

    private void SetReloadSliderPercent(float percent)
    {
        reloadSlider.value = percent;
    }

    private void RefreshWeaponBullet()
    {
        // Fills the magazine to its full Charger size, then updates only the current-ammo text.
        curWeapon.BulletCount = curWeapon.Charger;
        curBullet.text = curWeapon.BulletCount.ToString();
    }

    public void RefreshDisplayData()
    {
        curBullet.text = curWeapon.BulletCount.ToString();
        maxBullet.text = curWeapon.Charger.ToString();
        // Called after each shot through OnShootCallBack, so an empty magazine starts a reload
        // automatically.
        if (curWeapon.BulletCount == 0)
        {
            curWeapon.IsReload = true;
            player.SetCharge();
        }
    }

    public void RefreshPlayerHp()
    {
        playerHp.text = ((int)player.GetHp()).ToString();
    }

    public void SetNpcHp(float percent)
    {
        // The bar is switched on when the value is exactly 1 (full health) and is not hidden again
        // here.
        if (percent == 1f)
        {
            npcHp.SetActive(true);
        }
        imageHp.fillAmount = percent;
    }

    /// <summary>
    /// 更换枪械按钮。在充能时无法更换(比如冲锋枪)
    /// </summary>
    public void OnChangeGunPressed()
    {
        // Gun changes are refused while reloading or charging.
        if (curWeapon.IsReload)
        {
            return;
        }

        // Toggles between the two equip slots, 0 and 1.
        int otherID = curWeaponID == 0 ? 1 : 0;

        // Nothing happens when the other slot is empty.
        if (equipWeaponsID[otherID] == -1)
        {
            return;
        }


        curWeapon.IsReload = false;
        curWeaponID = otherID;
        curWeapon = allWeapons[equipWeaponsID[curWeaponID]];
        // Resets the reload timer and hides the slider so the new gun starts with no reload
        // showing.
        counter = 0f;
        reloadSlider.gameObject.SetActive(false);
        player.ChangeWeapon(curWeaponID);
        gunSprite.sprite = curWeapon.GunSprite;
        RefreshDisplayData();
    }

    /// <summary>
    /// 暂停按钮。暂停刷新时间、玩家输入无法扫射，打开暂停界面(FadeAnimationScript.GetInstance().enableAlphaAnimation为淡出动画，播放时无法暂停)
    /// </summary>
    public void OnPausePressed()
    {
        // Pause is refused while the fade animation plays or when no fade controller exists.
        if (FadeAnimationScript.GetInstance() == null || FadeAnimationScript.GetInstance().enableAlphaAnimation)
        {
            return;
        }
        // Shooting input is turned off before time stops, so a held shoot input does not carry on
        // into the pause menu.
        player.InputController.EnableShootingInput = false;
        Time.timeScale = 0f;
        Singleton<UIMgr>.Instance.ShowUI(UIPage.UIPause);
    }

    /// <summary>
    /// 换弹按钮。子弹剩余数量满足时无法换弹，正在换弹时(角色切换枪械)，按了也没用
    /// </summary>
    public void OnReloadPressed()
    {
        // A full magazine or a reload already running makes the button do nothing.
        if (curWeapon.BulletCount == curWeapon.Charger || curWeapon.IsReload)
        {
            return;
        }
        curWeapon.IsReload = true;
        player.SetCharge();
    }


    public override void OnKeyBackPressed()
    {
        OnPausePressed();
    }

    public void OnPlayerTryWeapon(string name)
    {
        player.DoTryWeapon(name);
        equipWeaponsID = player.GetEquipWeaponsID();
        // Looks up the trial gun by name in the full weapon list, then marks it owned and saves,
        // so it stays owned after the level.
        int tryID = allWeapons.FindIndex((Weapon w) => { return w.Name == name; });
        curWeapon = allWeapons[tryID];
        curWeapon.Exist = WeaponExistState.Owned;
        // Uses slot 0 if the trial gun was placed there, otherwise slot 1.
        curWeaponID = equipWeaponsID[0] == tryID ? 0 : 1;
        gunSprite.sprite = curWeapon.GunSprite;
        RefreshDisplayData();
        GameApp.GetInstance().Save();
    }

    public void DoHeadShotEffect(int num)
    {
        for (int i = 0; i < headShotTween.Length; i++)
        {
            // Expects ShotHeadFadeOut to have filled all three entries; rewinding them stops any
            // running fade before the colours are reset to opaque white.
            headShotTween[i].Rewind();
        }

        headShotIcon.GetComponent<Image>().color = Color.white;
        headShotNum.color = Color.white;
        headShotImg.GetComponent<Image>().color = Color.white;

        headShotImg.GetComponent<DOTweenAnimation>().DORestart();
        DOTweenAnimation[] tweens = headShotIcon.GetComponents<DOTweenAnimation>();
        foreach (DOTweenAnimation t in tweens)
        {
            t.DORestart();
        }
        headShotNum.text = num.ToString();
    }

    public void ShotHeadFadeOut()
    {
        // Fades icon, number and text to transparent over 0.5 seconds and keeps the tweens so the
        // next headshot can rewind them.
        headShotTween[0] = headShotIcon.GetComponent<Image>().DOFade(0, 0.5f);
        headShotTween[1] = headShotNum.DOFade(0, 0.5f);
        headShotTween[2] = headShotImg.GetComponent<Image>().DOFade(0, 0.5f);
    }
}
