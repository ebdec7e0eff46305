using System.Linq;

namespace SolnoLor.Entities.Extensions
{
    public static class PersonDataExtensions
    {
        public static class Snils
        {
            /// <summary>
            /// Checks a SNILS (11 digits, any separators): the last two digits are the checksum of
            /// the first nine, each multiplied by its weight 9..1; a sum below 100 is the checksum
            /// itself, 100 and 101 give 00, a larger sum is taken modulo 101 (100 again gives 00).
            /// </summary>
            public static bool SnilsValidate(string snils)
            {
                if (snils == null)
                {
                    return false;
                }
                var digits = snils.Where(char.IsDigit).Select(c => c - '0').ToArray();
                if (digits.Length != 11)
                {
                    return false;
                }
                var sum = 0;
                for (var i = 0; i < 9; i++)
                {
                    sum += digits[i] * (9 - i);
                }
                var check = sum < 100 ? sum : sum <= 101 ? 0 : sum % 101;
                if (check == 100)
                {
                    check = 0;
                }
                return check == digits[9] * 10 + digits[10];
            }
        }
    }
}
