using UnityEngine;

public class ChallengeUIController : MonoBehaviour
{
    public void UpdateUI(ChallengeButton button)
    {   //ChallengeButton.Start의 순서
        DataController data = DataController.Inst;
        int[] counts = { data.challengeKillCount, data.challengeBossKillCount, data.challengeClickCount, data.challengeUpgradeCount,
            data.challengeRunningTime, data.challengeChest, data.challengeRegen, data.challengeAD };

        button.currentValue = counts[button.id];
        button.slider.value = button.currentValue;
    }
}
