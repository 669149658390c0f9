using UnityEngine;
using UnityEngine.UI;

public class ArtifactButton : MonoBehaviour
{
    public ArtifactButtonUIController artifactButtonUIController;
    public Button button;

    public string artifactName;
    public double startCurrentCost;

    public int level;
    public double currentCost;
    public float ability;
    public bool isPurchased;

    public void ArtifactIsPurchased()
    {   //얻은 유물만 누를 수 있음
        DataController.Inst.LoadArtifactButton(this);
        button.interactable = isPurchased;
    }
}
