public class EnemyBossHPbar : EnemyHPbar
{
}
