using UnityEngine;

public class PlayerDead : MonoBehaviour
{
    public static PlayerDead inst;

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

    private void OnEnable()
    {
        UnityAds.inst.id = 6;
    }

    public void OnClick()
    {   //부활하고 현재 스테이지를 다시 시작
        WatchingAD();

        GameController.inst.StopSpawn();
        RegenButton.inst.EnemyDelete();
        GameController.inst.StartSpawn();
    }

    public void WatchingAD()
    {
        gameObject.SetActive(false);
        PlayerController.inst.currentHP = PlayerController.inst.finalMaxHp;
    }
}
