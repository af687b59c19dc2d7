/*
 * Runs one play session of the stage scene and keeps the player's progress in PlayerPrefs under
 * formatted keys for stars, coins, checkpoints, big-bird clears and hard clears. Start chooses
 * either the endless stage or the numbered chapter and stage saved under "chapter" and "stage",
 * creates its prefab from Resources and sets the bird. On a retry, a coroutine waits until the
 * stage objects exist and then restores the checkpoint camera and bird positions. Coins picked up
 * in a run are held in tempCoinList and in a display-only counter until saveTempCoinList commits
 * them, and setCoinOnStage(0) discards them. The static fields survive the "Stage" reloads done by
 * Retry, Restart and NextStage.
 */
using UnityEngine;
using System.Collections;

public class xStage : MonoBehaviour
{
    public static bool bDebug = false;
    public static bool bPause = false;

    private static string strTemp = string.Empty;

    public const int CHAPTER_MAX = 4;
    private const string pathStage = "_stages/";
    public static bool isRetry = false;

    public static int nRetryCountForSkip = 10;
    /// <summary>
    /// Goes up by one on each Retry and is set to zero by Restart; because it is static it survives
    /// the scene reload.
    /// </summary>
    public static int nRetryCount = 0;
    /// <summary>
    /// Start sets this from realtimeSinceStartup, and OnDisable subtracts it to get the seconds
    /// played.
    /// </summary>
    public static float nTime_StartPlayMoment_FromAppStart = 0f;
    public static int nUnlimitScoreBestAll = 0;

    public static bool bUnlimitMode = false;
    public static int nUnlimitScore = 0;
    /// <summary>
    /// Holds one best score per bird slot 0..4, the range that getBirdIndexFromBirdType returns.
    /// </summary>
    public static int[] nUnlimitScoreBest = new int[5];

    public static bool bEasyMode = false;

    /// <summary>
    /// Reads the keys "unlimit_score_best0" to "unlimit_score_best4", treating missing keys as 0,
    /// and keeps the highest in nUnlimitScoreBestAll. For example, 3, 12, 7, 0, 5 gives 12.
    /// </summary>
    public static void loadUnlimitScoreBest()
    {
        int best = 0;
        for (int i = 0; i < 5; i++)
        {
            nUnlimitScoreBest[i] = PlayerPrefs.GetInt("unlimit_score_best" + i, 0);

            if (nUnlimitScoreBest[i] > best)
            {
                best = nUnlimitScoreBest[i];
            }
        }

        nUnlimitScoreBestAll = best;
    }

    /// <summary>
    /// Writes only to PlayerPrefs, so the cached array and nUnlimitScoreBestAll keep their old
    /// values until loadUnlimitScoreBest runs again.
    /// </summary>
    public static void saveUnlimitScoreBest(int i, int score)
    {
        PlayerPrefs.SetInt("unlimit_score_best" + i, score);
    }

    public static int getBirdScoreBest(int i)
    {
        return PlayerPrefs.GetInt("unlimit_score_best" + i, 0);
    }
    /// <summary>
    /// Reads the cached array, so it gives the values loaded in Start, not any score saved later.
    /// </summary>
    public static int getCurrentBirdScoreBest_Main()
    {
        return nUnlimitScoreBest[getBirdIndexFromBirdType(bird_select.main_bird)];
    }
    /// <summary>
    /// Turns a bird type into a score slot. Type 0 becomes slot 3 and type 2 becomes slot 4 when
    /// their "isMyBird" flag is nonzero. Any other type passes through unchanged, so type 1 stays
    /// 1.
    /// </summary>
    public static int getBirdIndexFromBirdType(int i)
    {
        int n = i;
        if (n == 0)
        {
            if(PlayerPrefs.GetInt("isMyBird0", 0) != 0)
            {
                n = 3;
            }
        }
        else if (n == 2)
        {
            if (PlayerPrefs.GetInt("isMyBird2", 0) != 0)
            {
                n = 4;
            }
        }
        return n;
    }

    public static GameObject hide = null;

    public static int coin = 0;

    public static System.Collections.ArrayList tempCoinList = new System.Collections.ArrayList();

    public static int cur_visited_cp = 0;
    public static int cur_checked_cp = 0;

    public static float cx = 0f;
    public static float cy = 0f;
    public static float bx = 0f;
    public static float by = 0f;

    /// <summary>
    /// Loads the fixed endless stage prefab, then a background chosen by the chapter that was
    /// active before Start set cur_chapter to -1.
    /// </summary>
    public static void LoadStageUnlimit()
    {
        temp = Resources.Load(pathStage + "stage_unlimit");
        if (temp != null)
        {
            Instantiate(temp);
            //background
            PlayerPrefs.SetInt("chapter", cur_chapter_prev);
            temp = Resources.Load("_prefabs/_ui/background" + cur_chapter_prev);
            if (temp != null)
            {
                GameObject bg = Instantiate(temp) as GameObject;
                // Parenting the background to the main camera makes it move with the view.
                bg.transform.parent = Camera.main.gameObject.transform;
                bg.name = "background_new";
            }
            else
            {
                xLog.i(null, "■background_new is NULL ■");
            }
        }

        // The fade is cleared whether or not the stage prefab loaded.
        eff_fade._setFade(false, null);
    }

    public static int cur_chapter = 0;
    public static int cur_stage = 1;
    public static int cur_chapter_prev = 0;
    /// <summary>
    /// Indexed by cur_chapter in SetStageClear, giving chapters 0..4 eight stages each. getMaxStage
    /// and getChapterStar also assume eight stages.
    /// </summary>
    public static int[] STAGE_COUNT_IN_CHAPTER = new int[] { 8, 8, 8, 8, 8 };

    public static int[] NEXT_CHAP_NEED_STAR_vip = new int[] { 20, 40, 60, 80, 100, 120, 140, 160, 180, 200, 220, 240, 260, 280, 300, 320, 340 };
    public static int[] NEXT_CHAP_NEED_STAR_nor = new int[] { 24, 46, 68, 90, 112, 134, 156, 178, 200, 222, 244, 266, 288, 310, 332, 354, 376 };
    /// <summary>
    /// Always returns NEXT_CHAP_NEED_STAR_nor.
    /// </summary>
    public static int[] NEXT_CHAP_NEED_STAR
    {
        get
        {
            return NEXT_CHAP_NEED_STAR_nor;
        }
    }

    public static Object temp = null;

    public static xStage me = null;
    public static GameObject m = null;

    public void SetHideObject()
    {
        hide = _hide;
    }

    public GameObject _hide;

    public AudioClip s_button;
    public AudioClip s_item;
    public AudioClip s_item_coin;
    public AudioClip s_res_star;
    public AudioClip s_goto_main;
    public AudioClip[] s_die;
    public AudioClip[] s_flap;
    public AudioClip s_cp_buy;
    public AudioClip s_cp_check;
    public AudioClip s_barr_dead;
    public AudioClip s_barr_rounder;
    public AudioClip s_barr_gate;
    public AudioClip s_barr_elec;
    public AudioClip s_barr_wheel;
    public AudioClip s_barr_fall_small;
    public AudioClip s_barr_fall_big;
    public AudioClip s_barr_bullet;
    public AudioClip s_barr_smash;
    public AudioClip s_score;

    private GameObject fade;

    /// <summary>
    /// Keys use two-digit zero padding, so chapter 1 stage 5 reads "hard01-05". A missing key reads
    /// as 0.
    /// </summary>
    public static int getHardModeClear(int chap, int stage)
    {
        return PlayerPrefs.GetInt(string.Format("hard{0:00}-{1:00}", chap, stage), 0);
    }
    public static void setHardModeClear(int chap, int stage)
    {
        setHardModeClear(chap, stage, 1);
    }
    public static void setHardModeClear(int chap, int stage, int bClear)
    {
        PlayerPrefs.SetInt(string.Format("hard{0:00}-{1:00}", chap, stage), bClear);
    }
    //코인
    public static int getCoin()
    {
        return PlayerPrefs.GetInt("coin", 0);
    }
    public static void addCoin(int _coin)
    {
        addCoin(_coin, true);
    }
    /// <summary>
    /// coin is the in-memory total shown on the coin counter. This adds to it, saves it under
    /// "coin", updates the display and asks for a cloud save unless bServerSave is false. Only
    /// positive amounts count toward the coin achievement.
    /// </summary>
    public static void addCoin(int _coin, bool bServerSave) //_coin : coin temp
    {
        //============================================Google Check============================================
        if (_coin > 0)
        {
            DRARIRAGoogle.Add_Achievement(ACH_TYPE.CoinCount, _coin);
        }
        //============================================Google Check============================================

        coin += _coin;
        PlayerPrefs.SetInt("coin", coin);
        if (GameObject.Find("xScore_coin") != null)
        {
            GameObject.Find("xScore_coin").GetComponent<xScore>().setScore(coin);
        }
        if (bServerSave)
        {
            DRARIRAGoogle.Instance.SaveToCloud();
        }
    }
    /// <summary>
    /// Queues the index of a coin picked up in this run. Nothing is written to PlayerPrefs until
    /// saveTempCoinList runs.
    /// </summary>
    public static void addCoinTemp(int _coinTempIndex) //_coinTempIndex : 0, 1, 2
    {
        tempCoinList.Add(_coinTempIndex);
    }
    /// <summary>
    /// Raises only the in-memory total for the display. The saved "coin" value stays the same,
    /// which is why setCoinOnStage and saveTempCoinList later subtract these increments.
    /// </summary>
    public static void addCoinTempForShow(int _coinTempIndex) //_coinTempIndex : 0, 1, 2
    {
        coin++;
        if (GameObject.Find("xScore_coin") != null)
        {
            GameObject.Find("xScore_coin").GetComponent<xScore>().setScore(coin);
        }
    }
	
	public static int getCoinOnStage()
	{
		return PlayerPrefs.GetInt("coin_only_get", 0);
	}
	/// <summary>
	/// Passing 0 also undoes uncommitted pickups: coin drops by the number of queued entries and
	/// the queue is emptied. For example, coin 40 with 3 queued becomes 37. The subtraction is
	/// skipped when more coins are queued than coin holds, so coin never goes below zero here.
	/// </summary>
	public static void setCoinOnStage(int n)
	{
		PlayerPrefs.SetInt("coin_only_get", n);
		if(n == 0)
		{
			
            if (tempCoinList.Count <= coin)
			{
				coin -= tempCoinList.Count;
			}
            tempCoinList.Clear();
		}
	}

    /// <summary>
    /// Marks each queued coin as collected under "coin" followed by a two-digit chapter, a
    /// two-digit stage and a one-digit index. For example, chapter 1, stage 3, index 2 gives
    /// "coin01032".
    /// </summary>
    public static void saveTempCoinList()
    {
        int k = 0;
        foreach (int n in tempCoinList)
        {
            PlayerPrefs.SetInt(string.Format("coin{0:00}{1:00}{2:0}",
                                             cur_chapter,
                                             cur_stage,
                                             n), 1);
            k++;
        }
        tempCoinList.Clear();
        
        // Subtracting k and then calling addCoin(k, false) leaves the in-memory coin total the
        // same. It also saves that total, reports k to the achievement and skips the cloud save.
        if (k > 0)
        {
			coin -= k;
            addCoin(k, false);
        }
    }
    //데이터 코인
    public static void setDataCoin(int chap, int stage, int coinIndex, bool bGet) //coinIndex : 0, 1, 2
    {
        PlayerPrefs.SetInt(string.Format("coin{0:00}{1:00}{2:0}", chap, stage, coinIndex), (bGet ? 1 : 0));
    }
    public static int getDataCoin(int chap, int stage, int coinIndex) //coinIndex : 0, 1, 2
    {
        return PlayerPrefs.GetInt(string.Format("coin{0:00}{1:00}{2:0}", chap, stage, coinIndex), 0);
    }
    /// <summary>
    /// Waits briefly, then checks every frame until the coin counter and its xScore exist. It sets
    /// the counter from the saved "coin" value and then stops.
    /// </summary>
    private IEnumerator setRefreshCoin()
    {
        yield return new WaitForSeconds(0.05f);

        while (true)
        {
            if (GameObject.Find("xScore_coin") != null && GameObject.Find("xScore_coin").GetComponent<xScore>())
            {
                GameObject.Find("xScore_coin").GetComponent<xScore>().setScore(getCoin());
                break;
            }
            yield return null;
        }
    }

    //체크 포인트
    public static void setDataCP(int chap, int stage, int cpIndex, bool bGet) //cpIndex : 0, 1, 
    {
        // Keys follow the same chapter, stage and index layout as the coin keys, but with the
        // prefix "cp".
        PlayerPrefs.SetInt(string.Format("cp{0:00}{1:00}{2:0}", chap, stage, cpIndex), (bGet ? 1 : 0));
    }
    public static int getDataCP(int chap, int stage, int cpIndex) //cpIndex : 0, 1, 
    {
        return PlayerPrefs.GetInt(string.Format("cp{0:00}{1:00}{2:0}", chap, stage, cpIndex), 0);
    }

    public static int GetMaxRecordChapter()
    {
        return PlayerPrefs.GetInt("chapter", 0);
    }

    public static int GetMaxRecordStage()
    {
        return PlayerPrefs.GetInt("stage", 1);
    }
    public static int getMaxStage()
    {
        return getMaxStage(cur_chapter);
    }
    /// <summary>
    /// Checks stages 8 down to 1 and returns the highest one that has a star key stored (a value of
    /// 0 or more). It returns 1 if nothing is stored. For example, stars saved for stages 1 to 3
    /// give 3.
    /// </summary>
    public static int getMaxStage(int chap)
    {
        for (int i = 8; i >= 1; i--)
        {
            int n = getStageStar(chap, i);
            if (n >= 0)
            {
                return i;
            }
        }
        return 1;
    }

    public static int getStageStar(int chap, int stage)
    {
        // -1 is the default for a stage that was never stored, so any stored value of 0 or more
        // marks the stage as reached.
        int n = PlayerPrefs.GetInt(string.Format("star{0:00}-{1:00}", chap, stage), -1);

        return n;
    }
    public static void setStageStar(int chap, int stage, int n)
    {
        PlayerPrefs.SetInt(string.Format("star{0:00}-{1:00}", chap, stage), n);
    }

    /// <summary>
    /// Adds up stages 1 to 8, treating missing keys as 0 and clamping each value to 0..3. For
    /// example, 3, 2, 3 and five unplayed stages give 8.
    /// </summary>
    public static int getChapterStar(int chap)
    {
        int k = 0;

        for (int i = 1; i <= 8; i++)
        {
            int n = PlayerPrefs.GetInt(string.Format("star{0:00}-{1:00}", chap, i), 0);

            if (n < 0) n = 0;
            if (n > 3) n = 3;
            
            k += n;
        }

        return k;
    }
    public static int getBigBirdClear(int chap, int stage)
    {
        return PlayerPrefs.GetInt(string.Format("big{0:00}-{1:00}", chap, stage), 0);
    }
    public static void setBigBirdClear(int chap, int stage)
    {
        setBigBirdClear(chap, stage, 1);
    }
    /// <summary>
    /// Does anything only when Bird.bCoinBird is set, and only while the stage's "big" key is still
    /// 0. It then sets the key, adds one coin without a cloud save and places the bonus effect
    /// relative to "UI_result", under which it is parented. Later calls for the same stage do
    /// nothing.
    /// </summary>
    public static void setBigBirdClear(int chap, int stage, int bClear)
    {
        if (!Bird.bCoinBird)
        {
            return;
        }

        if (getBigBirdClear(chap, stage) == 0)
        {
            PlayerPrefs.SetInt(string.Format("big{0:00}-{1:00}", chap, stage), bClear);
            addCoin(1, false);
            GameObject go2 = Instantiate(Resources.Load("_prefabs/_ui/bigBirdBonusEffect")) as GameObject;
            GameObject go = GameObject.Find("UI_result");
            go2.transform.position += go.transform.position;
            go2.transform.parent = go.transform;
        }
    }
    /// <summary>
    /// Moves to the next stage while cur_stage is below the chapter's stage count. After the last
    /// stage it moves to the next chapter, or after CHAPTER_MAX goes to the title with chapter 1
    /// stage 1. For example, chapter 2 stage 8 becomes chapter 3 stage 1. A new stage is saved under
    /// "chapter" and "stage", which Start reads after the reload.
    /// </summary>
    public static void SetStageClear()
    {
        if (STAGE_COUNT_IN_CHAPTER[cur_chapter] > cur_stage)
        {
            cur_stage++;
            PlayerPrefs.SetInt("stage", cur_stage);
            Application.LoadLevel("Stage");
        }
        else
        {
            if (cur_chapter == CHAPTER_MAX)
            {
                cur_chapter = 1;
                cur_stage = 1;
                Application.LoadLevel("Title");
            }
            else
            {
                cur_chapter++;
                cur_stage = 1;
                PlayerPrefs.SetInt("chapter", cur_chapter);
                PlayerPrefs.SetInt("stage", cur_stage);
                Application.LoadLevel("Stage");
            }
        }
    }

    public static void LoadStage(int chapter, int stage)
    {
        // Builds the path from the two numbers, so chapter 0 stage 2 loads "_stages/stage_0_2". If
        // the prefab is missing, nothing is created.
        temp = Resources.Load(pathStage + "stage_" + chapter + "_" + stage);

        if (temp != null)
        {
            Instantiate(temp);
        }

        eff_fade._setFade(false, null);
    }

    public static void Retry()
    {
        nRetryCount++;
        // Tells the next Start to restore the checkpoint and item count instead of resetting them.
        isRetry = true;
        Application.LoadLevel("Stage");
    }
    public static void Restart()
    {
        nRetryCount = 0;
        isRetry = false;
        Application.LoadLevel("Stage");
    }
    public static void NextStage()
    {
        cur_stage++;
        // Saves the new stage number so that Start loads it after the reload.
        PlayerPrefs.SetInt("stage", cur_stage);
        Application.LoadLevel("Stage");
    }
/// <summary>
/// Checks every frame until the loaded stage has created the bird and the background. It then puts
/// the camera at the checkpoint, moves the bird 0.8 left and 1.2 up from the stored position, and
/// brings the background to the camera.
/// </summary>
private IEnumerator waitForMakeObjectForRetry()
{
        while (true)
        {
            if (BirdMove.me != null && background.me != null)
            {
                xMaster.setPosX(Camera.main.gameObject, cx);
                xMaster.setPosY(Camera.main.gameObject, cy);
                xMaster.setPosX(BirdMove.me.gameObject, bx - 0.8f);
                xMaster.setPosY(BirdMove.me.gameObject, by + 1.2f);


                background.moveToCamera();
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Turns the icon off if any of stages 2..8 in the current chapter has 0 stars or was never
    /// played. Otherwise it turns the icon on only for chapters below 4 without a "chapter_own"
    /// flag. Chapter 0 is the exception: its icon stays off once chapter 1 stage 1 has stars.
    /// </summary>
    public static void checkShowNewChapterIcon()
    {
        bool bClear = false;
        for (int i = 2; i <= STAGE_COUNT_IN_CHAPTER[cur_chapter]; i++)
        {
            if (getStageStar(cur_chapter, i) <= 0)
            {
                bClear = true;
                break;
            }
        }
        if (bClear)
        {
            newChapter.setWork(false);
        }
        else
        {
            if (cur_chapter < CHAPTER_MAX && PlayerPrefs.GetInt("chapter_own" + cur_chapter, 0) == 0)
            {
                if (cur_chapter == 0 && getStageStar(1, 1) > 0)
                {
                    newChapter.setWork(false);
                }
                else
                {
                    newChapter.setWork(true);
                }
            }
            else
            {
                newChapter.setWork(false);
            }
        }
    }
    void Awake()
    {

    }
    void Start()
    {
        nUnlimitScore = 0;
        loadUnlimitScoreBest();
        me = this;
        nTime_StartPlayMoment_FromAppStart = Time.realtimeSinceStartup;
        SetHideObject();

        xBGM.setPlay(mode_type.mode_game);

        if (bUnlimitMode)
        {
            // The chapter is saved before cur_chapter and cur_stage become -1, which marks endless
            // mode; LoadStageUnlimit then uses it to pick the background.
            cur_chapter_prev = cur_chapter;
            cur_chapter = -1;
            cur_stage = -1;
            LoadStageUnlimit();
        }
        else
        {
            cur_chapter = PlayerPrefs.GetInt("chapter", 0);
            cur_stage = PlayerPrefs.GetInt("stage", 1);
            LoadStage(cur_chapter, cur_stage);
        }
        xMaster.setView(xMaster.SCREEN_W, xMaster.SCREEN_H);

        if (isRetry)
        {
            Bird.me.setBird(select_character.main_bird);
        }
        else
        {
            Bird.me.setBird(bird_select.main_bird);
        }

        if (isRetry)
        {
            isRetry = false;

            // Drops the coins collected but not committed during the failed run.
            setCoinOnStage(0);

            if (cur_checked_cp > 0)
            {
                strTemp = ("index : " + cur_checked_cp + ", cx:" + PlayerPrefs.GetFloat("cpcx", 0f) + ", cy:" + PlayerPrefs.GetFloat("cpcy", 0f) + ", bx:" + PlayerPrefs.GetFloat("cpbx", 0f) + ", by:" + PlayerPrefs.GetFloat("cpby", 0f));

                cx = PlayerPrefs.GetFloat("cpcx", 0f);
                cy = PlayerPrefs.GetFloat("cpcy", 0f);
                // The bird starts 0.5 to the right of the checkpoint, and 0.4 lower for bird type
                // 2. The coroutine then applies its own offsets, so a saved bx of 10 ends at 10.5
                // - 0.8 = 9.7.
                bx = PlayerPrefs.GetFloat("cpbx", 0f) + 0.5f;
                by = PlayerPrefs.GetFloat("cpby", 0f) + ((bird_select.main_bird == 2) ? -0.4f : 0f);

                StartCoroutine("waitForMakeObjectForRetry");
            
                strTemp = ("index : " + cur_checked_cp + ", cx:" + cx + ", cy:" + cy + ", bx:" + bx + ", by:" + by);

                // Restores the item count saved for the checkpoint. Without a checkpoint, items
                // start again from 0.
                item_1.count = item_1.count_retry_prev;
            }
            else
            {
                item_1.count = 0;
                item_1.count_retry_prev = 0;
            }
        }
        else
        {
            // A fresh start clears checkpoint progress, item counts and any uncommitted coins.
            cur_checked_cp = 0;
            item_1.count = 0;
            item_1.count_retry_prev = 0;

            setCoinOnStage(0);
        }
        // Runs as a coroutine because the coin counter may not exist yet when Start runs.
        StartCoroutine("setRefreshCoin");

        if (cur_chapter == 0)
        {
            mode_main.refresh_pointer();
        }
    }
    private void OnDisable()
    {
        // Reports the whole seconds since Start as play time; the cast drops the fraction, so 61.9
        // seconds counts as 61.
        DRARIRAGoogle.Add_Achievement(ACH_TYPE.PlayTime, (int)(Time.realtimeSinceStartup - nTime_StartPlayMoment_FromAppStart));
    }
}
