/*
 * Controls a boss enemy that walks toward the player, attacks on contact, takes damage and
 * deactivates when its health reaches zero. Each time it is enabled, it starts its state coroutine
 * and scales health, attack and defense from the current stage level. Collisions with the player
 * switch it into attack mode, and Hit can switch it to death; the coroutine plays the matching
 * animation and timing for each state. Disabling lowers the on-screen enemy count, puts the boss
 * back at its starting position and stops the coroutine, so the object can be reused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyBossController : MonoBehaviour
{   //보스 몬스터

//보스몹 정보

    Animator anim;

    /// <summary>
    /// Idle is declared but nothing here sets it, so the switch never handles it.
    /// </summary>
    public enum EnemyBossState
    {
        Idle, Walk, Attack, Dead
    }
    Coroutine stateMachine;
    Rigidbody2D rb2d;
    EnemyBossState state;
    Vector3 StartPosition;

    private double currentHP;
    private double maxHP;
    private double at;
    private double def;
    /// <summary>
    /// Base stats at level 0, multiplied by the growth rates below.
    /// </summary>
    private double startMaxHP = 150;
    private double startAT  = 6;
    private double startDEF = 4;

    /// <summary>
    /// Negative speed moves the boss against transform.right; State overwrites it with a random
    /// value.
    /// </summary>
    private float speed = -3f;
    private float HPPow = 1.51f;
    private float ATPow = 1.41f;
    private float DEFPow = 1.31f;     //공격력,방어력 증가 공식

    public Transform HPPosition;    //hp바 위치
    

    private void Awake()
    {   //초기 위치
        // Stored once so OnDisable can put the boss back here for the next spawn.
        StartPosition = transform.position;
        anim = GetComponent<Animator>();
        rb2d = GetComponent<Rigidbody2D>();
    }

    private void OnEnable()
    {   //활성화 될때
        //상태 변화
        state = EnemyBossState.Walk;
        // The coroutine starts before the stats are set, but its first wait comes before any
        // attack, so the stats are ready in time.
        stateMachine = StartCoroutine(State());

        //데미지 공식 : 기본값 * (증가율 ^ 스테이지 레벨)
        int totalLevel = DataController.Inst.stageLevel;         
        // At stage 2: HP 150 × 1.51² ≈ 342.0, attack 6 × 1.41² ≈ 11.93, defense 4 × 1.31² ≈ 6.86.
        maxHP = startMaxHP * System.Math.Pow(HPPow, totalLevel);
        at = startAT * System.Math.Pow(ATPow, totalLevel);
        def = startDEF * System.Math.Pow(DEFPow, totalLevel);
        currentHP = maxHP;
    }

    private void OnDisable()
    {   //보스몬스터 데이터 초기화
        // Every disable, whether by death or Regen, lowers the on-screen count by one.
        DataController.Inst.stageEnemy--;
        transform.position = StartPosition;
        anim.SetBool(AnimationHashList.deadAnimationHash, false);
        // Stops the coroutine started in OnEnable so a new one can begin on the next enable.
        StopCoroutine(stateMachine);
    }

    private IEnumerator State()
    {   //상태메소드
        // A new speed from -3 to -2 each time the boss is enabled.
        speed = Random.Range(-3f, -2f);         //이동속도 랜덤

        while (true)
        {
            switch (state)
            {
                case EnemyBossState.Walk:
                    {
                        // Walking pulses: 0.7 seconds moving, then 0.7 seconds stopped, repeating
                        // while the state is Walk.
                        rb2d.velocity = transform.right * speed;

                        anim.SetBool(AnimationHashList.walkAnimationHash, true);
                        yield return new WaitForSeconds(0.7f);

                        rb2d.velocity = Vector3.zero;
                        anim.SetBool(AnimationHashList.walkAnimationHash, false);
                        yield return new WaitForSeconds(0.7f);
                    }
                    break;

                // Repeats every 0.7 seconds; nothing in this class sets the state back to Walk, so
                // attacks go on until Hit switches it to Dead.
                case EnemyBossState.Attack:
                    {
                        anim.SetBool(AnimationHashList.attackAnimationHash, true);  //공격모션

                        yield return new WaitForSeconds(0.2f);

                        Attack(PlayerController.inst);  //플레이어 공격
                        anim.SetBool(AnimationHashList.attackAnimationHash, false);

                        yield return new WaitForSeconds(0.5f);
                    }
                    break;
                case EnemyBossState.Dead:
                    {
                        anim.SetBool(AnimationHashList.deadAnimationHash, true);    //사망모션

                        yield return new WaitForSeconds(1f);

                        // Dead deactivates the object, which triggers OnDisable and stops this
                        // loop.
                        Dead();
                    }
                    break;

            }
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {   //캐릭터 접촉시 공격
        if (collision.gameObject.CompareTag("Player"))
        {
            anim.SetBool(AnimationHashList.walkAnimationHash, false);

            // The state change is picked up at the coroutine's next switch pass, after its current
            // wait ends.
            state = EnemyBossState.Attack;
        }
    }

// Action 처리 메소드

    public void Attack(PlayerController player)
    {   //플레이어 히트
        player.Hit(at);

		// A boss object named "Guner" always plays sound 6; others pick 0 to 5, since the integer
		// Random.Range excludes its upper bound.
		if (this.gameObject.name == "Guner") {
			SoundController.inst.EnemyBossAttackSound (6);
		} else {
		    int randomSound = Random.Range (0, 6);
		    SoundController.inst.EnemyBossAttackSound (randomSound);
		}
    }

    public void Hit(double damage)
    {   //몬스터가 공격 받음
        // Damage counts only above defense, e.g. 10 damage against 6.86 defense removes about 3.14
        // HP; damage at or below defense changes nothing.
        if (def < damage)
        {
            //몬스터 체력에 맞은 데미지를 넣는다
            currentHP += (def - damage);

            // hp바 업데이트 구문
            EnemyBossHPbar hp = GameController.inst.BossGetHPBar();
            // The bar gets the signed change (negative), along with current and maximum HP.
            hp.SetBar(currentHP, maxHP, def - damage);          //hp바 설정

            hp.transform.position = HPPosition.position;    //hp바 위치 설정


            if (currentHP <= 0)
            {   //체력이 0이하면 죽음
                currentHP = 0;
                state = EnemyBossState.Dead;
            }
        }
    }

    //스폰 변경
    public void Dead()
    {   //몬스터 삭제
        // The kill count goes up after deactivation; Regen removes the boss without counting a
        // kill.
        gameObject.SetActive(false);    //비활성화
        DataController.Inst.challengeBossKillCount++;
    }

    public void Regen()
    {
        gameObject.SetActive(false);
    }
}
