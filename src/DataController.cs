/*
 * Keeps the game's saved values and is the one place other scripts read and write them. Currency,
 * per-click and per-second rates, time scales and player and button records are kept in ES2, while
 * buffs, timers, challenge counters, player stat bonuses and the current stage are kept in
 * PlayerPrefs. Most numbers are stored as text and parsed back into double on every read. Many
 * setters also refresh on-screen displays, so one assignment both saves a value and updates the
 * UI. DefaultES2 must have written the first-run ES2 keys before any ES2-backed getter is read,
 * and the button arrays come from the scene when Awake runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DataController : MonoBehaviour
{

    /// <summary>
    /// Scene button and buff-icon lists filled once in Awake; objects created or loaded later are
    /// not included, so the loops below only see what existed at that moment.
    /// </summary>
    MinerButton[] minerButtons;
    FriendsButton[] friendButtons;
    UpgradeButton[] upgradeButtons;
    ArtifactButton[] artifactButtons;
    ArtifactBuyButton artifactBuyButton;
    ChallengeButton[] challengeButtons;
    BuffIcon[] buffs;

    public Coroutine SaveGoldLoop;

    /// <summary>
    /// Backing field for Inst; the first read of Inst fills it.
    /// </summary>
    static DataController inst;

//싱글톤
    public static DataController Inst
    {
        get
        {
            // Lazy lookup: use a DataController already in the scene, and create a new GameObject
            // to hold one only if none exists.
            if (inst == null)
            {
                inst = FindObjectOfType<DataController>();
                if (inst == null)
                {
                    GameObject obj = new GameObject("DataController");
                    inst = obj.AddComponent<DataController>();
                }
                // Keeps the instance alive across scene loads so later reads of Inst return the
                // same object.
                DontDestroyOnLoad(inst);
            }
            return inst; 
        }
    }

    private void Awake()
    {
        // FindObjectsOfType returns only active objects, so a button that is inactive at Awake
        // never gets saved defaults, UI refreshes or totals from this class.
        minerButtons = FindObjectsOfType<MinerButton>();
        friendButtons = FindObjectsOfType<FriendsButton>();
        upgradeButtons = FindObjectsOfType<UpgradeButton>();
        artifactButtons = FindObjectsOfType<ArtifactButton>();
        artifactBuyButton = FindObjectOfType<ArtifactBuyButton>();
        challengeButtons = FindObjectsOfType<ChallengeButton>();
        buffs = FindObjectsOfType<BuffIcon>();
    }

    /// <summary>
    /// Writes the starting save values, then syncs artifact buttons with the saved state; Awake
    /// must have run first because the loops and artifactBuyButton use the cached scene objects.
    /// </summary>
    public void DefaultES2()
    {   //처음 값 초기화
        // "Soul" marks that defaults were written; when it exists, the whole block is skipped and
        // existing saves are left as they are.
        if (!ES2.Exists("Soul"))
        {
            // Large numbers are saved as strings so the double properties below can parse them;
            // these strings must stay in a form double.Parse accepts.
            ES2.Save("0", "Soul");
            ES2.Save("1", "GoldPerClick");
            ES2.Save("0", "AddGoldPerClick");
            ES2.Save("0", "BuffGoldPerClick");
            // Both scales start at 1, so TimeControl leaves the game at normal speed until a value
            // changes.
            ES2.Save(1f, "AppTimeScale");
            ES2.Save(1f, "BuffTimeScale");
            ES2.Save("0", "TotalGoldPerSecond");
            ES2.Save("0", "AddGoldPerSecond");
            ES2.Save("0", "AddAttackPerSecond");
            ES2.Save("0", "TotalAttackPerSecond");
            
            // Best level and stage start at 1, the same default stageLevel returns from
            // PlayerPrefs.
            ES2.Save(1, "HighLevel");
            ES2.Save(1, "HighStage");



            //플레이어(캐릭터)
            ES2.Save(1, "Player_level");
            // Player values must use the same keys as LoadPlayer and SavePlayer, which read and
            // write this record later.
            ES2.Save("5", "Player_currentCost");
            ES2.Save("Slime", "Player_monsterName");
            ES2.Save("5", "Player_at");
            ES2.Save("3", "Player_def");
            ES2.Save("50", "Player_maxHP");
            ES2.Save("50", "Player_currentHP");
            ES2.Save("5", "Player_finalAt");
            ES2.Save("3", "Player_finalDef");
            ES2.Save("50", "Player_finalMaxHP");

            //유물
            ES2.Save(1, "artifactBuyButton_level");
            // Unlike the other costs here, this value goes to ES2.Save without ToString.
            ES2.Save(artifactBuyButton.startCurrentCost, "artifactBuyButton_currentCost");
            ES2.Save(0, "artifactBuyButton_buyCount");
            // Each entry's keys are built from its name plus a suffix, so two buttons with the
            // same name write to the same keys and the later one wins.
            for (int i = 0; i < artifactButtons.Length; i++)
            {
                string name = artifactButtons[i].artifactName;
                ES2.Save(1, name + "_level");
                ES2.Save(artifactButtons[i].startCurrentCost.ToString(), name + "_currentCost");
                // Every artifact starts with an ability value of 0.3, whatever its name.
                ES2.Save(0.3f, name + "_ability");
                ES2.Save(false, name + "_isPurchased");
            }

            // Friend buttons store their per-second attack, which FriendButtonTotal adds into
            // totalAttackPerSecond once purchased.
            for (int i = 0; i < friendButtons.Length; i++)
            {
                string name = friendButtons[i].friendName;
                ES2.Save(1, name + "_level");
                ES2.Save(friendButtons[i].startAttackPerSecond.ToString(), name + "_attackPerSecond");
                ES2.Save(friendButtons[i].startCurrentCost.ToString(), name + "_currentCost");
                ES2.Save(false, name + "_isPurchased");
            }
            
            // Miner buttons store their per-second gold, which MinerButtonTotal adds into
            // totalGoldPerSecond once purchased.
            for (int i = 0; i < minerButtons.Length; i++)
            {
                //패스워드 만들기
                string name = minerButtons[i].minerName;

                //값 저장
                ES2.Save(1, name + "_level");
                ES2.Save(minerButtons[i].startGoldPerSecond.ToString(), name + "_goldPerSecond");
                ES2.Save(minerButtons[i].startCurrentCost.ToString(), name + "_currentCost");
                ES2.Save(false, name + "_isPurchased");
            }

            // Upgrade buttons store the gold each one adds per click, which UpgradeButtonTotal
            // sums into goldPerClick.
            for (int i = 0; i < upgradeButtons.Length; i++)
            {
                //패스워드 만들기
                string name = upgradeButtons[i].upgradeName;

                //값 저장
                ES2.Save(1, name + "_level");
                ES2.Save(upgradeButtons[i].startGoldByUpgrade.ToString(), name + "_goldByUpgrade");
                // The cost suffix here is "_cost", not "_currentCost" as for the other buttons;
                // LoadUpgradeButton and SaveUpgradeButton use the same key.
                ES2.Save(upgradeButtons[i].startCurrentCost.ToString(), name + "_cost");
                ES2.Save(false, name + "_isPurchased");
            }
        }
        // Runs on every call, not only on first run, so artifact buttons always show their saved
        // purchase state.
        CheckArtifact();
    }

//PlayerPrefs
//재화 관련
    public double gold     // 골드
    {
        // Reads 0 when nothing has been saved yet; otherwise parses the stored string.
        get
        {
            if (!PlayerPrefs.HasKey("Gold"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("Gold", 0.ToString());
            return double.Parse(strValue);
        }

        set
        {
            // Every change, including the one-second tick in CheckRunningTime, saves and then
            // refreshes all button UIs, the gold display and the level-up button.
            PlayerPrefs.SetString("Gold", value.ToString());
            ButtonUpdateUI();
            MainDisplayUIController.inst.UpdateGold();
            PlayerLevelupUIController.inst.UpdateLevelUpButton(PlayerController.inst);
        }
    }

    public double soul     // 소울
    {
        get
        {
            // No existence check here, so this relies on DefaultES2 having written "Soul" first.
            string strValue = ES2.Load<string>("Soul");
            return double.Parse(strValue);
        }

        set
        {
            // Saved first so the soul display and button refresh read the new value.
            ES2.Save(value.ToString(), "Soul");
            MainDisplayUIController.inst.UpdateSoul();
            ButtonUpdateUI();
        }
    }
//클릭 골드
    public double goldPerClick    //골드 클릭당 골드
    {
        get
        {
            string strValue = ES2.Load<string>("GoldPerClick");
            return double.Parse(strValue);
        }

        set
        {
            ES2.Save(value.ToString(), "GoldPerClick");
            MainDisplayUIController.inst.UpdateGoldPerClick();
        }
    }

    public double addGoldPerClick //클릭 추가 골드
    {
        get
        {
            string strValue = ES2.Load<string>("AddGoldPerClick");
            return double.Parse(strValue);
        }

        set
        {
            ES2.Save(value.ToString(), "AddGoldPerClick");
            MainDisplayUIController.inst.UpdateGoldPerClick();
        }
    }

    public double BuffGoldPerClick //클릭 버프 골드
    {
        get
        {
            string strValue = ES2.Load<string>("BuffGoldPerClick");
            return double.Parse(strValue);
        }

        set
        {
            // Unlike the other click values, this setter only saves and does not refresh the
            // display.
            ES2.Save(value.ToString(), "BuffGoldPerClick");
        }
    }
//시간 관련
    public float buffTimeScale      //버프 타임 스케일
    {
        get
        {
            // Stored as a float in ES2 without text conversion, written first by DefaultES2.
            return ES2.Load<float>("BuffTimeScale");
        }
        set
        {
            ES2.Save(value, "BuffTimeScale");
        }
    }

    public float appTimeScale       //게임 타임 스케일
    {
        get
        {
            return ES2.Load<float>("AppTimeScale");
        }
        set
        {
            ES2.Save(value, "AppTimeScale");
        }
    }

    public int buffGCTimer           //버프 클릭골드 시간
    {
        get
        {
            // Buff timers are plain PlayerPrefs ints that read 0 when missing.
            return PlayerPrefs.GetInt("BuffGCTimer", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BuffGCTimer", value);
        }
    }

    public int buffTSTimer            //버프 타임스케일 시간
    {
        get
        {
            return PlayerPrefs.GetInt("BuffTSTimer", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BuffTSTimer", value);
        }
    }

//초당 골드
    public double totalGoldPerSecond        //총 계산된 초당 골드
    {
        // Sum of purchased miner rates, rebuilt by MinerButtonTotal; CheckRunningTime adds it to
        // gold once per tick.
        get
        {
            string strValue = ES2.Load<string>("TotalGoldPerSecond");
            return double.Parse(strValue);
        }

        set
        {
            ES2.Save(value.ToString(), "TotalGoldPerSecond");
            MainDisplayUIController.inst.UpdateGoldPerSec();
        }
    }

    public double addGoldPerSecond      //초당 골드 추가치
    {
        get
        {
            string strValue = ES2.Load<string>("AddGoldPerSecond");
            return double.Parse(strValue);
        }

        set
        {
            ES2.Save(value.ToString(), "AddGoldPerSecond");
            MainDisplayUIController.inst.UpdateGoldPerSec();
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs and reads 0 when missing; Reset writes it to 0 directly.
    /// </summary>
    public double BuffGoldPerSecond     //초당 골드 버프치
    {
        get
        {
            if (!PlayerPrefs.HasKey("BuffGoldPerSecond"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("BuffGoldPerSecond", 0.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("BuffGoldPerSecond", value.ToString());
            MainDisplayUIController.inst.UpdateGoldPerSec();
        }
    }

    public int buffGSTimer                  //버프 항목별 시간
    {
        get
        {
            return PlayerPrefs.GetInt("BuffGSTimer", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BuffGSTimer", value);
        }
    }

//초당 공격력
    public double totalAttackPerSecond      //총 초당 공격력
    {
        get
        {
            string strValue = ES2.Load<string>("TotalAttackPerSecond");
            return double.Parse(strValue);
        }

        set
        {
            ES2.Save(value.ToString(), "TotalAttackPerSecond");
            MainDisplayUIController.inst.UpdateAttackPerSec();
        }
    }

    public double addAttackPerSecond        //초당 공격력 추가치
    {
        get
        {
            string strValue = ES2.Load<string>("AddAttackPerSecond");
            return double.Parse(strValue);
        }

        set
        {
            ES2.Save(value.ToString(), "AddAttackPerSecond");
            MainDisplayUIController.inst.UpdateAttackPerSec();
        }
    }

//챌린지관련

    public int challengeKillCount          //일반몹 처치수
    {
        // The challenge counters are PlayerPrefs ints that read 0 when missing and never refresh
        // the UI themselves; ChallengeUpdateUI does that separately.
        get
        {
            return PlayerPrefs.GetInt("KillCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("KillCount", value);
        }
    }
    public int challengeBossKillCount      //보스몹 처치수
    {
        get
        {
            return PlayerPrefs.GetInt("BossKillCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BossKillCount", value);
        }
    }
    public int challengeRunningTime        //플레이시간
    {
        get
        {
            // Counted in minutes: CheckRunningTime adds one after every 60 ticks.
            return PlayerPrefs.GetInt("RunningTime", 0);
        }
        set
        {
            PlayerPrefs.SetInt("RunningTime", value);
        }
    }
    public int challengeUpgradeCount       //업그레이드 갯수
    {
        get
        {
            return PlayerPrefs.GetInt("UpgradeCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("UpgradeCount", value);
        }
    }
    public int challengeClickCount          //클릭 횟수
    {
        get
        {
            return PlayerPrefs.GetInt("ClickCount", 0);
        }
        set
        {
            PlayerPrefs.SetInt("ClickCount", value);
        }
    }
    public int challengeAD                  //광고 시청 횟수
    {
        get
        {
            return PlayerPrefs.GetInt("AD", 0);
        }
        set
        {
            PlayerPrefs.SetInt("AD", value);
        }
    }
    public int challengeChest               //상자 구매 횟수
    {
        get
        {
            return PlayerPrefs.GetInt("Chest", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Chest", value);
        }
    }
    public int challengeRegen               //리젠 사용 횟수
    {
        get
        {
            return PlayerPrefs.GetInt("Regen", 0);
        }
        set
        {
            PlayerPrefs.SetInt("Regen", value);
        }
    }

//플레이어 ST
    public double addSoul               //소울 추가치
    {
        // The player stat values read 0 when missing, except the final values below, which read 1.
        get
        {
            if (!PlayerPrefs.HasKey("AddSoul"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("AddSoul", 0.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("AddSoul", value.ToString());
        }
    }

    public double addAt           //공격력 추가치
    {
        get
        {
            if (!PlayerPrefs.HasKey("AddAt"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("AddAt", 0.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("AddAt", value.ToString());
        }
    }

    public double finalAt         //공격력 최종치
    {
        get
        {
            if (!PlayerPrefs.HasKey("FinalAt"))
            {
                // A missing final attack reads as 1 rather than 0.
                return 1;
            }
            string strValue = PlayerPrefs.GetString("FinalAt", 1.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("FinalAt", value.ToString());
        }
    }

    public double addDef          //방어력 추가치
    {
        get
        {
            if (!PlayerPrefs.HasKey("AddDef"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("AddDef", 0.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("AddDef", value.ToString());
        }
    }

    public double finalDef      //방어력 최종치
    {
        get
        {
            if (!PlayerPrefs.HasKey("FinalDef"))
            {
                return 1;
            }
            string strValue = PlayerPrefs.GetString("FinalDef", 1.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("FinalDef", value.ToString());
        }
    }

    public double addMaxHp        //HP 추가치
    {
        get
        {
            if (!PlayerPrefs.HasKey("AddMaxHp"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("AddMaxHp", 0.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("AddMaxHp", value.ToString());
        }
    }
    
    public double buffMaxHp        //HP 버프치
    {
        get
        {
            if (!PlayerPrefs.HasKey("BuffMaxHp"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("BuffMaxHp", 0.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("BuffMaxHp", value.ToString());
        }
    }

    public int buffHPTimer              //HP버프 시간
    {
        get
        {
            return PlayerPrefs.GetInt("BuffHPTimer", 0);
        }
        set
        {
            PlayerPrefs.SetInt("BuffHPTimer", value);
        }
    }

    public double finalMaxHp          //최종 HP
    {
        get
        {
            if (!PlayerPrefs.HasKey("FinalMaxHp"))
            {
                return 1;
            }
            string strValue = PlayerPrefs.GetString("FinalMaxHp", 1.ToString());
            return double.Parse(strValue);
        }

        set
        {
            PlayerPrefs.SetString("FinalMaxHp", value.ToString());
        }
    }

//스테이지 관련
    public int stageLevel              //스테이지 레벨
    {
        get
        {
            // Returns 1 when the key is missing, so the first stage is 1.
            return PlayerPrefs.GetInt("StageLevel", 1);
        }
        set
        {
            // Saved before the comparison because the getter reads it back, e.g. setting 5 while
            // highStage is 4 raises highStage to 5 and reports it.
            PlayerPrefs.SetInt("StageLevel", value);

            if (stageLevel > highStage)
                highStage = stageLevel;

            //스테이지 UI표시
            MainDisplayUIController.inst.UpdateStage();
        }
    }
    public int stageEnemy           //현재 화면 몬스터 수
    {
        get
        {
            return PlayerPrefs.GetInt("StageEnemy", 0);
        }
        set
        {
            // Counts bosses or enemies on screen; EnemyBossController lowers it by one on each
            // disable.
            PlayerPrefs.SetInt("StageEnemy", value);
            MainDisplayUIController.inst.UpdateStage();
        }
    }

    public int highLevel
    {
        get
        {
            // Needs the "HighLevel" key written by DefaultES2 before the first read.
            return ES2.Load<int>("HighLevel");
        }
        set
        {
            ES2.Save(value, "HighLevel");
            MainDisplayUIController.inst.UpdateHigh();
			// Reports the value just saved, read back through the getter.
			SocialPlatformManager.inst.ReportLevel(highLevel);
        }
    }

    public int highStage
    {
        get
        {
            return ES2.Load<int>("HighStage");
        }
        set
        {
            ES2.Save(value, "HighStage");
            MainDisplayUIController.inst.UpdateHigh();
			// Reached whenever highStage is set, including from the stageLevel setter when a new
			// best stage is passed.
			SocialPlatformManager.inst.ReportStage(highStage);
        }
    }
    public double getSoulCount
    {
        get
        {
            if (!PlayerPrefs.HasKey("SoulCount"))
            {
                return 0;
            }
            string strValue = PlayerPrefs.GetString("SoulCount", 0.ToString());
            // Reads 0 when missing; this class only stores the value.
            return double.Parse(strValue);
        }
        set
        {
            PlayerPrefs.SetString("SoulCount", value.ToString());
        }
    }

//ES2
    //플레이어 캐릭터
    public void LoadPlayer(PlayerController player)
    {
        // Copies the player record from ES2 into the controller; the numeric fields are parsed
        // from the text SavePlayer and DefaultES2 wrote.
        player.level = ES2.Load<int>("Player_level");
        player.monsterName = ES2.Load<string>("Player_monsterName");
        player.currentCost = double.Parse(ES2.Load<string>("Player_currentCost"));
        player.at = double.Parse(ES2.Load<string>("Player_at"));
        player.def = double.Parse(ES2.Load<string>("Player_def"));
        player.maxHP = double.Parse(ES2.Load<string>("Player_maxHP"));
        player.currentHP = double.Parse(ES2.Load<string>("Player_currentHP"));
        player.finalAt = double.Parse(ES2.Load<string>("Player_finalAt"));
        player.finalDef = double.Parse(ES2.Load<string>("Player_finalDef"));
        player.finalMaxHp = double.Parse(ES2.Load<string>("Player_finalMaxHP"));
    }

    public void SavePlayer(PlayerController player)
    {
        // Writes the same keys LoadPlayer reads, with doubles turned into text.
        ES2.Save(player.level, "Player_level");
        ES2.Save(player.monsterName, "Player_monsterName");
        ES2.Save(player.currentCost.ToString(), "Player_currentCost");
        ES2.Save(player.at.ToString(), "Player_at");
        ES2.Save(player.def.ToString(), "Player_def");
        ES2.Save(player.maxHP.ToString(), "Player_maxHP");
        ES2.Save(player.currentHP.ToString(), "Player_currentHP");
        ES2.Save(player.finalAt.ToString(), "Player_finalAt");
        ES2.Save(player.finalDef.ToString(), "Player_finalDef");
        ES2.Save(player.finalMaxHp.ToString(), "Player_finalMaxHP");
    }

    //업그레이드 버튼 불러오기, 저장하기
    public void LoadUpgradeButton(UpgradeButton upgradeButton)
    {
        //패스워드
        string passWord = upgradeButton.upgradeName;

        //값 불러오기
        upgradeButton.level = ES2.Load<int>(passWord + "_level");
        // Reads back the keys SaveUpgradeButton writes, using the upgrade name as the key prefix.
        upgradeButton.goldByUpgrade = double.Parse(ES2.Load<string>(passWord + "_goldByUpgrade"));
        upgradeButton.currentCost = double.Parse(ES2.Load<string>(passWord + "_cost"));
        upgradeButton.isPurchased = ES2.Load<bool>(passWord + "_isPurchased");
    }

    public void SaveUpgradeButton(UpgradeButton upgradeButton)
    {
        //패스워드
        string passWord = upgradeButton.upgradeName;

        //값 저장
        ES2.Save(upgradeButton.level, passWord + "_level");
        // Stored as text so LoadUpgradeButton can parse it back into a double.
        ES2.Save(upgradeButton.goldByUpgrade.ToString(), passWord + "_goldByUpgrade");
        ES2.Save(upgradeButton.currentCost.ToString(), passWord + "_cost");
        ES2.Save(upgradeButton.isPurchased, passWord + "_isPurchased");
    }

    //용병 버튼 불러오기, 저장하기
    public void LoadMinerButton(MinerButton minerButton)
    {
        //패스워드
        string passWord = minerButton.minerName;

        //값 불러오기
        minerButton.level = ES2.Load<int>(passWord + "_level");
        // Same keys and formats as SaveMinerButton and the DefaultES2 defaults.
        minerButton.goldPerSecond = double.Parse(ES2.Load<string>(passWord + "_goldPerSecond"));
        minerButton.currentCost = double.Parse(ES2.Load<string>(passWord + "_currentCost"));
        minerButton.isPurchased = ES2.Load<bool>(passWord + "_isPurchased");
    }

    public void SaveMinerButton(MinerButton minerButton)
    {
        //패스워드
        string passWord = minerButton.minerName;

        //값 저장
        ES2.Save(minerButton.level, passWord + "_level");
        // Rates and costs are stored as text; level and purchase flag use their own types.
        ES2.Save(minerButton.goldPerSecond.ToString(), passWord + "_goldPerSecond");
        ES2.Save(minerButton.currentCost.ToString(), passWord + "_currentCost");
        ES2.Save(minerButton.isPurchased, passWord + "_isPurchased");
    }

    //용병 버튼 불러오기, 저장하기
    public void LoadFriendButton(FriendsButton friendButton)
    {
        //패스워드
        string passWord = friendButton.friendName;

        //값 불러오기
        friendButton.level = ES2.Load<int>(passWord + "_level");
        // Loads the friend record written by SaveFriendButton and the DefaultES2 defaults.
        friendButton.attackPerSecond = double.Parse(ES2.Load<string>(passWord + "_attackPerSecond"));
        friendButton.currentCost = double.Parse(ES2.Load<string>(passWord + "_currentCost"));
        friendButton.isPurchased = ES2.Load<bool>(passWord + "_isPurchased");
    }

    public void SaveFriendButton(FriendsButton friendButton)
    {
        //패스워드
        string passWord = friendButton.friendName;

        //값 저장
        ES2.Save(friendButton.level, passWord + "_level");
        // Saves under friendName, the same prefix LoadFriendButton uses.
        ES2.Save(friendButton.attackPerSecond.ToString(), passWord + "_attackPerSecond");
        ES2.Save(friendButton.currentCost.ToString(), passWord + "_currentCost");
        ES2.Save(friendButton.isPurchased, passWord + "_isPurchased");
    }

    //유물 구매 버튼 불러오기, 저장하기
    public void LoadArtifactBuyButton(ArtifactBuyButton artifactBuyButton)
    {
        //패스워드
        string passWord = artifactBuyButton.buyName;

        //값 불러오기
        artifactBuyButton.level = ES2.Load<int>(passWord + "_level");
        // Key prefix comes from buyName on the button passed in, and all three values are read as
        // ints.
        artifactBuyButton.currentCost = ES2.Load<int>(passWord + "_currentCost");
        artifactBuyButton.buyCount = ES2.Load<int>(passWord + "_buyCount");
    }

    public void SaveArtifactBuyButton(ArtifactBuyButton artifactBuyButton)
    {
        //패스워드
        string passWord = artifactBuyButton.buyName;

        //값 저장
        ES2.Save(artifactBuyButton.level, passWord + "_level");
        // Saves the three values without text conversion, using the same buyName prefix.
        ES2.Save(artifactBuyButton.currentCost, passWord + "_currentCost");
        ES2.Save(artifactBuyButton.buyCount, passWord + "_buyCount");
    }

    //유물 버튼 불러오기, 저장하기
    public void LoadArtifactButton(ArtifactButton artifactButton)
    {
        //패스워드
        string passWord = artifactButton.artifactName;

        //값 불러오기
        artifactButton.level = ES2.Load<int>(passWord + "_level");
        // Cost is parsed from text, while ability is stored as a float and the purchase flag as a
        // bool.
        artifactButton.currentCost = double.Parse(ES2.Load<string>(passWord + "_currentCost"));
        artifactButton.ability = ES2.Load<float>(passWord + "_ability");
        artifactButton.isPurchased = ES2.Load<bool>(passWord + "_isPurchased");
    }

    public void SaveArtifactButton(ArtifactButton artifactButton)
    {
        //패스워드
        string passWord = artifactButton.artifactName;

        //값 저장
        ES2.Save(artifactButton.level, passWord + "_level");
        // Mirrors LoadArtifactButton key for key.
        ES2.Save(artifactButton.currentCost.ToString(), passWord + "_currentCost");
        ES2.Save(artifactButton.ability, passWord + "_ability");
        ES2.Save(artifactButton.isPurchased, passWord + "_isPurchased");
    }

//기능

    public void Reset()         //리셋
    {
        // Spawning stops and existing enemies are removed before values change, and spawning
        // restarts only at the end, so no enemy runs against half-reset data.
        GameController.inst.StopSpawn();
        RegenButton.inst.EnemyDelete();

        for (int i = 0; i < upgradeButtons.Length; i++)
        {
            // Each button resets itself; this class only walks its cached lists.
            upgradeButtons[i].Reset();
        }

        for (int i = 0; i < minerButtons.Length; i++)
        {
            minerButtons[i].Reset();
        }

        for (int i = 0; i < friendButtons.Length; i++)
        {
            friendButtons[i].Reset();
        }

        // Soul, artifacts, best level and stage, and challenge counters are not touched here, so
        // they survive a reset.
        PlayerController.inst.Reset();
        //기타
        PlayerPrefs.SetString("BuffMaxHp", 0.ToString());
        PlayerPrefs.SetString("BuffGoldPerSecond", 0.ToString());
        BuffGoldPerClick = 0;
        // Gold is set after the buttons reset, so the button refresh this setter triggers shows
        // the reset state.
        gold = 0;
        goldPerClick = 1;
        addGoldPerClick = 0;
        addGoldPerSecond = 0;
        totalGoldPerSecond = 0;
        totalAttackPerSecond = 0;
        // Going back to stage 1 never lowers highStage, because the setter only raises it.
        stageLevel = 1;

        // Restarts spawning only after every value above is in place.
        GameController.inst.StartSpawn();
    }

    /// <summary>
    /// Endless one-second loop that pays per-second gold, checks buff icons and counts play time;
    /// it runs until the coroutine is stopped.
    /// </summary>
    public IEnumerator CheckRunningTime()
    {   
        int checkSecond = 0;

        while (true)
        {
            checkSecond++;
            // Every 60 ticks add one minute, e.g. ticks 1 to 59 do nothing and tick 60 resets the
            // counter and adds 1.
            if (checkSecond == 60)
            {   //1분마다 카운트 증가
                checkSecond = 0;
                challengeRunningTime++;
                ChallengeUpdateUI();
            }
            
            for (int i = 0; i < buffs.Length; i++)
            {   //버프아이콘 초기 버프 확인
                // Runs every tick so each buff icon is rechecked once per second.
                buffs[i].IDMatching();
            }

            // Adds all three per-second sources each tick, e.g. 10 + 2 + 3 adds 15 gold, and the
            // gold setter refreshes the UI.
            gold += totalGoldPerSecond + addGoldPerSecond + BuffGoldPerSecond;

            // WaitForSeconds uses scaled time, so at Time.timeScale 2 ticks come twice per real
            // second and income doubles.
            yield return new WaitForSeconds(1f);    //1초공백
        }
    }

    /// <summary>
    /// Uses whichever scale is larger, e.g. app 1 and buff 2 gives 2, and equal values use
    /// appTimeScale.
    /// </summary>
    public void TimeControl()
    {   //타임스케일 조절
        if (appTimeScale >= buffTimeScale)
        {
            Time.timeScale = appTimeScale;
        }
        else
        {
            Time.timeScale = buffTimeScale;
        }
    }

    /// <summary>
    /// Refreshes friend, miner and upgrade buttons; the gold and soul setters call this.
    /// </summary>
    public void ButtonUpdateUI()    
    {
        FriendButtonUpdateUI();
        MinerButtonUpdateUI();
        UpgradeButtonUpdateUI();
    }

    public void FriendButtonUpdateUI()
    {
        for (int i = 0; i < friendButtons.Length; i++)
        {
            friendButtons[i].FriendButtonUpdateUI();
        }
    }
    public void MinerButtonUpdateUI()
    {
        for (int i = 0; i < minerButtons.Length; i++)
        {
            minerButtons[i].MinerButtonUpdateUI();
        }
    }
    public void UpgradeButtonUpdateUI()
    {
        for (int i = 0; i < upgradeButtons.Length; i++)
        {
            upgradeButtons[i].UpgradeButtonUpdateUI();
        }
    }

    public void ChallengeUpdateUI()
    {   //챌린지 버튼 UI
        for (int i = 0; i < challengeButtons.Length; i++)
        {
            // Each challenge button is drawn by its own UI controller, which gets the button
            // passed in.
            challengeButtons[i].challengeUIController.UpdateUI(challengeButtons[i]);
        }
    }

    public void CheckArtifact()
    {   //저장된 유물 상태 확인
        for (int i = 0; i < artifactButtons.Length; i++)
        {
            // The purchase state is applied before the UI update so the display shows it.
            artifactButtons[i].ArtifactIsPurchased();
            artifactButtons[i].artifactButtonUIController.UpdateUI(artifactButtons[i]);
        }
    }

    public void UpgradeButtonTotal()
    {   //총 골드 클릭
        // Rebuilt from 0 each time; only purchased upgrades count, e.g. bought upgrades of 2 and 5
        // give 7, and every += saves and refreshes the display.
        goldPerClick = 0;
        for (int i = 0; i < upgradeButtons.Length; i++)
        {
            if (upgradeButtons[i].isPurchased)
            {
                goldPerClick += upgradeButtons[i].goldByUpgrade;
            }
        }
    }

    public void MinerButtonTotal()
    {   //총 초당 골드
        // Same rebuild-from-zero pattern, so stale totals never add up across calls; no purchased
        // miners gives 0.
        totalGoldPerSecond = 0;
        for (int i = 0; i < minerButtons.Length; i++)
        {
            if (minerButtons[i].isPurchased)
            {
                totalGoldPerSecond += minerButtons[i].goldPerSecond;
            }
        }
    }
    public void FriendButtonTotal()
    {   //총 초당 공격력
        // Sums the attack rates of purchased friend buttons only.
        totalAttackPerSecond = 0;
        for (int i = 0; i < friendButtons.Length; i++)
        {
            if (friendButtons[i].isPurchased)
            {
                totalAttackPerSecond += friendButtons[i].attackPerSecond;
            }
        }
    }
}
