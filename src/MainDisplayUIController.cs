using UnityEngine;
using UnityEngine.UI;

public class MainDisplayUIController : MonoBehaviour
{
    public static MainDisplayUIController inst;

    public Text goldText;
    public Text soulText;
    public Text goldPerClickText;
    public Text goldPerSecText;
    public Text attackPerSecText;
    public Text stageText;
    public Text highText;

    private void Awake()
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

    public void UpdateMain()
    {
        UpdateGold();
        UpdateSoul();
        UpdateGoldPerClick();
        UpdateGoldPerSec();
        UpdateAttackPerSec();
        UpdateStage();
        UpdateHigh();
    }

    public void UpdateGold()
    {
        goldText.text = string.Format("Gold {0:0}", DataController.Inst.gold);
    }

    public void UpdateSoul()
    {
        soulText.text = string.Format("Soul {0:0}", DataController.Inst.soul);
    }

    public void UpdateGoldPerClick()
    {
        DataController data = DataController.Inst;
        goldPerClickText.text = string.Format("{0:0} / click", data.goldPerClick + data.addGoldPerClick + data.BuffGoldPerClick);
    }

    public void UpdateGoldPerSec()
    {
        DataController data = DataController.Inst;
        goldPerSecText.text = string.Format("{0:0} / sec", data.totalGoldPerSecond + data.addGoldPerSecond + data.BuffGoldPerSecond);
    }

    public void UpdateAttackPerSec()
    {
        DataController data = DataController.Inst;
        attackPerSecText.text = string.Format("{0:0} attack / sec", data.totalAttackPerSecond + data.addAttackPerSecond);
    }

    public void UpdateStage()
    {
        stageText.text = string.Format("Stage {0}, enemies left {1}", DataController.Inst.stageLevel, DataController.Inst.stageEnemy);
    }

    public void UpdateHigh()
    {
        highText.text = string.Format("Best level {0}, best stage {1}", DataController.Inst.highLevel, DataController.Inst.highStage);
    }
}
