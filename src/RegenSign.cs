using UnityEngine;

public class RegenSign : MonoBehaviour
{
    public static RegenSign inst;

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
        UnityAds.inst.id = 7;
    }
}
