using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHPbar : MonoBehaviour
{
    public Image fill;
    public Text damageText;

    public void SetBar(double currentHP, double maxHP, double damage)
    {
        fill.fillAmount = (float)(currentHP / maxHP);
        damageText.text = string.Format("{0:0.#}", damage);

        StartCoroutine(Hide());
    }

    IEnumerator Hide()
    {   //0.5초 뒤 풀로 돌아감
        yield return new WaitForSeconds(0.5f);

        gameObject.SetActive(false);
    }
}
