/*
 * Precomputes Animator hashes for the attack, attack trigger, walk, dead and idle names, shared as
 * static integers for any script to use.
 */
using UnityEngine;

public class AnimationHashList : MonoBehaviour
{

    public static int attackAnimationHash = Animator.StringToHash("Attack");
    public static int triggerAttack = Animator.StringToHash("AttackTrigger");
    public static int walkAnimationHash = Animator.StringToHash("Walk");
    public static int deadAnimationHash = Animator.StringToHash("Dead");
    public static int idleAnimationHash = Animator.StringToHash("Idle");
    
}
