using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace FileRenamerSpecific
{
    /// <summary>
    /// This class is an implementation of the 'IComparer' interface.
    /// </summary>
    public class ListViewItemComparerUnicode : IComparer
    {
        private readonly int column;
        private readonly int direction;
        /// <summary>
        /// Column and direction work as in the text comparer; direct multiplies every result, so a
        /// negative value reverses the order.
        /// </summary>
        public ListViewItemComparerUnicode(int col, int direct)
        {
            column = col;
            direction = direct;
        }

        /// <summary>
        /// Compare two Objects.
        /// </summary>
        /// <param name="x">
        /// An Object to compare.
        /// </param>
        /// <param name="y">
        /// An Object to compare.
        /// </param>
        /// <returns>
        /// An positive number if x greater than y, 0 if x is equal to y or a 
        /// negative number if x is less than y.
        /// </returns>
        public int Compare(object x, object y)
        {
            TextElementEnumerator lText1TextElementEnumerator;
            TextElementEnumerator lText2TextElementEnumerator;
            bool lMoveNext1 = true;
            bool lMoveNext2 = true;

            string lString1 = ((ListViewItem)x).SubItems[column].Text;
            string lString2 = ((ListViewItem)y).SubItems[column].Text;
            // An empty cell sorts before any non-empty one before direction is applied, so with
            // direction 1, "" against "a" gives -1.
            if (lString1 == "")
            {
                if (lString2 == "") return 0;
                // only text1 is empty and is therefore before text2
                else return -1 * direction;
            }
            // only text2 is empty so it will follow text1
            else
            {
                if (lString2 == "") return direction;
            }

            // strings are not empty: compare them
            lText1TextElementEnumerator = StringInfo.GetTextElementEnumerator(lString1);
            // Text elements keep a base character and its combining marks together, so a mark is
            // never compared apart from its base.
            lText2TextElementEnumerator = StringInfo.GetTextElementEnumerator(lString2);
            //The characters of the strings will be compared until a mismatch is found.
            while (true)
            {
                // get next character in each string
                lMoveNext1 = lText1TextElementEnumerator.MoveNext();
                // Both enumerators advance in step; when one runs out first its string is a prefix
                // of the other and sorts first, e.g. "ab" before "abc".
                lMoveNext2 = lText2TextElementEnumerator.MoveNext();
                // could still be equal if one string is the first part of the other
                if (!lMoveNext1)
                {
                    // if both strings are the same then they are the same
                    if (!lMoveNext2) return 0;
                    // only text1 is at its end and is therefore sorted before
                    return -1 * direction;
                }
                // only text2 is at its end and is therefore sorted before
                if (!lMoveNext2) return direction;

                // make the comparison
                int lRet = string.Compare(lText1TextElementEnumerator.GetTextElement(),
                    lText2TextElementEnumerator.GetTextElement(),
                    StringComparison.CurrentCultureIgnoreCase);
                // characters are equal continue with asking the next character
                if (lRet == 0) continue;
                return lRet * direction;
            }
        }
    }
}
