using UnityEngine;

public class ArtifactBuyButton : MonoBehaviour
{
    public int startCurrentCost;
    public string buyName = "artifactBuyButton";

    public int level;
    public int currentCost;
    public int buyCount;

    void Start()
    {
        DataController.Inst.LoadArtifactBuyButton(this);
    }
}
