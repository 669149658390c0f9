using UnityEngine;
using UnityEngine.UI;

public class PlayerLevelupUIController : MonoBehaviour
{
    public static PlayerLevelupUIController inst;

    public Text levelText;
    public Button levelUpButton;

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

    public void UpdateLevelUpButton(PlayerController player)
    {
        levelText.text = string.Format("Lv.{0} {1}\nCost {2:0}", player.level, player.monsterName, player.currentCost);
        levelUpButton.interactable = DataController.Inst.gold >= player.currentCost;
    }
}
