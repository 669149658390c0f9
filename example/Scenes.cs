using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The three scenes that the scripts load, made as their scene files would make them:
// objects, components, field values, button wiring and blank placeholder art.
public static class Scenes
{
    public static void Register()
    {
        Engine.Register(0, LoadingScene);
        Engine.Register(1, FirstRunScene);
        Engine.Register(2, GameScene);
    }

    static GameObject Make(string name, Component parent)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent == null ? null : parent.transform;
        return go;
    }

    static T Add<T>(string name, Component parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static Text Label(string name, Component parent, string text)
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Image Fill(string name, Component parent)
    {
        Image image = Add<Image>(name, parent);
        image.type = Image.Type.Filled;
        return image;
    }

    static Button Button(GameObject go, params Action[] onClick)
    {
        Button button = go.AddComponent<Button>();
        Array.ForEach(onClick, button.onClick.AddListener);
        return button;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static void LoadingScene()
    {
        Loading loading = Add<Loading>("Loading");
        SceneChange change = loading.gameObject.AddComponent<SceneChange>();
        loading.loadSlider = Add<Slider>("LoadSlider", loading);
        loading.sliderText = Add<Text>("LoadText", loading);
        loading.black = Add<Image>("Black", loading);
        loading.button = Button(Make("Start", loading), loading.Onclick, change.StartGame);
    }

    static void FirstRunScene()
    {
        IsFirstCheck check = Add<IsFirstCheck>("IsFirstCheck");
        SceneChange change = check.gameObject.AddComponent<SceneChange>();
        Text popUp = Label("CheckPopUp", check, "Welcome to GrowMon! Your monster grows by fighting waves of enemies.");
        Button(Make("Check", popUp), () => check.isFirst = false, change.StartGame);
        check.checkPopUp = Hidden(popUp.gameObject);
    }

    static void GameScene()
    {
        Add<DataController>("DataController");
        UnityAds ads = Add<UnityAds>("UnityAds");

        for (int i = 0; i < 4; i++)
        {
            BuffIcon buff = Add<BuffIcon>("Buff" + i);
            buff.ID = i;
            buff.IconBack = Add<Image>("BuffBack" + i, buff);
            buff.IconFill = Fill("BuffFill" + i, buff);
        }

        // kills, boss kills, clicks, upgrades, minutes played, chests, regens, ads
        int[] goals = { 30, 3, 100, 10, 10, 3, 1, 3 };
        ChallengeUIController challengeUI = Add<ChallengeUIController>("ChallengeUI");
        for (int i = 0; i < 8; i++)
        {
            ChallengeButton challenge = Add<ChallengeButton>("Challenge" + i);
            challenge.id = i;
            challenge.award = 20;
            challenge.challengeUIController = challengeUI;
            challenge.slider = Add<Slider>("ChallengeSlider" + i, challenge);
            challenge.slider.maxValue = goals[i];
            Button(challenge.gameObject, challenge.OnClick);
        }

        for (int i = 1; i <= 2; i++)
        {
            MinerButton miner = Add<MinerButton>("Miner" + i);
            miner.minerName = "Miner" + i;
            miner.startGoldPerSecond = i * i;
            miner.startCurrentCost = 10 * i * i;
            miner.minerDisplayer = Add<Text>("MinerText" + i, miner);
            miner.button = Button(miner.gameObject);

            FriendsButton friend = Add<FriendsButton>("Friend" + i);
            friend.friendName = "Friend" + i;
            friend.startAttackPerSecond = i * i;
            friend.startCurrentCost = 20 * i * i;
            friend.friendDisplayer = Add<Text>("FriendText" + i, friend);
            friend.button = Button(friend.gameObject);

            UpgradeButton upgrade = Add<UpgradeButton>("Upgrade" + i);
            upgrade.upgradeName = "Upgrade" + i;
            upgrade.startGoldByUpgrade = i * i;
            upgrade.startCurrentCost = 15 * i * i;
            upgrade.upgradeDisplayer = Add<Text>("UpgradeText" + i, upgrade);
            upgrade.button = Button(upgrade.gameObject);

            ArtifactButton artifact = Add<ArtifactButton>("Artifact" + i);
            artifact.artifactName = "Artifact" + i;
            artifact.startCurrentCost = 50 * i;
            artifact.button = Button(artifact.gameObject);
            artifact.artifactButtonUIController = artifact.gameObject.AddComponent<ArtifactButtonUIController>();
            artifact.artifactButtonUIController.artifactDisplayer = Add<Text>("ArtifactText" + i, artifact);
        }
        Add<ArtifactBuyButton>("ArtifactBuy").startCurrentCost = 100;

        MainDisplayUIController main = Add<MainDisplayUIController>("MainDisplay");
        main.goldText = Add<Text>("Gold", main);
        main.soulText = Add<Text>("Soul", main);
        main.goldPerClickText = Add<Text>("GoldPerClick", main);
        main.goldPerSecText = Add<Text>("GoldPerSec", main);
        main.attackPerSecText = Add<Text>("AttackPerSec", main);
        main.stageText = Add<Text>("Stage", main);
        main.highText = Add<Text>("High", main);

        PlayerLevelupUIController levelUp = Add<PlayerLevelupUIController>("PlayerLevelUp");
        levelUp.levelText = Add<Text>("PlayerLevel", levelUp);
        levelUp.levelUpButton = Button(levelUp.gameObject);

        Add<SocialPlatformManager>("SocialPlatformManager");

        SoundController sound = Add<SoundController>("SoundController");
        sound.bgm = sound.gameObject.AddComponent<AudioSource>();
        sound.effect = sound.gameObject.AddComponent<AudioSource>();
        sound.bgmClips = Clips("BGM", 3);
        sound.effectClips = Enum.GetNames(typeof(eSoundEffect)).Select(n => new AudioClip { name = n }).ToArray();
        sound.enemyAttackClips = Clips("EnemyAttack", 6);
        sound.bossAttackClips = Clips("BossAttack", 6).Append(new AudioClip { name = "GunerAttack" }).ToArray();

        BackgroundChange background = Add<BackgroundChange>("BackgroundChange");
        background.backgrounds = Enumerable.Range(0, 3).Select(i => Add<Image>("Background" + i, background).gameObject).ToArray();

        SpeedButton speed = Add<SpeedButton>("Speed");
        Button(speed.gameObject, speed.OnClick);

        PlayerController player = Add<PlayerController>("Player");
        player.gameObject.tag = "Player";
        player.gameObject.AddComponent<Animator>();
        PlayerCharacter character = player.gameObject.AddComponent<PlayerCharacter>();

        PlayerDead dead = Add<PlayerDead>("DeadSign");
        Label("DeadText", dead, "Your monster fell!");
        Button(Make("Revive", dead), dead.OnClick);
        Button(Make("ReviveAd", dead), ads.ShowRewardedAd);
        player.DeadSign = Hidden(dead.gameObject);

        RegenButton regen = Add<RegenButton>("Regen");
        Button(regen.gameObject, regen.OnClick);
        RegenSign sign = Add<RegenSign>("RegenSign");
        Label("RegenText", sign, "Regen! Watch an ad to double the souls?");
        Button(Make("RegenAd", sign), ads.ShowRewardedAd);
        Button(Make("RegenClose", sign), () => sign.gameObject.SetActive(false));
        regen.regenSign = Hidden(sign.gameObject);

        BugAttack bug = Add<BugAttack>("BugAttack");
        bug.bugAttack = Button(bug.gameObject, bug.AttackButton);
        bug.back = Add<Image>("BugBack", bug);
        bug.fill = Fill("BugFill", bug);
        bug.contentText = Label("BugText", bug, "ATTACK!");
        Hidden(bug.contentText.gameObject);
        bug.player = new[] { character };

        GameController game = Add<GameController>("GameController");
        game.UI = Make("UI", null).transform;
        game.enemyGroup = Make("EnemyGroup", null).transform;
        game.Clear = Hidden(Label("Clear", game, "STAGE CLEAR").gameObject);
        game.Warning = Hidden(Label("Warning", game, "WARNING: BOSS").gameObject);
        game.StartBlack = Add<StartBlack>("StartBlack", game).gameObject;
        game.enemyHPbar = HPBar<EnemyHPbar>("HPBar");
        game.enemyBossHPbar = HPBar<EnemyBossHPbar>("BossHPBar");
        Button(Make("Practice", null), game.StartPractice);
        Button(Make("StopPractice", null), game.StopPractice);

        ChestContent content = Add<ChestContent>("ChestContent");
        content.title = Add<Text>("ChestTitle", content);
        content.contents = Add<Text>("ChestContents", content);
        content.ad = Button(Make("ChestAd", content));
        content.getAward = Add<Text>("ChestAdText", content.ad);
        content.nope = Button(Make("ChestNope", content));
        content.nextTime = Add<Text>("ChestNopeText", content.nope);
        ChestController chests = Add<ChestController>("ChestController");
        Chest chest = Add<Chest>("Chest", chests);
        chest.ChestContent = Hidden(content.gameObject);
        Button(chest.gameObject, chest.OnClick);
        chests.chests = Hidden(chest.gameObject);

        Add<InAppPurchaser>("InAppPurchaser");
        InAppSub sub = Add<InAppSub>("InAppSub");
        Action[] buys = { sub.BuySpeed, sub.BuySoul1, sub.BuySoul2, sub.BuySoul3, sub.BuySoul4, sub.BuySoul5 };
        for (int i = 0; i < 6; i++)
        {
            StorIAPItem item = Add<StorIAPItem>("StoreItem" + i, sub);
            item.id = i;
            item.cost = Add<Text>("StoreCost" + i, item);
            item.content = Add<Text>("StoreContent" + i, item);
            item.image = Add<Image>("StoreImage" + i, item);
            Button(Make(i == 0 ? "BuySpeed" : "BuySoul" + i, item), buys[i]);
        }

        InputController input = Add<InputController>("InputController");
        input.PopUp = new[] { dead.gameObject, sign.gameObject, content.gameObject };
        GameObject exit = Label("ExitPopUp", input, "Quit GrowMon?").gameObject;
        Button(Make("Quit", exit.transform), input.Quit);
        Button(Make("Cancel", exit.transform), () => exit.SetActive(false));
        input.exitPopUp = Hidden(exit);

        for (int i = 0; i < 2; i++)
        {
            EnemyController enemy = Enemy<EnemyController>("Enemy" + i);
            enemy.HPPosition = Make("HPPosition", enemy).transform;
            Engine.Prefab(enemy.gameObject, "EnemyPrefabs");
            EnemyBossController boss = Enemy<EnemyBossController>(i == 0 ? "Guner" : "Boss");
            boss.HPPosition = Make("HPPosition", boss).transform;
            Engine.Prefab(boss.gameObject, "EnemyBossPrefabs");
        }
    }

    static AudioClip[] Clips(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();
    }

    static T HPBar<T>(string name) where T : EnemyHPbar, new()
    {
        T bar = Add<T>(name);
        bar.fill = Fill(name + "Fill", bar);
        bar.damageText = Add<Text>(name + "Damage", bar);
        Engine.Prefab(bar.gameObject);
        return bar;
    }

    static T Enemy<T>(string name) where T : Component, new()
    {
        GameObject enemy = Make(name, null);
        enemy.transform.position = new Vector3(10, 0, 0);
        enemy.AddComponent<Animator>();
        enemy.AddComponent<Rigidbody2D>();
        return enemy.AddComponent<T>();
    }
}
