using UnityEngine;
using UnityEngine.UI;

public class UpgradeButton : MonoBehaviour
{
    public Text upgradeDisplayer;
    public Button button;

    public string upgradeName;
    public double startGoldByUpgrade;
    public double startCurrentCost;

    public int level;
    public double goldByUpgrade;
    public double currentCost;
    public bool isPurchased;

    void Start()
    {
        DataController.Inst.LoadUpgradeButton(this);
        UpgradeButtonUpdateUI();
    }

    public void Reset()
    {
        level = 1;
        goldByUpgrade = startGoldByUpgrade;
        currentCost = startCurrentCost;
        isPurchased = false;

        DataController.Inst.SaveUpgradeButton(this);
        UpgradeButtonUpdateUI();
    }

    public void UpgradeButtonUpdateUI()
    {
        upgradeDisplayer.text = string.Format("{0} Lv.{1}\n{2:0} gold / click\nCost {3:0}", upgradeName, level, goldByUpgrade, currentCost);
        button.interactable = DataController.Inst.gold >= currentCost;
    }
}
