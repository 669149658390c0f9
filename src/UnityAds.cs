/*
 * Singleton that shows rewarded ads and grants the reward selected by id. ChestContent sets ids 0
 * to 5, while id 6 calls PlayerDead and id 7 adds getSoulCount souls. ShowRewardedAd pauses the
 * game, and HandleShowResult then either grants the reward through GetReword when the ad finishes
 * or goes straight to End. End closes the chest panel and restores the time scale.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {
    public static UnityAds inst;
    private const string android_game_id = "YOUR_ANDROID_GAME_ID";
    private const string ios_game_id = "YOUR_IOS_GAME_ID";
    private const string rewarded_video_id = "rewardedVideo";
    /// <summary>
    /// Gathered once in Start; GetReword refreshes each icon right after a buff timer is set, so
    /// the icon appears at once.
    /// </summary>
    private BuffIcon[] buffs;

    public int id;
    
    public void Awake()
    {
        if (inst == null)
        {
            inst = this;
        }
        else if (inst != this)
        {
            Destroy(gameObject);
        }
    }
    // Start is called before the first frame update
    void Start(){
        Initialize();
        buffs = FindObjectsOfType<BuffIcon>();
    }

    private void Initialize() {
        Advertisement.Initialize(android_game_id);
    }

    public void ShowRewardedAd() {
        // Because the game is paused before the ad, every path afterwards must reach End for play
        // to resume.
        Time.timeScale = 0;
        if(Advertisement.IsReady(rewarded_video_id)) {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id,options);
        }
        else {
            End();
        }
    }
    public void GetReword() {
        if(id == 2) {
            ChestContent.inst.ChestBuffGoldPerClick();
        }
        else if(id == 3) {
            ChestContent.inst.ChestBuffHP();
        }
        else if(id == 4) {
            ChestContent.inst.ChestBuffGoldPerSec();
        }
        else if(id == 5) {
            ChestContent.inst.ChestBuffPlaySpeed();
        }
        else if(id == 6) {
            PlayerDead.inst.WatchingAD();
        }
        else if(id == 7) {
            DataController.Inst.soul = DataController.Inst.soul + DataController.Inst.getSoulCount;
            RegenSign.inst.gameObject.SetActive(false);
        }
        DataController.Inst.challengeAD++;
        for(int i = 0; i < buffs.Length; i++) {
        buffs[i].IDMatching();
        }
        End();
    }
    public void End() {
        // Only the chest rewards 0 to 5 use the chest panel; ids 6 and 7 leave it as it is.
        if(id <= 5) {
            ChestContent.inst.gameObject.SetActive(false);
        }
        
        // When the speed button is on, the time scale is handed back to DataController.TimeControl
        // instead of being reset to 1.
        if(SpeedButton.inst.check) {
            DataController.Inst.TimeControl();
        }
        else {
            Time.timeScale = 1;
        }
    }
    public void HandleShowResult(ShowResult result) {
        switch(result) {
            case ShowResult.Finished:
            GetReword();
            break;

            case ShowResult.Skipped:
            End();
            break;
            
            case ShowResult.Failed:
            End();
            break;
            
            default :
            End();
            break;
        }
    }
}
