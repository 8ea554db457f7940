/*
 * Brings text into a TextDesignElement from two sources: the Windows input method editor's
 * composition string and the clipboard. A paste prefers HTML, then RTF, then plain text. getText
 * walks the HTML fragment tag by tag, keeping a stack of style states. It returns runs of text
 * with font size, family and bold, italic and underline flags, and setTextFromClipboard replays
 * them onto the element. The characters themselves come from the clipboard's Unicode text, not
 * from the HTML. RTF is converted through one static RichTextBox shared by every paste, and that
 * path applies a single font to the whole pasted text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Globalization;
using BraleZa;

namespace Formatic.UserInterface.UserInterface.Printing
{
    public class UIUtility
    {
        #region IME-Entry
        /// <summary>
        /// Flag passed to ImmGetCompositionStringW to request the composition string the user is
        /// typing now.
        /// </summary>
        private const int GCS_COMPSTR = 0x0008;

        /// <summary>
        /// Gets the input context of the window handle. Each context obtained must be handed back
        /// with ImmReleaseContext.
        /// </summary>
        [DllImportAttribute("imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hWnd);


        [DllImportAttribute("Imm32.dll")]
        public static extern bool ImmReleaseContext(IntPtr hWnd,
      IntPtr hIMC);

        /// <summary>
        /// The output buffer is marshalled as a byte array whose length comes from the fourth
        /// argument (SizeParamIndex 3 is zero-based), dwBufLen.
        /// </summary>
        [DllImportAttribute("Imm32.dll", CharSet = CharSet.Unicode)]
        private static extern int ImmGetCompositionStringW(IntPtr hIMC,
              int dwIndex,
            [Out,
            MarshalAs(UnmanagedType.LPArray, ArraySubType =
                 UnmanagedType.I1, SizeParamIndex = 3)] byte[] lpBuf,
              int dwBufLen);
        /// <summary>
        /// Uses the two-call IMM pattern. The first call passes a null buffer and zero length and
        /// returns the size in bytes. The second call fills a buffer of that size. Zero or negative
        /// sizes produce an empty string.
        /// </summary>
        public string CurrentCompStr(IntPtr handle)
        {
            // release the global handle after copying to local variable

            int dwSize;
            int dwIndex = GCS_COMPSTR;

            // The context is released in the finally block, so it is given back even if the copy
            // or the decoding throws.
            IntPtr hIMC = ImmGetContext(handle);
            try
            {
                dwSize = ImmGetCompositionStringW(hIMC, dwIndex, null, 0);
                if (dwSize > 0)
                {
                    byte[] comp = new byte[dwSize];
                    ImmGetCompositionStringW(hIMC, dwIndex, comp, dwSize);

                    // The W variant returns UTF-16, so the bytes are decoded as Encoding.Unicode.
                    // A 10-byte result becomes 5 characters.
                    return Encoding.Unicode.GetString(comp);
                }
                else
                    return string.Empty;
            }
            finally
            {
                ImmReleaseContext(handle, hIMC);
            }
        }
        #endregion

        #region ClipBoard

        /// <summary>
        /// Does nothing and returns true unless the clipboard offers the Text format. Formats are
        /// then tried in order: HTML, RTF, Unicode text, ANSI text. It returns false only when the
        /// formatted path throws. Even then the plain text is still added.
        /// </summary>
        internal static bool PasteClipBoardText(TextDesignElement textDesignElement)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data.GetDataPresent(DataFormats.Text))
            {
                //has data
                //paste
                try
                {
                    bool is_encoded_text = false;
                    // The HTML form and the Unicode form are both read. The HTML supplies the
                    // styling, and the Unicode text supplies the exact characters that getText
                    // copies out.
                    string tmpString = (String)data.GetData(DataFormats.Html);
                    string encodedText = (String)data.GetData(DataFormats.UnicodeText);
                    // The flag is true only when HTML was found. It selects the HTML branch in
                    // setTextFromClipboard. RTF and HTML are both passed in tmpString.
                    if (tmpString == null)
                    {
                        tmpString = (String)data.GetData(DataFormats.Rtf);
                        is_encoded_text = false;
                    }
                    else
                        is_encoded_text = true;
                    if (tmpString != null)
                    {
                        setTextFromClipboard(tmpString, encodedText, is_encoded_text, textDesignElement);
                    }
                    else
                    {
                        // Reached only when neither HTML nor RTF is present. The text is added
                        // with the element's current style unchanged.
                        tmpString = (String)data.GetData(DataFormats.UnicodeText);
                        if (tmpString == null)
                            tmpString = (String)data.GetData(DataFormats.Text);
                        textDesignElement.addText(tmpString);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the formatted paste falls back to the plain Text format.
                    // Styling from the clipboard is then lost.
                    String tmpString = (String)data.GetData(DataFormats.Text);
                    textDesignElement.addText(tmpString);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// One hidden RichTextBox serves every RTF paste as a converter. Its Rtf is overwritten on
        /// each call, so no paste sees an earlier one's content.
        /// </summary>
        static RichTextBox richTextBox = new RichTextBox();
        #region For Paste
        /// <summary>
        /// One run of pasted text with the style it should carry. It is a struct, so adding it to a
        /// list stores a copy, and later edits to the local variable do not change entries already
        /// added.
        /// </summary>
        internal struct TextLineDetails
        {
            /// <summary>
            /// Either the run's text, a newline, or a marker such as "&lt;p&gt;" that names the
            /// block tag a stack entry belongs to.
            /// </summary>
            public string textLine;
            public System.Drawing.FontFamily selFontFamily;
            public int selFontSize;
            public bool isBold;
            public bool isItalic;
            public bool isUnderline;
        }
        /// <summary>
        /// For HTML, the header defaults seed a starting style, which getText splits into runs that
        /// are applied in order. For RTF, the control converts the data to plain text and one font,
        /// and that font is applied before the text is added.
        /// </summary>
        private static void setTextFromClipboard(string data, string dataEncoded, bool html, TextDesignElement textDesignElement)
        {
            if (html)
            {
                string dataTemp = data.ToLower();
                // Document-wide defaults are read from the header before <body>. A result of -1 or
                // null means none was found, and the element's current size or family is kept.
                int fontsize = UIUtility.getFontSize(dataTemp);
                if (fontsize < 0)
                { fontsize = textDesignElement.getFontSize(); }
                FontFamily font = UIUtility.getFontFamily(dataTemp);
                if (font == null)
                { font = textDesignElement.getFontFamily(); }
                // The starting style is copied from the element, so runs that no tag restyles keep
                // the element's existing bold, italic and underline state.
                TextLineDetails textDetails = new TextLineDetails();
                textDetails.isBold = textDesignElement.isBold();
                textDetails.isItalic = textDesignElement.isItalic();
                textDetails.isUnderline = textDesignElement.isUnderline();
                textDetails.selFontSize = fontsize;
                textDetails.selFontFamily = font;
                textDetails.textLine = "";
                var list = UIUtility.getText(data, dataEncoded, textDetails);

                // The element exposes toggles rather than setters for bold, italic and underline.
                // Each flag is flipped only when it differs from the run, and UpdateStyle is
                // called once per run if any flag was flipped.
                foreach (var item in list)
                {
                    bool isChanged = false;
                    // Sizes of 0, which getText stores when a size fails to parse, leave the
                    // current size untouched.
                    if (item.selFontSize > 0)
                        textDesignElement.setFontSize(item.selFontSize);
                    if (item.selFontFamily != null)
                        textDesignElement.setFontFamily(item.selFontFamily);
                    if (item.isBold != textDesignElement.isBold())
                    {
                        textDesignElement.toggleBold();
                        isChanged = true;
                    }
                    if (item.isItalic != textDesignElement.isItalic())
                    {
                        textDesignElement.toggleItalic();
                        isChanged = true;
                    }
                    if (item.isUnderline != textDesignElement.isUnderline())
                    {
                        textDesignElement.toggleUnderline();
                        isChanged = true;
                    }
                    if (isChanged)
                    {
                        textDesignElement.UpdateStyle();
                    }

                    textDesignElement.addText(item.textLine);
                }
            }
            else
            {
                // The control must be multiline, or its Text would not hold line breaks from the
                // RTF.
                if (!richTextBox.Multiline)
                {
                    richTextBox.Multiline = true;
                }

                richTextBox.Rtf = data;
                string tmpString = richTextBox.Text;
                // A single font is taken from the control's current selection and applied to the
                // whole pasted text. Mixed formatting inside the RTF collapses to that one font.
                System.Drawing.Font toAssignFont = richTextBox.SelectionFont;
                bool isChanged = false;
                if (toAssignFont.Bold != textDesignElement.isBold())
                {
                    textDesignElement.toggleBold();
                    isChanged = true;;
                }
                if (toAssignFont.Italic != textDesignElement.isItalic())
                {
                    textDesignElement.toggleItalic();
                    isChanged = true;;
                }
                if (toAssignFont.Underline != textDesignElement.isUnderline())
                {
                    textDesignElement.toggleUnderline();
                    isChanged = true;;
                }
                if (isChanged)
                {
                    textDesignElement.UpdateStyle();
                }
                // The float size is truncated by the cast, so 10.5 pt becomes 10.
                if (toAssignFont.Size != textDesignElement.getFontSize())
                {
                    textDesignElement.setFontSize((int)toAssignFont.Size);
                }
                // The family is rebuilt from the font's name and always assigned, even when it
                // matches the current one.
                FontFamily toAssignFontFamily = new FontFamily(toAssignFont.Name);
                textDesignElement.setFontFamily(toAssignFontFamily);
                textDesignElement.addText(tmpString);
            }
        }

        /// <summary>
        /// dataEncoded is split into lines on CRLF. index is the current plain-text line and
        /// unicodeIndex the character offset inside it. tagsList is a stack of style states, with
        /// the caller's base style at the bottom. The loop walks from the start-fragment marker,
        /// consuming one tag up to '&gt;' or one text run up to '&lt;' per pass. It returns null
        /// when the start marker is absent.
        /// </summary>
        private static List<TextLineDetails> getText(string data, string dataEncoded, TextLineDetails textDetails)
        {
            string[] dataEncodedLines = dataEncoded.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            int count = dataEncodedLines.Count();
            int index = 0;
            int unicodeIndex = 0;
            string dataTemp = data.ToLower();
            string startfragment = "<!--startfragment-->";
            string endfragment = "<!--endfragment-->";
            List<TextLineDetails> linesList = null;
            List<TextLineDetails> tagsList = new List<TextLineDetails>();
            tagsList.Add(textDetails);
            if (dataTemp.Contains(startfragment))
            {
                // Adding 20 skips the marker itself, since "<!--startfragment-->" is 20 characters
                // long.
                int textStartIndex = dataTemp.IndexOf(startfragment) + 20;
                // The loop ends only when the position lands exactly on the end-fragment marker.
                // Every pass must therefore leave textStartIndex at the next tag or run start.
                while (textStartIndex != dataTemp.IndexOf(endfragment))
                {
                    // The '>' is located in the original data but the tag is cut from the
                    // lowercased copy. This relies on both strings having the same character
                    // positions.
                    int tagEndIndex = data.IndexOf(">", textStartIndex);
                    // The tag text excludes the closing '>', e.g. "<span style='font-size:12pt'".
                    string tagText = dataTemp.Substring(textStartIndex, tagEndIndex - textStartIndex);
                    // Opening p, span and h1 to h3 tags push a new entry onto the style stack. Any
                    // size or family inside the tag's style attribute updates the current style
                    // first.
                    if ((tagText.Length >= 2 && tagText.Substring(0, 2) == "<p") ||
                        (tagText.Length >= 5 && tagText.Substring(0, 5) == "<span") ||
                        (tagText.Length >= 3 && tagText.Substring(0, 3) == "<h1") ||
                        (tagText.Length >= 3 && tagText.Substring(0, 3) == "<h2") ||
                        (tagText.Length >= 3 && tagText.Substring(0, 3) == "<h3"))
                    {
                        if (tagText.Contains("font-size:") || tagText.Contains("'font:"))
                        {
                            int fontSizeindex = textStartIndex;
                            if (tagText.Contains("font-size:"))
                            {
                                // Adding 10 skips "font-size:". In "font-size:12.0pt" the slice is
                                // "12.0", which parses to 12.
                                fontSizeindex = tagText.IndexOf("font-size:") + 10;//size starts from x in 'font-size:xpt'
                            }
                            else
                            {
                                // Adding 6 skips "'font:". In "'font: 12.0pt Century Gothic" the
                                // slice is " 12.0". double.TryParse accepts the leading space,
                                // giving 12.
                                fontSizeindex = tagText.IndexOf("'font:") + 6;//size starts from x in 'font-size:xpt'
                            }
                            int fontSizeEndIndex = 0;
                            // Up to 10 characters after the property name are searched for the
                            // unit.
                            if (tagText.Substring(fontSizeindex, Math.Min(10, tagText.Length - fontSizeindex)).Contains("pt"))
                                fontSizeEndIndex = tagText.IndexOf("pt", fontSizeindex);
                            else
                                fontSizeEndIndex = tagText.IndexOf("px", fontSizeindex);//size ends before pt
                            string text = tagText.Substring(fontSizeindex, fontSizeEndIndex - fontSizeindex);
                            double value;
                            // A failed parse leaves value at 0, so selFontSize becomes 0.
                            // setTextFromClipboard then ignores it.
                            double.TryParse(text, out value); ;
                            textDetails.selFontSize = (int)value;
                        }
                        if (tagText.Contains(";font-family:") || tagText.Contains("\nfont-family:") || tagText.Contains("'font:") || tagText.Contains("'font-family:"))
                        {

                            int fontFamilyindex = textStartIndex;
                            if (tagText.Contains(";font-family:"))
                            {
                                // Both ";font-family:" and "\nfont-family:" are 13 characters
                                // long, so adding 13 lands on the first letter of the name.
                                fontFamilyindex = tagText.IndexOf(";font-family:") + 13;//Font family starts from T in 'font-famiy:Tahoma'
                            }
                            else if (tagText.Contains("\nfont-family:"))
                            {
                                fontFamilyindex = tagText.IndexOf("\nfont-family:") + 13;//Font family starts from T in 'font-famiy:Tahoma'
                            }
                            else//means "'font:
                            {
                                // For the shorthand "'font:" form, the family is taken to begin at
                                // the first double quote. Quotes are stripped from the result
                                // below.
                                fontFamilyindex = tagText.IndexOf("\"");
                            }
                            // The end is the first comma, else a closing double quote, else a
                            // single quote. An earlier semicolon wins over any of them.
                            // "font-family:Tahoma, sans-serif;" yields "Tahoma".
                            int fontFamilyEndIndex = tagText.IndexOf(",", fontFamilyindex);//Font family starts ends after a Tahoma,
                            if (fontFamilyEndIndex == -1)
                            {
                                fontFamilyEndIndex = tagText.IndexOf("\"", fontFamilyindex + 1);//Font family starts ends after a Tahoma,
                            }
                            //if wordpad paste like "'font: 12.0pt Century Gothic;>" 
                            if (fontFamilyEndIndex == -1)
                            {
                                fontFamilyEndIndex = tagText.IndexOf("'", fontFamilyindex);//Font family starts ends after a Tahoma,
                            }
                            int semiColonIndex = tagText.IndexOf(";", fontFamilyindex);//Font family starts ends after a  Tahoma;
                            if ((fontFamilyEndIndex > semiColonIndex || fontFamilyEndIndex == -1) && semiColonIndex != -1)
                            {
                                fontFamilyEndIndex = semiColonIndex;
                            }
                            string fontfamily = tagText.Substring(fontFamilyindex, fontFamilyEndIndex - fontFamilyindex).Replace("\"", "").Replace("'", "");
                            fontfamily = fontfamily.Replace("\r", "").Replace("\n", "");
                            // Constructing a FontFamily for a name that is not installed throws,
                            // which sends PasteClipBoardText to its plain-text fallback.
                            textDetails.selFontFamily = new FontFamily(fontfamily);
                        }
                        // The entry is tagged with its block type so a later closing tag can tell
                        // whether the top of the stack is its own.
                        if (tagText.Length >= 2 && tagText.Substring(0, 2) == "<p")
                        {
                            textDetails.textLine = "<p>";
                        }
                        else if (tagText.Length >= 5 && tagText.Substring(0, 5) == "<span")
                        {
                            textDetails.textLine = "<span>";
                        }
                        else if (tagText.Length >= 3 && tagText.Substring(0, 3) == "<h1")
                        {
                            textDetails.textLine = "<h1>";
                        }
                        else if (tagText.Length >= 3 && tagText.Substring(0, 3) == "<h2")
                        {
                            textDetails.textLine = "<h2>";
                        }
                        else if (tagText.Length >= 3 && tagText.Substring(0, 3) == "<h3")
                        {
                            textDetails.textLine = "<h3>";
                        }
                        // A copy of the current style is pushed. textLine is then cleared so the
                        // next text run starts empty while keeping the inherited style.
                        tagsList.Add(textDetails);
                        textDetails.textLine = "";
                    }
                    else if (tagText.Length >= 4 && tagText.Substring(0, 4) == "<o:p")
                    {
                        textDetails.textLine = "<o:p>";
                        tagsList.Add(textDetails);
                        textDetails.textLine = "";
                    }
                    else if ((tagText.Length >= 3 && tagText.Substring(0, 3) == "</p") ||
                        (tagText.Length >= 5 && tagText.Substring(0, 5) == "</o:p"))
                    {
                        // A closing paragraph emits a newline run carrying the current style.
                        textDetails.textLine = "\n";
                        if (linesList == null) linesList = new List<TextLineDetails>();
                        // Inside a paragraph only the closing </p> emits it, so an o:p in it adds
                        // no second newline.
                        if (tagText.Substring(0, 3) == "</p" || !tagsList.Exists(t => t.textLine == "<p>")) linesList.Add(textDetails);
                        textDetails.textLine = "";
                        //if newLine tag closed, close newline-only tag. 
                        //Example <p>Teku<o:p>Hello</o:p></p>. here, p and o:p tags are tags for newLine. const text Teku will be p format and nothing is delcared along with o:p
                        //so remove o:p from tagsList as </p> will close both 
                        if (tagsList[tagsList.Count - 1].textLine == "<p>" || tagsList[tagsList.Count - 1].textLine == "<o:p>")
                        {
                            tagsList.RemoveAt(tagsList.Count - 1);
                            // After popping, the style reverts to the enclosing entry. Size,
                            // family and flags set inside the paragraph stop applying.
                            textDetails = tagsList[tagsList.Count - 1];
                        }
                        textDetails.textLine = "";
                    }
                    else if (tagText.Length >= 6 && tagText.Substring(0, 6) == "</span")
                    {
                        // Only a matching top entry is popped. A mismatched closing tag leaves the
                        // stack alone and only clears textLine.
                        if (tagsList[tagsList.Count - 1].textLine == "<span>")
                        {
                            tagsList.RemoveAt(tagsList.Count - 1);
                            textDetails = tagsList[tagsList.Count - 1];
                        }
                        textDetails.textLine = "";
                    }
                    else if (tagText.Length >= 4 && tagText.Substring(0, 4) == "</h1")
                    {
                        if (tagsList[tagsList.Count - 1].textLine == "<h1>")
                        {
                            tagsList.RemoveAt(tagsList.Count - 1);
                            textDetails = tagsList[tagsList.Count - 1];
                        }
                        textDetails.textLine = "";
                    }
                    else if (tagText.Length >= 4 && tagText.Substring(0, 4) == "</h2")
                    {
                        if (tagsList[tagsList.Count - 1].textLine == "<h2>")
                        {
                            tagsList.RemoveAt(tagsList.Count - 1);
                            textDetails = tagsList[tagsList.Count - 1];
                        }
                        textDetails.textLine = "";
                    }
                    else if (tagText.Length >= 4 && tagText.Substring(0, 4) == "</h3")
                    {
                        if (tagsList[tagsList.Count - 1].textLine == "<h3>")
                        {
                            tagsList.RemoveAt(tagsList.Count - 1);
                            textDetails = tagsList[tagsList.Count - 1];
                        }
                        textDetails.textLine = "";
                    }
                    else if (tagText.Length >= 3 && tagText.Substring(0, 3) == "<br")
                    {
                        // A line break emits a newline but leaves the style stack alone.
                        textDetails.textLine = "\n";
                        if (linesList == null) linesList = new List<TextLineDetails>();
                        linesList.Add(textDetails);
                        textDetails.textLine = "";
                    }
                    else if (tagText.Length >= 2 && tagText.Substring(0, 2) == "<b")
                    {
                        textDetails.isBold = true;
                    }
                    else if (tagText.Length >= 3 && tagText.Substring(0, 3) == "</b")
                    {
                        textDetails.isBold = false;
                    }
                    else if (tagText.Length >= 2 && (tagText == "<i" || tagText.StartsWith("<i ", StringComparison.Ordinal)))
                    {
                        textDetails.isItalic = true;
                    }
                    else if (tagText.Length >= 3 && tagText.Substring(0, 3) == "</i")
                    {
                        textDetails.isItalic = false;
                    }
                    else if (tagText.Length >= 2 && (tagText == "<u" || tagText.StartsWith("<u ", StringComparison.Ordinal)))
                    {
                        textDetails.isUnderline = true;
                    }
                    else if (tagText.Length >= 3 && tagText.Substring(0, 3) == "</u")
                    {
                        textDetails.isUnderline = false;
                    }
                    else if (tagText.Length >= 1 && tagText.Substring(0, 1) != "<")
                    {
                        //we can paste the text
                        tagEndIndex = dataTemp.IndexOf("<", textStartIndex);
                        // The HTML version of the run is used only to test for emptiness and to
                        // measure length. Newlines become spaces, and &nbsp; becomes a space.
                        textDetails.textLine = data.Substring(textStartIndex, tagEndIndex - textStartIndex).Replace("\r", "").Replace("\n", " ").Replace("&nbsp;", " ");

                        // Stepping back one makes the shared advance at the loop's end land on
                        // that '<'.
                        tagEndIndex -= 1;
                        string text = textDetails.textLine.Replace(" ", "");
                        bool isSpaceOnly = true;
                        // Runs made only of spaces are skipped. Runs also stop being emitted once
                        // every plain-text line has been consumed.
                        if (text != "" && index < count)//avoid empty lines
                        {
                            // A run shorter than 3 characters is emitted only if it equals a whole
                            // plain-text line. A 2-character run "a," inside a longer line is
                            // dropped and does not advance unicodeIndex.
                            if (textDetails.textLine.Length < 3 && !dataEncodedLines.Contains(textDetails.textLine))
                            {
                                isSpaceOnly = false;
                            }
                            if (isSpaceOnly)
                            {
                                // Takes as many plain characters as the decoded HTML run is long. For
                                // example, "Hello" takes 5 characters from unicodeIndex. This
                                // relies on both forms having the same length, and Substring
                                // throws past the end of the line.
                                int runLength = System.Net.WebUtility.HtmlDecode(textDetails.textLine).Length;
                                textDetails.textLine = dataEncodedLines[index].Substring(unicodeIndex, runLength);
                                unicodeIndex += runLength;
                                if (linesList == null) linesList = new List<TextLineDetails>();
                                linesList.Add(textDetails);
                                textDetails.textLine = "";
                                // Once the offset reaches the line's end, the next run reads from
                                // the next line. For the line "Hello world", the runs "Hello " (6)
                                // and "world" (5) bring unicodeIndex to 11, so index moves to 1
                                // and the offset resets to 0.
                                if (unicodeIndex >= dataEncodedLines[index].Length)
                                {
                                    unicodeIndex = 0;
                                    index++;
                                }
                            }
                        }
                    }

                    // The next pass starts one past the tag's '>' or, for a text run, at the
                    // following '<'.
                    textStartIndex = tagEndIndex + 1;
                }

                if (linesList.Count > 0)
                { return linesList; }
            }
            return null;
        }

        /// <summary>
        /// This and the two checks below are plain substring tests over the whole string. Any HTML
        /// or RTF marker anywhere counts as enabled.
        /// </summary>
        private static bool isUnderlineEnabled(string data)
        {
            if (data.Contains("</u>") || data.Contains("text-decoration:underline") || data.Contains("\\ul"))
                return true;
            else
                return false;
        }
        private static bool isItalicEnabled(string data)
        {
            if (data.Contains("</i>") || data.Contains("font-style:italic;") || data.Contains("\\i"))
                return true;
            else
                return false;
        }
        private static bool isBoldEnabled(string data)
        {
            if (data.Contains("</b>") || data.Contains("font-weight") || data.Contains("\\b"))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Only the header before &lt;body&gt; is searched, and the last "font-size:" there is
        /// used. The unit is taken as pt if "pt" appears anywhere in the header, otherwise px.
        /// "font-size:17px;" gives 17. Any exception, including a missing &lt;body&gt;, returns -1.
        /// </summary>
        private static int getFontSize(string data)
        {
            try
            {
                if (data.Substring(0, data.IndexOf("<body")).Contains("font-size"))
                {
                    int fontsizeStart = data.Substring(0, data.IndexOf("<body")).LastIndexOf("font-size:") + 10;
                    int fontsizeEnd = 0;
                    if (data.Substring(0, data.IndexOf("<body")).Contains("pt"))
                        fontsizeEnd = data.Substring(0, data.IndexOf("<body")).IndexOf("pt", fontsizeStart);
                    else
                        fontsizeEnd = data.Substring(0, data.IndexOf("<body")).IndexOf("px", fontsizeStart);
                    string text = data.Substring(0, data.IndexOf("<body")).Substring(fontsizeStart, fontsizeEnd - fontsizeStart).Trim();
                    double value = 0;
                    if (double.TryParse(text, out value))
                    {
                        return (int)value;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception e)
            {
                return -1;
            }
        }
        /// <summary>
        /// Only the header before &lt;body&gt; is searched. A "{font-family:" rule is preferred.
        /// Otherwise the last "font-family:" is used for Excel content and the first one for
        /// anything else. A later " font-family:" or ";font-family:" overrides either choice.
        /// Content without a style declaration can still supply a family through a &lt;font
        /// face="..."&gt; tag.
        /// </summary>
        private static FontFamily getFontFamily(string data)
        {
            string fontFamily = "";
            if (data.Substring(0, data.IndexOf("<body")).Contains("font-family"))// #if excelTable Title ="Title"{font-family:Tahoma; font-size:17px;}
            {
                string excelText = "microsoft excel";
                bool isExcel = false;
                int fontFamilyindex = 0;
                if (data.Substring(0, data.IndexOf("<body")).Contains(excelText))
                    isExcel = true;

                fontFamilyindex = data.Substring(0, data.IndexOf("<body")).LastIndexOf("{font-family:");
                if (fontFamilyindex == -1)
                {
                    // Subtracting 1 lines the bare "font-family:" up with the 13-character
                    // prefixed forms. The shared +13 below then lands just after the colon.
                    fontFamilyindex = isExcel ? data.Substring(0, data.IndexOf("<body")).LastIndexOf("font-family:") - 1 : data.Substring(0, data.IndexOf("<body")).IndexOf("font-family:") - 1;
                }
                if (fontFamilyindex == -1)
                {
                    fontFamilyindex = data.Substring(0, data.IndexOf("<body")).LastIndexOf("\tfont-family:");
                }
                if (fontFamilyindex == -1)
                {
                    return null;
                }
                else
                {
                    if (data.Substring(0, data.IndexOf("<body")).LastIndexOf(" font-family:") > fontFamilyindex)
                    {
                        fontFamilyindex = data.Substring(0, data.IndexOf("<body")).LastIndexOf(" font-family:");
                    }
                    else if (data.Substring(0, data.IndexOf("<body")).LastIndexOf(";font-family:") > fontFamilyindex)
                    {
                        fontFamilyindex = data.Substring(0, data.IndexOf("<body")).LastIndexOf(";font-family:");
                    }
                }

                fontFamilyindex += 13;//Font family starts from T in 'font-famiy:Tahoma'
                // The name ends at the first comma, else a single quote. An earlier semicolon wins
                // over either. Double quotes are removed after the cut.
                int fontFamilyEndIndex = data.Substring(0, data.IndexOf("<body")).IndexOf(",", fontFamilyindex);//Font family starts ends after a Tahoma,
                if (fontFamilyEndIndex == -1)
                {
                    fontFamilyEndIndex = data.Substring(0, data.IndexOf("<body")).IndexOf("'", fontFamilyindex);//Font family starts ends after a Tahoma,
                }
                int semiColonIndex = data.Substring(0, data.IndexOf("<body")).IndexOf(";", fontFamilyindex);//Font family starts ends after a  Tahoma;
                if ((fontFamilyEndIndex > semiColonIndex || fontFamilyEndIndex == -1) && semiColonIndex != -1)
                {
                    fontFamilyEndIndex = semiColonIndex;
                }
                fontFamily = data.Substring(0, data.IndexOf("<body")).Substring(fontFamilyindex, fontFamilyEndIndex - fontFamilyindex).Replace("\"", "");
                fontFamily = fontFamily.Replace("\r", "").Replace("\n", "");
            }
            else if (data.Substring(0, data.IndexOf("<body")).Contains("<font face=\""))
            { //if the content is from firefox, it has head mentioned as <font face="Courier, monospace"; with scripts
                // Adding 12 skips `<font face="`, which is 12 characters long.
                int fontFamilyindex = data.Substring(0, data.IndexOf("<body")).LastIndexOf("<font face=\"") + 12;//12 will contains <font face=" has 12 spaces. we want to get& set the data after that
                int fontFamilyEndIndex = data.Substring(0, data.IndexOf("<body")).IndexOf(",", fontFamilyindex);//Font family starts ends after a Tahoma,
                // The name ends at a comma or the closing double quote, whichever comes first.
                // `<font face="Courier, monospace"` yields "Courier".
                int semiColonIndex = data.Substring(0, data.IndexOf("<body")).IndexOf("\"", fontFamilyindex);//Font family starts ends after a  Tahoma;
                if ((fontFamilyEndIndex > semiColonIndex || fontFamilyEndIndex == -1) && semiColonIndex != -1)
                {
                    fontFamilyEndIndex = semiColonIndex;
                }
                fontFamily = data.Substring(0, data.IndexOf("<body")).Substring(fontFamilyindex, fontFamilyEndIndex - fontFamilyindex);
                if (fontFamily != string.Empty)
                {
                    fontFamily = fontFamily.Trim();
                }
            }
            if (fontFamily != string.Empty)
            {
                try
                {
                    string result = System.Text.RegularExpressions.Regex.Replace(fontFamily, @" ", "");
                    fontFamily.Trim();
                    fontFamily.TrimStart(' ');
                    // Single quotes are removed, and the name is lowercased and then title-cased
                    // with the current culture, so "century gothic" becomes "Century Gothic". A
                    // name that FontFamily rejects returns null, and the caller falls back to the
                    // element's family.
                    string result2 = fontFamily.Replace("'", "");
                    return new FontFamily(CultureInfo.CurrentCulture.TextInfo.ToTitleCase(result2.ToLower()));
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }
        #endregion
        #endregion


    }

}
