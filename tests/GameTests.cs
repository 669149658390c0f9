using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's scenes through the engine stand-in, with a save folder of its own.
public class GameTests : IDisposable
{
    readonly string save = Directory.CreateTempSubdirectory("growmon").FullName;

    public GameTests()
    {
        Environment.SetEnvironmentVariable("GROWMON_SAVE", save);
        NewRun();
    }

    public void Dispose()
    {
        int errors = Engine.errors;
        Engine.Clear();
        Directory.Delete(save, true);
        Assert.Equal(0, errors);
    }

    static DataController Data
    {
        get { return DataController.Inst; }
    }

    static void NewRun()
    {
        Engine.Clear();
        Scenes.Register();
    }

    // The game scene, as a later run reaches it.
    static void StartGame()
    {
        Engine.Load(2);
        Engine.Step(Engine.frame);
    }

    static void Restart()
    {
        NewRun();
        StartGame();
    }

    static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Engine.frame)
        {
            Engine.Step(Engine.frame);
        }
        return done();
    }

    static void Click(string name)
    {
        Assert.True(Program.Click(name), "no button " + name);
    }

    static T Find<T>(string name) where T : Component
    {
        return Object.FindObjectsOfType<T>().FirstOrDefault(c => c.name == name);
    }

    static void Escape()
    {
        Engine.Press(KeyCode.Escape);
        Engine.Step(Engine.frame);
    }

    static ChestContent OpenChest()
    {
        Object.FindObjectOfType<ChestController>().chests.SetActive(true);
        Click("Chest");
        return ChestContent.inst;
    }

    static PlayerController StrongPlayer()
    {
        PlayerController player = PlayerController.inst;
        player.finalAt = player.finalDef = 1000;
        return player;
    }

    static void StartStage(int stage)
    {
        GameController.inst.StopSpawn();
        Data.stageLevel = stage;
        GameController.inst.StartSpawn();
    }

    [Fact]
    public void LoadingScreenFillsAndItsButtonLoadsTheFirstRunCheck()
    {
        Engine.Load(0);
        Engine.Step(Engine.frame);
        Assert.False(Program.Click("Start"));
        Assert.True(RunUntil(() => Find<Slider>("LoadSlider").value >= 100, 60));
        Assert.Equal("FINISH LOAD GAME", Find<Text>("LoadText").text);

        Click("Start");
        Assert.NotNull(Find<Image>("Black"));
        Engine.Step(Engine.frame);
        Assert.NotNull(Object.FindObjectOfType<IsFirstCheck>());
    }

    [Fact]
    public void FirstRunShowsThePopupAndLaterRunsGoStraightToTheGame()
    {
        Engine.Load(1);
        Engine.Step(Engine.frame);
        Assert.NotNull(Find<Text>("CheckPopUp"));

        Click("Check");
        Engine.Run(0.1f);
        Assert.NotNull(GameController.inst);

        NewRun();
        Engine.Load(1);
        Engine.Run(0.1f);
        Assert.NotNull(GameController.inst);
        Assert.Null(Find<Text>("CheckPopUp"));
    }

    [Fact]
    public void GameStartSeedsTheSaveOnceAndLoadsSavedValues()
    {
        StartGame();
        Assert.Equal(0, Data.soul);
        Assert.Equal("Slime", PlayerController.inst.monsterName);
        Assert.Equal(50, PlayerController.inst.finalMaxHp);
        Assert.Equal(10, Find<MinerButton>("Miner1").currentCost);
        Assert.Equal("Gold 0", Find<Text>("Gold").text);

        ES2.Save("7", "Soul");
        ES2.Save(4, "Player_level");
        ES2.Save("99", "Miner1_currentCost");
        ES2.Save(3, "artifactBuyButton_buyCount");
        Restart();
        Assert.Equal(7, Data.soul);
        Assert.Equal(4, PlayerController.inst.level);
        Assert.Equal(99, Find<MinerButton>("Miner1").currentCost);
        Assert.Equal(3, Object.FindObjectOfType<ArtifactBuyButton>().buyCount);
        Assert.Contains("Cost 99", Find<Text>("MinerText1").text);

        // With no controller in the scene, one is made and kept across loads.
        NewRun();
        DataController made = Data;
        Engine.Load(0);
        Engine.Step(Engine.frame);
        Assert.Same(made, Data);
    }

    [Fact]
    public void ClearedStagesAdvanceAndEveryFifthBringsABoss()
    {
        StartGame();
        StrongPlayer();
        Assert.True(RunUntil(() => Find<Text>("Clear") != null, 30));
        Assert.Null(Object.FindObjectOfType<EnemyBossController>());
        Engine.Run(3.1f);
        Assert.Equal(2, Data.stageLevel);
        Assert.Equal(2, Social.best["HighStage"]);
        Assert.Null(Find<Text>("Clear"));

        StartStage(5);
        Assert.True(RunUntil(() => Find<Text>("Warning") != null, 1.3f));
        Assert.True(RunUntil(() => Object.FindObjectOfType<EnemyBossController>() != null, 1.1f));
        Assert.Null(Find<Text>("Warning"));

        StartStage(6);
        Assert.NotNull(Find<Image>("Background1"));
        Assert.Null(Find<Image>("Background0"));
    }

    [Fact]
    public void PracticeBringsEnemiesUntilStopped()
    {
        StartGame();
        GameController.inst.StopSpawn();
        Click("Practice");
        Engine.Run(12.1f);
        int practising = Object.FindObjectsOfType<EnemyController>().Length;
        Assert.True(practising >= 2);

        Click("StopPractice");
        Engine.Run(12);
        Assert.True(Object.FindObjectsOfType<EnemyController>().Length <= practising);
    }

    [Fact]
    public void EnemiesAndThePlayerFightUntilOneFalls()
    {
        StartGame();
        PlayerController player = PlayerController.inst;
        Assert.True(RunUntil(() => player.currentHP < 50, 20));
        Assert.Equal(50 - (3 * 1.41 - 3), player.currentHP, 3);

        Assert.True(RunUntil(() => Object.FindObjectOfType<EnemyHPbar>() != null, 1));
        Assert.True(Find<Image>("HPBarFill").fillAmount < 1);
        Assert.True(RunUntil(() => Data.challengeKillCount == 1, 30));
        Assert.Empty(Object.FindObjectsOfType<EnemyController>());

        StrongPlayer();
        StartStage(5);
        Assert.True(RunUntil(() => Data.challengeBossKillCount == 1, 30));
    }

    [Fact]
    public void DeathShowsTheSignAndReviveRestartsTheStageWhileTheAdRevivesInPlace()
    {
        StartGame();
        PlayerController player = PlayerController.inst;
        player.currentHP = 1;
        Assert.True(RunUntil(() => Find<PlayerDead>("DeadSign") != null, 20));
        Assert.Equal(0, player.currentHP);

        Click("Revive");
        Assert.Null(Find<PlayerDead>("DeadSign"));
        Assert.Equal(50, player.currentHP);
        Assert.Empty(Object.FindObjectsOfType<EnemyController>());
        Assert.Equal(1, Data.stageEnemy);

        player.currentHP = 1;
        Assert.True(RunUntil(() => Find<PlayerDead>("DeadSign") != null, 20));
        Click("ReviveAd");
        Assert.Null(Find<PlayerDead>("DeadSign"));
        Assert.Equal(50, player.currentHP);
        Assert.NotEmpty(Object.FindObjectsOfType<EnemyController>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BugAttackSetsEveryCharacterAttackingAndRunsItsTimer()
    {
        StartGame();
        Click("BugAttack");
        Assert.All(Object.FindObjectsOfType<PlayerCharacter>(), c => Assert.Equal(PlayerCharacter.PlayerState.Attack, c.state));
        Assert.NotNull(Find<Text>("BugText"));

        Engine.Run(1);
        Assert.InRange(Find<Image>("BugFill").fillAmount, 0.01f, 0.99f);
        Assert.All(Object.FindObjectsOfType<PlayerCharacter>(), c => Assert.Equal(PlayerCharacter.PlayerState.Idle, c.state));
        Engine.Run(1.5f);
        Assert.Equal(0, Find<Image>("BugFill").fillAmount);
        Assert.Null(Find<Text>("BugText"));
    }

    [Fact]
    public void GoldGrowsEachSecondAndPlayTimeEachMinute()
    {
        StartGame();
        Data.totalGoldPerSecond = 2;
        Data.addGoldPerSecond = 3;
        Data.buffGSTimer = 100;
        Data.BuffGoldPerSecond = 5;
        Engine.Run(3);
        Assert.InRange(Data.gold, 20, 30);
        Assert.Equal(0, Data.gold % 10);

        Engine.Run(58);
        Assert.Equal(1, Data.challengeRunningTime);
        Assert.Equal(1, Find<Slider>("ChallengeSlider4").value);
    }

    [Fact]
    public void ChestBuffsRunTheirTimersAndClearAtTheEnd()
    {
        StartGame();
        Data.totalGoldPerSecond = 30;
        ChestContent content = OpenChest();
        content.ChestBuffGoldPerClick();
        content.ChestBuffHP();
        content.ChestBuffGoldPerSec();
        content.ChestBuffPlaySpeed();
        Assert.Equal(1.0 / 3, Data.BuffGoldPerClick, 6);
        Assert.Equal(50.0 / 3, Data.buffMaxHp, 6);
        Assert.Equal(10, Data.BuffGoldPerSecond);
        Assert.Equal(2, Data.buffTimeScale);
        Assert.Equal(new[] { 300, 300, 300, 300 }, new[] { Data.buffGCTimer, Data.buffHPTimer, Data.buffGSTimer, Data.buffTSTimer });

        Engine.Run(1.01f);
        Assert.Equal(299, Data.buffGSTimer);
        Assert.Equal(1, Find<Image>("BuffFill1").fillAmount, 2);

        Data.buffGCTimer = Data.buffHPTimer = Data.buffGSTimer = Data.buffTSTimer = 1;
        Engine.Run(2.5f);
        Assert.Equal(0, Data.BuffGoldPerClick);
        Assert.Equal(0, Data.buffMaxHp);
        Assert.Equal(0, Data.BuffGoldPerSecond);
        Assert.Equal(1, Data.buffTimeScale);
        Assert.Null(Find<Image>("BuffFill1"));
    }

    [Fact]
    public void AChestAppearsAndItsFreeGiftsPay()
    {
        StartGame();
        Assert.True(RunUntil(() => Object.FindObjectOfType<Chest>() != null, 70));
        Click("Chest");
        Assert.NotEmpty(Find<Text>("ChestTitle").text);
        Assert.Equal(1, Data.challengeChest);
        Assert.Equal(ChestContent.inst.ID, UnityAds.inst.id);

        Data.gold = 10;
        ChestContent.inst.SetChest(0);
        Click("ChestAd");
        Assert.Equal(30, Data.gold);
        ChestContent.inst.SetChest(1);
        Click("ChestAd");
        Assert.Equal(25, Data.soul);
    }

    [Fact]
    public void AWatchedAdGivesItsBuffAndASkippedOneNothing()
    {
        StartGame();
        Data.totalGoldPerSecond = 30;
        ChestContent content = OpenChest();
        content.SetChest(UnityAds.inst.id = 4);
        Click("ChestAd");
        Assert.Equal(10, Data.BuffGoldPerSecond);
        Assert.Null(Object.FindObjectOfType<ChestContent>());
        Assert.Equal(1, Data.challengeAD);
        Assert.Equal(1, Time.timeScale);

        OpenChest();
        UnityAds.inst.id = 2;
        UnityAds.inst.HandleShowResult(ShowResult.Skipped);
        Assert.Equal(0, Data.BuffGoldPerClick);
        Assert.Equal(1, Data.challengeAD);
        Assert.Null(Object.FindObjectOfType<ChestContent>());
    }

    [Fact]
    public void AFullChallengePaysItsAwardAndAShortOneNothing()
    {
        StartGame();
        Data.challengeKillCount = 30;
        Data.challengeChest = 2;
        Data.ChallengeUpdateUI();

        Click("Challenge0");
        Assert.Equal(20, Data.soul);
        Assert.Equal(0, Data.challengeKillCount);
        Assert.Equal(0, Find<Slider>("ChallengeSlider0").value);

        Click("Challenge5");
        Assert.Equal(20, Data.soul);
        Assert.Equal(2, Data.challengeChest);
    }

    [Fact]
    public void RegenTradesTheStageForSoulsAndStartsOver()
    {
        StartGame();
        StartStage(5);
        Assert.True(RunUntil(() => Object.FindObjectOfType<EnemyBossController>() != null, 3));
        MinerButton miner = Find<MinerButton>("Miner1");
        miner.level = 3;
        miner.isPurchased = true;
        PlayerController.inst.level = 7;
        Data.gold = 500;

        Click("Regen");
        Assert.Equal(5, Data.soul);
        Assert.Equal(1, Data.challengeRegen);
        Assert.Equal(1, Data.stageLevel);
        Assert.Equal(0, Data.gold);
        Assert.Equal(1, ES2.Load<int>("Miner1_level"));
        Assert.False(miner.isPurchased);
        Assert.Equal(1, ES2.Load<int>("Player_level"));
        Assert.Empty(Object.FindObjectsOfType<EnemyController>());
        Assert.Null(Object.FindObjectOfType<EnemyBossController>());
        Assert.True(RunUntil(() => Object.FindObjectOfType<EnemyController>() != null, 3));

        Click("RegenAd");
        Assert.Equal(10, Data.soul);
        Assert.Null(Object.FindObjectOfType<RegenSign>());
    }

    [Fact]
    public void SpeedTakesTheLargerTimeScaleAndOneWhenOff()
    {
        StartGame();
        Data.appTimeScale = 3;
        Data.buffTimeScale = 2;
        Click("Speed");
        Assert.Equal(3, Time.timeScale);
        Data.buffTimeScale = 4;
        Click("Speed");
        Assert.Equal(1, Time.timeScale);
        Click("Speed");
        Assert.Equal(4, Time.timeScale);

        Data.buffTimeScale = 1;
        Restart();
        Assert.Equal(3, Time.timeScale);
    }

    [Fact]
    public void TheStoreDeclinesUnlessThePurchaseIsApproved()
    {
        StartGame();
        Assert.Equal("1$", Find<Text>("StoreCost1").text);
        Assert.Equal("Get 500 soul", Find<Text>("StoreContent1").text);
        Click("BuySoul1");
        Assert.Equal(0, Data.soul);

        UnityPurchasing.approve = true;
        Click("BuySoul1");
        Assert.Equal(500, Data.soul);
        Click("BuySpeed");
        Assert.Equal(3, Data.appTimeScale);
        Assert.Equal(3, Time.timeScale);
    }

    [Fact]
    public void BackKeyClosesPopupsOrAsksToQuitAndPauseStopsTime()
    {
        StartGame();
        PlayerController.inst.currentHP = 0;
        PlayerController.inst.DeadSign.SetActive(true);
        Escape();
        Assert.Null(Find<PlayerDead>("DeadSign"));
        Assert.Equal(50, PlayerController.inst.currentHP);
        Assert.Null(Find<Text>("ExitPopUp"));

        Escape();
        Assert.NotNull(Find<Text>("ExitPopUp"));
        Escape();
        Assert.Null(Find<Text>("ExitPopUp"));

        Data.totalGoldPerSecond = 1;
        Engine.Broadcast("OnApplicationPause", true);
        Assert.Equal(0, Time.timeScale);
        double gold = Data.gold;
        Engine.Run(3);
        Assert.Equal(gold, Data.gold);
        Engine.Broadcast("OnApplicationPause", false);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(3);
        Assert.True(Data.gold > gold);
    }

    [Fact]
    public void TotalsSumPurchasedButtonsAndSavedArtifactsStayPurchased()
    {
        StartGame();
        Find<MinerButton>("Miner2").isPurchased = true;
        Find<UpgradeButton>("Upgrade2").isPurchased = true;
        Find<FriendsButton>("Friend2").isPurchased = true;
        Data.MinerButtonTotal();
        Data.UpgradeButtonTotal();
        Data.FriendButtonTotal();
        Assert.Equal(4, Data.totalGoldPerSecond);
        Assert.Equal(4, Data.goldPerClick);
        Assert.Equal(4, Data.totalAttackPerSecond);

        ArtifactButton artifact = Find<ArtifactButton>("Artifact1");
        Assert.False(artifact.button.interactable);
        artifact.isPurchased = true;
        artifact.level = 2;
        Data.SaveArtifactButton(artifact);
        Restart();
        Assert.True(Find<Button>("Artifact1").interactable);
        Assert.Contains("Lv.2", Find<Text>("ArtifactText1").text);
    }

    [Fact]
    public void HitsBelowTheDefenceTakeOneFromEnemiesAndPlayerButNothingFromBosses()
    {
        StartGame();
        PlayerController player = PlayerController.inst;
        player.Hit(10);
        Assert.Equal(43, player.currentHP);
        player.Hit(2);
        Assert.Equal(42, player.currentHP);

        Assert.True(RunUntil(() => Object.FindObjectOfType<EnemyController>() != null, 3));
        Object.FindObjectOfType<EnemyController>().Hit(1);
        Assert.Equal("1", Find<Text>("HPBarDamage").text);
        Assert.Equal((30.2f - 1) / 30.2f, Find<Image>("HPBarFill").fillAmount, 3);

        StartStage(5);
        Assert.True(RunUntil(() => Object.FindObjectOfType<EnemyBossController>() != null, 3));
        Object.FindObjectOfType<EnemyBossController>().Hit(10);
        Assert.Null(Object.FindObjectOfType<EnemyBossHPbar>());
    }
}
