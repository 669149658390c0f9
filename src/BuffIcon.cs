/*
 * Shows the countdown of one timed buff chosen by ID: 0 is gold per click, 1 gold per second, 2
 * max HP and 3 time scale. Each IDMatching call reads the matching timer in DataController, shows
 * the icon with a fill proportional to the remaining count and lowers that timer by one. Once the
 * timer is zero or below, it hides the icon and resets that buff's value. ChestContent starts
 * these timers at 300.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuffIcon : MonoBehaviour
{
    /// <summary>
    /// Copy of the timer taken before the decrement, so the fill reflects the value at the start of
    /// this call.
    /// </summary>
    int iconTimeChecker;
    public Image IconBack;
    public Image IconFill;
    public int ID;
    
    void Start() {
        IconBack.gameObject.SetActive(false);
        IconFill.gameObject.SetActive(false);
    }
    public void IDMatching() {
        if(ID == 0) {
            iconTimeChecker = DataController.Inst.buffGCTimer;
        if(DataController.Inst.buffGCTimer <= 0) {
            IconBack.gameObject.SetActive(false);
            IconFill.gameObject.SetActive(false);
            DataController.Inst.BuffGoldPerClick = 0;
        } else {
            IconBack.gameObject.SetActive(true);
            IconFill.gameObject.SetActive(true);
            // A timer of 300 gives 300 * 0.003333 = 0.9999, an almost full bar, and 150 gives
            // about half.
            IconFill.fillAmount = iconTimeChecker * 0.003333f;
            DataController.Inst.buffGCTimer -= 1;
            }
        }

        else if(ID == 1) {
            iconTimeChecker = DataController.Inst.buffGSTimer;
        if(DataController.Inst.buffGSTimer <= 0) {
            IconBack.gameObject.SetActive(false);
            IconFill.gameObject.SetActive(false);
            DataController.Inst.BuffGoldPerSecond = 0;
        } else {
            IconBack.gameObject.SetActive(true);
            IconFill.gameObject.SetActive(true);
            IconFill.fillAmount = iconTimeChecker * 0.003333f;
            DataController.Inst.buffGSTimer -= 1;
            }
        }

        else if(ID == 2) {
            iconTimeChecker = DataController.Inst.buffHPTimer;
        if(DataController.Inst.buffHPTimer <= 0) {
            IconBack.gameObject.SetActive(false);
            IconFill.gameObject.SetActive(false);
            DataController.Inst.buffMaxHp = 0;
        } else {
            IconBack.gameObject.SetActive(true);
            IconFill.gameObject.SetActive(true);
            IconFill.fillAmount = iconTimeChecker * 0.003333f;
            DataController.Inst.buffHPTimer -= 1;
            }
        }

        else if(ID == 3) {
            iconTimeChecker = DataController.Inst.buffTSTimer;
        if(DataController.Inst.buffTSTimer <= 0) {
            IconBack.gameObject.SetActive(false);
            IconFill.gameObject.SetActive(false);
            // Reset to 1 rather than 0 like the other buffs, because 1 is the neutral value of the
            // time scale buff that ChestContent sets to 2.
            DataController.Inst.buffTimeScale = 1;
        } else {
            IconBack.gameObject.SetActive(true);
            IconFill.gameObject.SetActive(true);
            IconFill.fillAmount = iconTimeChecker * 0.003333f;
            DataController.Inst.buffTSTimer -= 1;
            }
        }
    }
}
