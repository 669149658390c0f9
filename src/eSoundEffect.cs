public enum eSoundEffect
{
    Chest, OpenChest, BossCome01, BossCome02, LevelUp
}
