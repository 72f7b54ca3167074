/*
 * Shifts each printable ASCII character by a pseudo-random draw seeded from a fixed key, wrapping
 * within the 95 printable codes.
 */
using Microsoft.VisualBasic;

namespace Security.HIS
{
    public class Encrypt
    {

        public Encrypt() { }

        /// <summary>
        /// XORs each character code into P at two shift amounts that cycle through 0–18 and 0–22.
        /// </summary>
        private static long NumericPassword(string Password)
        {
            long Num, I = 0, mask1 = 0, mask2 = 0;
            int N_Bits = Strings.Len(Password);
            long P = 0;
            for (I = 1; I <= N_Bits; I++)
            {
                Num = Strings.Asc(Strings.Mid(Password, (int)I, 1));
                P ^= (long)System.Math.Round(Num * System.Math.Pow(2d, mask1));
                P ^= (long)System.Math.Round(Num * System.Math.Pow(2d, mask2));
                mask1 = (mask1 + 7L) % 19L;
                mask2 = (mask2 + 13L) % 23L;
            }

            return P;
        }

        public static string Cipher(string from_text)
        {
            int Ch;
            string to_text;
            long P;
            int N_Chars = Strings.Len(from_text);
            P = NumericPassword("<CIPHER_KEY>");
            // Calling Rnd with a negative argument before Randomize makes the sequence repeat
            // identically on every call.
            Microsoft.VisualBasic.VBMath.Rnd(-1f);
            Microsoft.VisualBasic.VBMath.Randomize(P);


            to_text = "";
            for (int i = 1; i <= N_Chars; i++)
            {
                Ch = Strings.Asc(Strings.Mid(from_text, i, 1));
                // Other characters are dropped, so the output may be shorter than the input.
                if (Ch >= 32 & Ch <= 126)
                {
                    Ch = Ch - 32;
                    // For example, 'A' (65) gives 33; with a draw of 70, 103 mod 95 is 8, giving
                    // '(' (40).
                    P = (long)System.Math.Round(Conversion.Int(96f * Microsoft.VisualBasic.VBMath.Rnd()));
                    Ch = (int)((Ch + P) % 95L);
                    Ch = Ch + 32;
                    to_text = to_text + Strings.ChrW(Ch).ToString();
                }

            }
            return to_text;
        }
    }
}
