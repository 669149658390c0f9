using UnityEngine;

public class BackgroundChange : MonoBehaviour
{
    public static BackgroundChange inst;

    public GameObject[] backgrounds;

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

    public void ChangeBackground()
    {   //5스테이지마다 다음 배경
        int block = (DataController.Inst.stageLevel - 1) / 5 % backgrounds.Length;
        for (int i = 0; i < backgrounds.Length; i++)
        {
            backgrounds[i].SetActive(i == block);
        }
    }
}
