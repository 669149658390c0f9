/*
 * Places the chest at a random spot when it is shown; clicking it swaps it for the reward panel
 * and counts the opening.
 */
using UnityEngine;

public class Chest : MonoBehaviour
{
    public GameObject ChestContent;
    private void OnEnable() {
        // This is the integer Random.Range, so x runs from -4 to 474 and y from 415 to 659.
        float xValue = Random.Range(-4, 475);
        float yValue = Random.Range(415, 660);
        gameObject.transform.localPosition = new Vector3(xValue, yValue, 0);
    }
    public void OnClick() {
        SoundController.inst.EffectSound(eSoundEffect.Chest);
        gameObject.SetActive(false);
        ChestContent.gameObject.SetActive(true);
        DataController.Inst.challengeChest++;
    }
}
