using System;
using System.Globalization;
using System.Collections.Generic;

namespace FileRenamerSpecific
{
    /// <summary>
    /// Orders strings one text element at a time, ignoring case under the current culture, with no
    /// direction factor; empty and prefix cases return exactly -1 or 1, other cases the value from
    /// string.Compare.
    /// </summary>
    public class UnicodeComparer : IComparer<string>
    {
        public int Compare(string text1,
    string text2)
        {
            TextElementEnumerator lText1TextElementEnumerator;
            TextElementEnumerator lText2TextElementEnumerator;
            bool lMoveNext1 = true;
            bool lMoveNext2 = true;

            // this isn't required but in this case we deem an empty
            // string as being less than a non-empty string (and two 
            // empty strings as being the same)
            if (text1 == "")
            {
                if (text2 == "") return 0;
                // only text1 is empty and is therefore before text2
                else return -1;
            }
            // only text2 is empty so it will follow text1
            else
            {
                if (text2 == "") return 1;
            }
            // strings are not empty: compare them
            lText1TextElementEnumerator = StringInfo.GetTextElementEnumerator(text1);
            // The earliest differing text element decides; for "ab" against "abc" the left side
            // runs out first, giving -1.
            lText2TextElementEnumerator = StringInfo.GetTextElementEnumerator(text2);
            //The characters of the strings will be compared until a mismatch is found.
            while (true)
            {
                // get next character in each string
                lMoveNext1 = lText1TextElementEnumerator.MoveNext();
                lMoveNext2 = lText2TextElementEnumerator.MoveNext();
                // could still be equal if one string is the first part of the other
                if (!lMoveNext1)
                {
                    // if both strings are the same then they are the same
                    if (!lMoveNext2) return 0;
                    // only text1 is at its end and is therefore sorted before
                    return -1;
                }
                // only text2 is at its end and is therefore sorted before
                if (!lMoveNext2) return 1;

                // make the comparison
                int lRet = string.Compare(lText1TextElementEnumerator.GetTextElement(), 
                    lText2TextElementEnumerator.GetTextElement(), StringComparison.CurrentCultureIgnoreCase);
                // characters are equal continue with asking the next character
                if (lRet == 0) continue;
                return lRet;
            }
        }
    }
}
