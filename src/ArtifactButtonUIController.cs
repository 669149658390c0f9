using UnityEngine;
using UnityEngine.UI;

public class ArtifactButtonUIController : MonoBehaviour
{
    public Text artifactDisplayer;

    public void UpdateUI(ArtifactButton artifactButton)
    {
        artifactDisplayer.text = string.Format("{0} Lv.{1}\nCost {2:0}\nAbility {3}", artifactButton.artifactName, artifactButton.level, artifactButton.currentCost, artifactButton.ability);
    }
}
