using System.Collections;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The launch script of the main scene. Awake runs the boot in order and builds the objects the
/// main scene holds; Start pushes the main panel, shows the guide and starts the saved level.
/// Positions are relative to the screen centre (1080 x 1920), where GameCanvas sits.
/// </summary>
public class Loading : MonoBehaviour
{
    /// <summary>
    /// Whether the game is entered for the first time: the saved first-run flag, kept inverted as
    /// GameDataLocal.IsCompleteGuide. GuidePanelAll clears it when the tutorial ends and then saves
    /// the local data.
    /// </summary>
    public static bool IsFristEnterGame
    {
        get { return !GameData.Instance.Data_Local.IsCompleteGuide; }
        set { GameData.Instance.Data_Local.IsCompleteGuide = !value; }
    }

    /// <summary>
    /// The parks: 3 rows of 5 under the zombies' paths, the front row first. Each row starts in the
    /// middle column, under the end of every path, so the first plant bought faces every zombie.
    /// </summary>
    private static readonly float[] ParkColumns = { 0, -216, 216, -432, 432 };
    private static readonly float[] ParkRows = { -200, -380, -560 };

    /// <summary>
    /// Zombie spawn points and paths. Each path zigzags down across the whole board, so a zombie
    /// passes over every column of parks, and ends above the middle column. The first point is the
    /// spawn point itself (a zombie walks from its spawn point to the second point first).
    /// </summary>
    private static readonly Vector2[][] EnemyPaths =
    {
        new[] { new Vector2(-300, 860), new Vector2(-300, 700), new Vector2(420, 560), new Vector2(-420, 400), new Vector2(420, 240), new Vector2(0, 120) },
        new[] { new Vector2(0, 860), new Vector2(0, 680), new Vector2(-420, 520), new Vector2(420, 360), new Vector2(-420, 200), new Vector2(0, 60) },
        new[] { new Vector2(300, 860), new Vector2(300, 700), new Vector2(-420, 560), new Vector2(420, 400), new Vector2(-420, 240), new Vector2(0, 0) },
    };

    private Transform mCanvas;
    private Transform mPanelRoot;

    void Awake()
    {
        Tool.Utils.UtilsInit.AutoRunInit();
        // The splash ad: the launch is counted by now (EnterGames), so the first launch shows none.
        GameAdControl.Instance.ShowSplash("splash");
        WechatInfo.InitWecaht();
        ConfigMgr.Instance.Init();
        // The countdown table must exist before MainGameBase starts polling it.
        _ = Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown;
        _ = MainGameMgr.Instance.mMainGame;
        RedpackAutoCheck.Instance.Init();
        AudioMgr.Instnace.Init();

        CreatScene();
    }

    IEnumerator Start()
    {
        UIPanelManager.Instance.PushPanel(PanelType.MainPanel);
        if (IsFristEnterGame)
        {
            // The guide's full-screen image takes every touch while its CanvasGroup blocks raycasts.
            GameObject guide = CreatObj("GuidePanelAll", mPanelRoot, 0, 0);
            guide.AddComponent<Image>().rectTransform.sizeDelta = new Vector2(Screen.width, Screen.height);
            guide.AddComponent<GuidePanelAll>();
        }
        else
        {
            // The auto-merge guide; the first run's tutorial switches auto merge on by itself.
            new GuideBase();
        }
        // A frame later every scene object has run Start: the spawn points are registered and the
        // wave tip listens.
        yield return null;
        LevelEnmeyMgr.Instance.Level_start(GameData.Instance.GameTargetLevel);
    }

    /// <summary>
    /// 创建主场景对象
    /// </summary>
    private void CreatScene()
    {
        GameObject canvas = new GameObject("GameCanvas");
        canvas.AddComponent<Canvas>();
        canvas.AddComponent<CanvasScaler>();
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width, Screen.height);
        mCanvas = canvas.transform;
        mCanvas.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

        CreatObj("EnemyBossContral", mCanvas, 0, 300);
        CreatObj("FlyRedIconStartPoint", mCanvas, 0, 0);

        Transform boxs = CreatObj("Boxs", mCanvas, 0, 0).transform;
        foreach (float y in ParkRows)
        {
            foreach (float x in ParkColumns)
            {
                // The park's image takes a plant dropped on it.
                GameObject park = CreatObj("Park", boxs, x, y);
                park.AddComponent<Image>();
                park.AddComponent<GameBotany>().IsAllowAttack = true;
            }
        }
        boxs.gameObject.AddComponent<BoxsSetting>();

        // The plant being dragged, resting below the screen. The merge animation's second copy is
        // its own object.
        EampBotany eamp = CreatObj("EampBotany", mCanvas, 0, -1200).AddComponent<EampBotany>();
        GameObject two = CreatObj("TwoTrans", eamp.transform, 0, -1200);
        eamp.TwoTrans = new EampBotany.Trans { mTrans = two.transform, Icon = two.AddComponent<Image>() };
        // The ghost's images let a release through to what lies under them.
        eamp.OneTrans.Icon.raycastTarget = false;
        eamp.TwoTrans.Icon.raycastTarget = false;

        // 回收区域
        CreatObj("Recycle", mCanvas, 430, -690).AddComponent<RecycleListen>();

        for (int i = 0; i < EnemyPaths.Length; i++)
        {
            Vector2[] path = EnemyPaths[i];
            GameObject creatPoint = CreatObj("CreatPoint" + (i + 1), mCanvas, path[0].x, path[0].y);
            Transform pathPoints = CreatObj("PathPoints", creatPoint.transform, path[0].x, path[0].y).transform;
            foreach (Vector2 pos in path)
            {
                CreatObj("Point", pathPoints, pos.x, pos.y);
            }
            creatPoint.AddComponent<CreatPoint>();
        }

        CreatObj("CheckScenseState", mCanvas, 0, 0).AddComponent<CheckScenseState>();
        CreatObj("AttackCountTime", mCanvas, 0, 0).AddComponent<AttackCountTime>();

        // The object pool registers itself in Awake under poolName, so the name is set while
        // inactive.
        GameObject pool = CreatObj("Pool", mCanvas, 0, 0);
        pool.SetActive(false);
        SpawnPool spawnPool = pool.AddComponent<SpawnPool>();
        spawnPool.poolName = PoolMgrName.PoolName;
        pool.SetActive(true);
        // Preloaded bullets (the scene's preload): a bullet that hits goes back to the pool while
        // its flight tween runs on and recycles it when it ends, so it must not be handed out again
        // before then.
        Transform[] bullets = new Transform[30];
        for (int i = 0; i < bullets.Length; i++)
        {
            bullets[i] = spawnPool.Spawn(PoolMgrName.BulletName);
        }
        foreach (Transform bullet in bullets)
        {
            spawnPool.Despawn(bullet);
        }

        mPanelRoot = CreatObj("UIPanelCanvas", mCanvas, 0, 0).AddComponent<UIPanelCanvas>().transform;
        // TipShow shows its text on TipShow/Text.
        Transform tipShow = CreatObj("TipShow", mCanvas, 0, 200).transform;
        Text tipText = CreatObj("Text", tipShow, 0, 200).AddComponent<Text>();
        tipText.raycastTarget = false;
        tipText.gameObject.SetActive(false);
    }

    private GameObject CreatObj(string name, Transform parent, float x, float y)
    {
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent, false);
        obj.transform.position = mCanvas.position + new Vector3(x, y, 0);
        return obj;
    }
}
