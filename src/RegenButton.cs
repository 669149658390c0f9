using UnityEngine;

public class RegenButton : MonoBehaviour
{
    public static RegenButton inst;

    public GameObject regenSign;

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

    public void EnemyDelete()
    {
        foreach (EnemyController enemy in FindObjectsOfType<EnemyController>())
        {
            enemy.Regen();
        }
        foreach (EnemyBossController boss in FindObjectsOfType<EnemyBossController>())
        {
            boss.Regen();
        }
    }

    public void OnClick()
    {   //도달한 스테이지만큼 소울을 얻고 처음부터
        DataController.Inst.getSoulCount = DataController.Inst.stageLevel;
        DataController.Inst.soul += DataController.Inst.getSoulCount;
        DataController.Inst.challengeRegen++;
        DataController.Inst.Reset();

        regenSign.SetActive(true);
    }
}
