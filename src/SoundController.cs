using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController inst;

    public AudioSource bgm;
    public AudioSource effect;

    public AudioClip[] bgmClips;            //5스테이지마다 배경음
    public AudioClip[] effectClips;         //eSoundEffect 순서
    public AudioClip[] enemyAttackClips;    //6개
    public AudioClip[] bossAttackClips;     //7개, 6번은 Guner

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

    public void BGMStart()
    {
        bgm.clip = bgmClips[(DataController.Inst.stageLevel - 1) / 5 % bgmClips.Length];
        bgm.Play();
    }

    public void EffectSound(eSoundEffect sound)
    {
        effect.PlayOneShot(effectClips[(int)sound]);
    }

    public void EnemyAttackSound(int index)
    {
        effect.PlayOneShot(enemyAttackClips[index]);
    }

    public void EnemyBossAttackSound(int index)
    {
        effect.PlayOneShot(bossAttackClips[index]);
    }
}
