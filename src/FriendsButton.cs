using UnityEngine;
using UnityEngine.UI;

public class FriendsButton : MonoBehaviour
{
    public Text friendDisplayer;
    public Button button;

    public string friendName;
    public double startAttackPerSecond;
    public double startCurrentCost;

    public int level;
    public double attackPerSecond;
    public double currentCost;
    public bool isPurchased;

    void Start()
    {
        DataController.Inst.LoadFriendButton(this);
        FriendButtonUpdateUI();
    }

    public void Reset()
    {
        level = 1;
        attackPerSecond = startAttackPerSecond;
        currentCost = startCurrentCost;
        isPurchased = false;

        DataController.Inst.SaveFriendButton(this);
        FriendButtonUpdateUI();
    }

    public void FriendButtonUpdateUI()
    {
        friendDisplayer.text = string.Format("{0} Lv.{1}\n{2:0} attack / sec\nCost {3:0}", friendName, level, attackPerSecond, currentCost);
        button.interactable = DataController.Inst.gold >= currentCost;
    }
}
