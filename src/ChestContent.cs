/*
 * Reward panel shown after a chest is clicked, kept as a single static instance. On enable it
 * picks a random reward ID from 0 to 5, passes it to UnityAds and fills the texts and button
 * handlers through SetChest. IDs 0 and 1 grant gold or soul directly from the ad button. IDs 2 to
 * 5 send that button to a rewarded ad, and the reward arrives later when UnityAds calls back into
 * the matching buff method. Each buff method starts a 300 count timer that BuffIcon counts down.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChestContent : MonoBehaviour
{
    public static ChestContent inst;
    public Text title;
    public Text contents;
    public Text getAward;
    public Text nextTime;
    public int ID;
    public Button ad;       //광고보기
    public Button nope;     //아니요

    /// <summary>
    /// Keeps the first instance as inst and destroys any later duplicate, so UnityAds reaches a
    /// single panel.
    /// </summary>
    private void Awake() {
        if(inst == null) {
            inst = this;
        }
        else if(inst != this) {
            Destroy(gameObject);
        }
    }
    public void ChestGold() {
        // Adds twice the current gold, so 100 gold becomes 300.
        DataController.Inst.gold = DataController.Inst.gold + DataController.Inst.gold * 2;
        SoundController.inst.EffectSound(eSoundEffect.OpenChest);
    }
    public void ChestSoul() {
        DataController.Inst.soul = DataController.Inst.soul + 25;
        SoundController.inst.EffectSound(eSoundEffect.OpenChest);
    }
    public void ChestBuffGoldPerClick() {
        DataController.Inst.buffGCTimer = 300;
        // Each buff value is a third of the base value at the moment it is granted, so a
        // goldPerClick of 90 gives a buff of 30.
        DataController.Inst.BuffGoldPerClick = DataController.Inst.goldPerClick / 3;
    }
    public void ChestBuffHP() {
        DataController.Inst.buffHPTimer = 300;
        DataController.Inst.buffMaxHp = PlayerController.inst.maxHP / 3;
    }
    public void ChestBuffGoldPerSec() {
        DataController.Inst.buffGSTimer = 300;
        DataController.Inst.BuffGoldPerSecond = DataController.Inst.totalGoldPerSecond / 3;
    }
    public void ChestBuffPlaySpeed() {
        DataController.Inst.buffTSTimer = 300;
        DataController.Inst.buffTimeScale = 2; 
    }
    public void Nope() {
        gameObject.SetActive(false);
    }
    private void OnEnable() {
        // The integer Random.Range excludes its upper bound, so ID is 0 to 5. UnityAds needs this
        // ID to know which reward to grant after the ad.
        ID = Random.Range(0,6);
        UnityAds.inst.id = ID;
        SetChest(ID);
    }
    public void SetChest(int id){
        if(id == 0){
            title.text = "FREE GIFT";
            contents.text = "Reward\nAdd your Gold's 200% !!";
            getAward.text = "Get Award";
            nextTime.text = "nope";
            // Clearing the ad button first means that, when the panel reopens with another ID,
            // only the current reward's handler remains.
            ad.onClick.RemoveAllListeners();
            ad.onClick.AddListener(()=>this.ChestGold());
            nope.onClick.AddListener(()=>this.Nope());
        }
        else if(id == 1){
            title.text = "FREE GIFT";
            contents.text = "Reward\nGet Soul 25 !!";
            getAward.text = "Get Award";
            nextTime.text = "nope";
            ad.onClick.RemoveAllListeners();
            ad.onClick.AddListener(()=>this.ChestSoul());
            nope.onClick.AddListener(()=>this.Nope());
        }
        else if(id == 2){
            title.text = "Watching AD";
            contents.text = "Reward\nGold/click 30% Up !!";
            getAward.text = "go to watch";
            nextTime.text = "next time";

            ad.onClick.RemoveAllListeners();
            // For ad rewards this button only starts the ad; the buff itself comes from
            // UnityAds.GetReword once the ad finishes.
            ad.onClick.AddListener(()=>UnityAds.inst.ShowRewardedAd());
            nope.onClick.AddListener(()=>this.Nope());
        }
        else if(id == 3){
            title.text = "Watching AD";
            contents.text = "Reward\nHP 30% Up !!";
            getAward.text = "go to watch";
            nextTime.text = "next time";

            ad.onClick.RemoveAllListeners();
            ad.onClick.AddListener(()=>UnityAds.inst.ShowRewardedAd());
            nope.onClick.AddListener(()=>this.Nope());
        }
        else if(id == 4){
            title.text = "Watching AD";
            contents.text = "Reward\nGold/s 30% Up !!";
            getAward.text = "go to watch";
            nextTime.text = "next time";

            ad.onClick.RemoveAllListeners();
            ad.onClick.AddListener(()=>UnityAds.inst.ShowRewardedAd());
            nope.onClick.AddListener(()=>this.Nope());
        }
        else if(id == 5){
            title.text = "Watching AD";
            contents.text = "Reward\nPlaying Speed 200% !!";
            getAward.text = "go to watch";
            nextTime.text = "next time";

            ad.onClick.RemoveAllListeners();
            ad.onClick.AddListener(()=>UnityAds.inst.ShowRewardedAd());
            nope.onClick.AddListener(()=>this.Nope());
        }
    }
}
