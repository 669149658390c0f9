using UnityEngine;

public class SocialPlatformManager : MonoBehaviour
{
    public static SocialPlatformManager inst;

    public string levelBoard = "HighLevel";
    public string stageBoard = "HighStage";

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

    public void ReportLevel(int level)
    {
        Social.ReportScore(level, levelBoard, success => Debug.Log("ReportLevel: " + success));
    }

    public void ReportStage(int stage)
    {
        Social.ReportScore(stage, stageBoard, success => Debug.Log("ReportStage: " + success));
    }
}
