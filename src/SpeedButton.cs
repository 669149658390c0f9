using UnityEngine;

public class SpeedButton : MonoBehaviour
{
    public static SpeedButton inst;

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

    public bool check       //배속 사용 여부
    {
        get
        {
            return PlayerPrefs.GetInt("SpeedCheck", 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt("SpeedCheck", value ? 1 : 0);
        }
    }

    public void OnClick()
    {
        check = !check;

        if (check)
        {
            DataController.Inst.TimeControl();
        }
        else
        {
            Time.timeScale = 1.0f;
        }
    }
}
