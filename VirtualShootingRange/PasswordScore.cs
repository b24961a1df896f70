namespace VirtualShootingRange
{
    /// <summary>
    /// Password strength, the score 0 to 6 of PasswordAdvisor.CheckStrength.
    /// </summary>
    public enum PasswordScore
    {
        Blank = 0,
        VeryWeak = 1,
        Weak = 2,
        Medium = 3,
        Strong = 4,
        VeryStrong = 5,
        Excellent = 6
    }
}
