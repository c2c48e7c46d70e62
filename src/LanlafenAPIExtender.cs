/*
 * Stores arbitrary UTF-16 text in host options by writing each character as four uppercase hex
 * digits before saving and decoding it after reading. The update and append wrappers pass the
 * encoded text through and return the host's result. The two readers decode into a string, and
 * return null when the host read fails or when decoding throws.
 */
using System;
using System.Text;

namespace DotNetPluginCommon
{
    public class LanlafenAPIExtender
    {
        static public bool UnicodeUpdateOptionValue(string OptionName, string OptionValue, bool bUserLevel)
        {
            return LanlafenAPI.UpdateOptionValue(OptionName, EncodeStringToHex(OptionValue), bUserLevel);
        }

        static public bool UnicodeAppendOptionValue(string OptionName, string OptionValue, bool bUserLevel)
        {
            return LanlafenAPI.AppendOptionValue(OptionName, EncodeStringToHex(OptionValue), bUserLevel);
        }

        static public string UnicodeGetOptionValue(string OptionName, bool bUserLevel)
        {
            StringBuilder sb = new StringBuilder(256);
            if (LanlafenAPI.GetOptionValue(OptionName, bUserLevel, sb))
            {
                try
                {
                    // A length that is not a multiple of four throws in the decoder and is
                    // swallowed here, so the caller gets null, the same as for a failed read.
                    return DecodeStringFromHex(sb.ToString());
                }
                catch
                {
                }
            }
            return null;
        }

        static public string UnicodeGetOptionValueAt(string OptionName, bool bUserLevel, int nIndex)
        {
            StringBuilder sb = new StringBuilder(256);

            if (LanlafenAPI.GetOptionValueAt(OptionName, bUserLevel, nIndex, sb))
            {
                try
                {
                    return DecodeStringFromHex(sb.ToString());
                }
                catch
                {
                }
            }

            return null;
        }

        static public string EncodeStringToHex(string strInput)
        {
            // Only inputs of 62 characters or fewer get through, so an encoded value is at most 62
            // × 4 = 248 hex digits.
            if (strInput.Length >= 63)
            {
                throw new System.Exception("EncodeStringToHex only supports inputs with length lesser than 63 characters.");
            }

            string strOutput = "";
            for (int i = 0; i < strInput.Length; i++)
            {
                // Each UTF-16 code unit becomes four digits: 'A' (65) gives "0041", and "Hi" gives
                // "00480069".
                strOutput += String.Format("{0:X4}", (int)strInput[i]);
            }
            return strOutput;
        }

        static public string DecodeStringFromHex(string strEncodedInput)
        {
            if (strEncodedInput.Length % 4 != 0)
            {
                throw new System.Exception("Encoded strings should be multiplicands of 4.");
            }

            string strOutput = "";
            for (int i = 0; i < strEncodedInput.Length / 4; i++)
            {
                int nValue;
                // A group that is not valid hex leaves nValue at 0 after the failed TryParse, so
                // it decodes to U+0000 instead of throwing.
                int.TryParse(strEncodedInput.Substring(i * 4, 4), System.Globalization.NumberStyles.AllowHexSpecifier, null, out nValue);
                strOutput += ((char)nValue).ToString();
            }
            return strOutput;
        }
    }
}
