namespace VirtualShootingRange
{
    /// <summary>
    /// Drill types, stored by name in drill files. Free (0) is the fallback of an unknown name.
    /// </summary>
    public enum ShootingModeEnum
    {
        Free,
        ShotLimit,
        Timed,
        TimeLimit,
        ScoreLimit,
        TimeOrScoreLimit
    }
}
