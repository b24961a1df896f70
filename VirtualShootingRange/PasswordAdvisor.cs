/*
 * Rates a password by returning early for very short input, then adding one point per length
 * threshold and per character class found.
 */
using System.Text.RegularExpressions;

namespace VirtualShootingRange
{
    public class PasswordAdvisor
    {
        /// <summary>
        /// Checks the password strength
        /// </summary>
        /// <param name="password">The password</param>
        /// <returns>The password score</returns>
        public static PasswordScore CheckStrength(string password)
        {
            int score = 0;  //start at score 0 

            // Strings under 4 characters skip scoring entirely.
            if (password.Length < 1)
                return PasswordScore.Blank;
            if (password.Length < 4)
                return PasswordScore.VeryWeak;

            if (password.Length >= 8)
                score++;

            if (password.Length >= 12)
                score++;

            // The anchored lookahead matches only if a lowercase letter appears before the first
            // newline, since . excludes it.
            Regex r1 = new Regex(@"^(?=.*[a-z])"); //Lower case
            if (r1.IsMatch(password))
                score++;

            Regex r2 = new Regex(@"^(?=.*[A-Z])"); //Upper case
            if (r2.IsMatch(password))
                score++;

            Regex r3 = new Regex(@"^(?=.*[0-9])"); //Number
            if (r3.IsMatch(password))
                score++;

            Regex r4 = new Regex(@"^(?=.*[!@#\$%\^&\*/])"); //Special
            if (r4.IsMatch(password))
                score++;

            // "Password1" scores 4: one for length 9, plus lower, upper and digit. The 0 to 6
            // total is cast straight to the enum.
            return  (PasswordScore) score;
        }
    }
}
