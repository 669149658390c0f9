using UnityEngine;
using UnityEngine.UI;

public class MinerButton : MonoBehaviour
{
    public Text minerDisplayer;
    public Button button;

    public string minerName;
    public double startGoldPerSecond;
    public double startCurrentCost;

    public int level;
    public double goldPerSecond;
    public double currentCost;
    public bool isPurchased;

    void Start()
    {
        DataController.Inst.LoadMinerButton(this);
        MinerButtonUpdateUI();
    }

    public void Reset()
    {
        level = 1;
        goldPerSecond = startGoldPerSecond;
        currentCost = startCurrentCost;
        isPurchased = false;

        DataController.Inst.SaveMinerButton(this);
        MinerButtonUpdateUI();
    }

    public void MinerButtonUpdateUI()
    {
        minerDisplayer.text = string.Format("{0} Lv.{1}\n{2:0} gold / sec\nCost {3:0}", minerName, level, goldPerSecond, currentCost);
        button.interactable = DataController.Inst.gold >= currentCost;
    }
}
