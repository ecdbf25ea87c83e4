/*
 * Splits a sentence that marks up to two links with <a> and </a> into ordered pieces, with a
 * parallel flag array telling which pieces are link text. ParseSentence first locates the tags and
 * counts the pieces, then allocates both arrays at that size and fills them case by case. When no
 * complete tag pair is found, bHaveHyperlink stays false and the arrays are not assigned.
 */
using System;
using System.Linq;

namespace eNet
{
    public class Sentence
    {
        public bool bHaveHyperlink;
        /// <summary>
        /// Raw text; it stays null when the string constructor gets null or empty input, and is
        /// empty after the parameterless constructor.
        /// </summary>
        public string szSentence;
        /// <summary>
        /// Pieces in reading order with the tags removed; index i pairs with
        /// baParsedIsHyperlink[i].
        /// </summary>
        public string[] szaParsedSentence; // Parsed text
        public bool[] baParsedIsHyperlink; // Parsed text
        public Sentence(string szSentence)
        {
            bHaveHyperlink = false;
            // Null or empty input skips parsing, so bHaveHyperlink stays false and both arrays
            // stay null.
            if (!String.IsNullOrEmpty(szSentence))
            {
                ParseSentence(szSentence);
            }
        }
        public Sentence()
        {
            bHaveHyperlink = false;
            szSentence = "";
        }

        public void ParseSentence(string szSentence)
        {
            this.szSentence = szSentence;
            bHaveHyperlink = false;
            
            // Find if this is a hyperlink sentence
            Int32 iSentenceType = 0;
            Int32 iStartTag, iEndTag = 0;
            Int32 iStartTag1 = 0, iEndTag1 = 0;
            iStartTag = szSentence.IndexOf("<a>");
            if (iStartTag != -1)
            {
                iEndTag = szSentence.IndexOf("</a>", iStartTag);
                if (iEndTag != -1)
                {
                    bHaveHyperlink = true;

                    // Parse sentence into maximum of 5 string
                    // abc<a>def</a>ghi<a>jkl</a>mno
                    // abc , def , ghi , jkl , mno
                    iSentenceType = 1;
                    // The count is one for the link, plus one for text before it, plus one for
                    // text after the first closing tag; "abc<a>def</a>ghi" gives 3.
                    if (iStartTag != 0)
                    {
                        iSentenceType = iSentenceType + 1;
                    }
                    if ((iEndTag + 4) != szSentence.Length)
                    {
                        iSentenceType = iSentenceType + 1;
                    }
                    // The second pair is searched only after the first closing tag (+4 skips
                    // "</a>"); it adds one for its link and one more if text follows its own
                    // closing tag.
                    iStartTag1 = szSentence.IndexOf("<a>", iEndTag + 4);
                    if (iStartTag1 != -1)
                    {
                        iEndTag1 = szSentence.IndexOf("</a>", iEndTag + 4);
                        if (iEndTag1 != -1)
                        {
                            iSentenceType = iSentenceType + 1;
                            if ((iEndTag1 + 4) != szSentence.Length)
                            {
                                iSentenceType = iSentenceType + 1;
                            }
                        }
                    }
                }
            }

            if (bHaveHyperlink)
            {
                // A sentence that starts with a link and goes on is parsed with an empty text
                // before the link, which is taken off after the branches below.
                Int32 iLead = (iStartTag == 0 && iSentenceType > 1) ? 1 : 0;
                iSentenceType = iSentenceType + iLead;
                // Worked case: "<a>def</a>ghi" counts 2, iLead raises it to 3, the three-piece
                // branch yields "", "def", "ghi", and the trim below leaves "def", "ghi" with
                // flags true, false.
                szaParsedSentence = new string[iSentenceType];
                baParsedIsHyperlink = new bool[iSentenceType];
                if (iSentenceType == 1)
                {
                    string szTemp1;
                    // One piece means the link spans the whole string, so the 3 characters of
                    // "<a>" are skipped and 7 tag characters are cut in all: "<a>def</a>" (10
                    // characters) gives Substring(3, 3) = "def".
                    szTemp1 = szSentence.Substring(3, szSentence.Length - 7);
                    szaParsedSentence[0] = szTemp1;
                    baParsedIsHyperlink[0] = true;
                }
                else if (iSentenceType == 2)
                {
                    string szTemp1;
                    string szTemp2;
                    szTemp1 = szSentence.Substring(0, iStartTag);
                    szaParsedSentence[0] = szTemp1;
                    baParsedIsHyperlink[0] = false;
                    // Link text starts 3 past the open tag and runs up to the close tag: in
                    // "abc<a>def</a>" that is Substring(6, 3) = "def".
                    szTemp2 = szSentence.Substring(iStartTag + 3, iEndTag - iStartTag - 3);
                    szaParsedSentence[1] = szTemp2;
                    baParsedIsHyperlink[1] = true;
                }
                else if (iSentenceType == 3)
                {
                    string szTemp1;
                    string szTemp2;
                    string szTemp3;
                    szTemp1 = szSentence.Substring(0, iStartTag);
                    szaParsedSentence[0] = szTemp1;
                    baParsedIsHyperlink[0] = false;
                    szTemp2 = szSentence.Substring(iStartTag + 3, iEndTag - iStartTag - 3);
                    szaParsedSentence[1] = szTemp2;
                    baParsedIsHyperlink[1] = true;
                    // The tail is everything after the 4-character closing tag.
                    szTemp3 = szSentence.Substring(iEndTag + 4, szSentence.Length - 4 - iEndTag);
                    szaParsedSentence[2] = szTemp3;
                    baParsedIsHyperlink[2] = false;
                }
                else if (iSentenceType >= 4)
                {
                    string szTemp1;
                    string szTemp2;
                    string szTemp3;
                    string szTemp4;
                    szTemp1 = szSentence.Substring(0, iStartTag);
                    szaParsedSentence[0] = szTemp1;
                    baParsedIsHyperlink[0] = false;
                    szTemp2 = szSentence.Substring(iStartTag + 3, iEndTag - iStartTag - 3);
                    szaParsedSentence[1] = szTemp2;
                    baParsedIsHyperlink[1] = true;
                    // Text between the pairs: in "abc<a>def</a>ghi<a>jkl</a>mno" the first close
                    // tag is at 9 and the second open tag at 16, so Substring(13, 3) = "ghi", and
                    // the second link is Substring(19, 3) = "jkl".
                    szTemp3 = szSentence.Substring(iEndTag + 4, iStartTag1 - iEndTag - 4);
                    szaParsedSentence[2] = szTemp3;
                    baParsedIsHyperlink[2] = false;
                    szTemp4 = szSentence.Substring(iStartTag1 + 3, iEndTag1 - iStartTag1 - 3);
                    szaParsedSentence[3] = szTemp4;
                    baParsedIsHyperlink[3] = true;
                    // A fifth piece exists only when text follows the second closing tag, such as
                    // "mno" in the example above.
                    if (iSentenceType == 5)
                    {
                        szaParsedSentence[4] = szSentence.Substring(iEndTag1 + 4);
                        baParsedIsHyperlink[4] = false;
                    }
                }
                if (iLead == 1)
                {
                    // Skip(1) drops the empty leading piece, so both arrays start with the link
                    // itself.
                    szaParsedSentence = szaParsedSentence.Skip(1).ToArray();
                    baParsedIsHyperlink = baParsedIsHyperlink.Skip(1).ToArray();
                }
            }
        }
    }
}
