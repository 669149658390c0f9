using System.Collections;
using UnityEngine;

public class PlayerCharacter : MonoBehaviour
{
    public enum PlayerState
    {
        Idle, Attack
    }

    public PlayerState state;

    private Animator anim;
    private GameObject target;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    private void OnEnable()
    {
        StartCoroutine(State());
    }

    IEnumerator State()
    {
        while (true)
        {
            switch (state)
            {
                case PlayerState.Attack:
                    anim.SetBool(AnimationHashList.attackAnimationHash, true);

                    yield return new WaitForSeconds(0.2f);

                    Attack();

                    anim.SetBool(AnimationHashList.attackAnimationHash, false);

                    yield return new WaitForSeconds(0.5f);

                    break;

                default:
                    yield return null;

                    break;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<EnemyController>() != null || collision.gameObject.GetComponent<EnemyBossController>() != null)
        {
            target = collision.gameObject;
            state = PlayerState.Attack;
        }
    }

    private void Attack()
    {   //닿은 적, 없으면 남은 적을 공격
        if (target == null || !target.activeInHierarchy)
        {
            MonoBehaviour enemy = FindObjectOfType<EnemyController>();
            if (enemy == null)
            {
                enemy = FindObjectOfType<EnemyBossController>();
            }
            target = enemy == null ? null : enemy.gameObject;
        }

        if (target == null)
        {
            state = PlayerState.Idle;
        }
        else if (target.GetComponent<EnemyController>() != null)
        {
            target.GetComponent<EnemyController>().Hit(PlayerController.inst.finalAt);
        }
        else
        {
            target.GetComponent<EnemyBossController>().Hit(PlayerController.inst.finalAt);
        }
    }
}
