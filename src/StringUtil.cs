/*
 * Turns numbers into text, serving 0 to 999 from a cached table once InitStringData has run.
 */
namespace VelvezaPackage
{
    public class StringUtil
    {
        private static string[] _numberStrings = new string[0];

        public static void InitStringData()
        {
            _numberStrings = new string[1000];
            for (int number = 0; number < _numberStrings.Length; number++)
                _numberStrings[number] = number.ToString();
        }

        public static string GetNumberString(int number)
        {
            if (number >= 0 && number < _numberStrings.Length)
                return _numberStrings[number];
            // Negatives, numbers from 1000 up, and every number before InitStringData fall back to
            // ToString.
            return number.ToString();
        }
    }
}
