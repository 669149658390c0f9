/*
 * Loops forever, waiting a random 20 to 69 seconds and then activating the chest object unless it
 * is still active from an earlier round.
 */
using System.Collections;
using UnityEngine;

public class ChestController : MonoBehaviour
{
    public GameObject chests;
    private Coroutine chestMakerTimer;
    bool chestFlag = true;

    public void Start() {
        chestMakerTimer = StartCoroutine("ChestMaker");
    }
    IEnumerator ChestMaker() {
        while(true) {
            chestFlag = true;
            // WaitForSeconds uses scaled time, so the wait stalls while an ad holds timeScale at
            // 0.
            yield return new WaitForSeconds(Random.Range(20, 70));
            if(chests.gameObject.activeInHierarchy) {
                chestFlag = false;
            }
            if(chestFlag) {
                chests.SetActive(true);
            }
        }
    }
}
