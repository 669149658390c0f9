using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController inst;

    public GameObject DeadSign;

    public int level;
    public string monsterName;
    public double currentCost;
    public double at;
    public double def;
    public double maxHP;
    public double currentHP;
    public double finalAt;
    public double finalDef;
    public double finalMaxHp;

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

    void Start()
    {
        DataController.Inst.LoadPlayer(this);
    }

    public void Hit(double damage)
    {
        if (finalDef < damage)
        {
            currentHP += finalDef - damage;
        }
        else
        {
            currentHP--;
        }

        if (currentHP <= 0)
        {
            currentHP = 0;
            DeadSign.SetActive(true);
        }
    }

    public void Reset()
    {   //DefaultES2의 1레벨 값
        level = 1;
        currentCost = 5;
        monsterName = "Slime";
        at = 5;
        def = 3;
        maxHP = 50;
        currentHP = 50;
        finalAt = 5;
        finalDef = 3;
        finalMaxHp = 50;

        DataController.Inst.SavePlayer(this);
    }
}
