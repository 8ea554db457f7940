using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
namespace Formatic.UserInterface
{
    /// <summary>
    /// A text frame: lines of characters, each character with its own font family, size and style,
    /// each line with its own alignment. Sizes are points, drawn at the printer's 300 dots per inch,
    /// the unit of the layout rectangle. Lines are not wrapped; text leaving the frame is clipped.
    /// DesignPanel moves the caret (linePosition, cursorPosition) and types into it. Style, size,
    /// family and alignment changes act on the selection, else at the caret, and on the whole text
    /// while the element is not being edited.
    /// </summary>
    class TextDesignElement : DesignElement
    {
        /// <summary>
        /// One character with its font.
        /// </summary>
        internal struct TextDetails
        {
            public char textchar;
            public FontFamily selectedFont;
            public int selectedFontSize;
            public FontStyle selectedFontStyle;
        }

        /// <summary>
        /// One line of characters and its alignment.
        /// </summary>
        internal struct TextLineDetails
        {
            public List<TextDetails> textData;
            public StringAlignment textAlignment;
        }

        /// <summary>
        /// Missing font name to the name picked for it in the MissingFont dialog, so each font is
        /// asked for once. PrintJobProfile clears it around each design it reads.
        /// </summary>
        internal static Dictionary<string, string> mFontReplacementList = new Dictionary<string, string>();

        /// <summary>
        /// Always holds at least one line. Undo actions replace it together with the caret.
        /// </summary>
        internal List<TextLineDetails> textLineData;
        internal int linePosition;
        internal int cursorPosition;
        /// <summary>
        /// Set before a caret move to extend the selection (Shift held); each move clears it.
        /// </summary>
        internal bool TextHighlight;
        /// <summary>
        /// Set while ExtendWidth's widening stands; RevertLayoutSize undoes it only then.
        /// </summary>
        internal bool TextBoxWidthExtension;
        /// <summary>
        /// The variable field's text before the first data row replaced it: the column it reads.
        /// </summary>
        internal string OrigionalValue;

        /// <summary>
        /// The style of typed characters. It follows the caret, and it is what the getters report.
        /// </summary>
        private FontFamily mFontFamily;
        private int mFontSize;
        private FontStyle mFontStyle;
        private bool mInverted;
        private bool mVariable;
        private bool mEditMode;
        /// <summary>
        /// Selection anchor; the caret is the other end. A line of -1 means no selection.
        /// </summary>
        private int mAnchorLine = -1;
        private int mAnchorPosition;
        private Rectangle mLayoutBeforeExtension;
        /// <summary>
        /// The lines the last replaceAllText took away.
        /// </summary>
        private List<TextLineDetails> mReplacedLines;

        private const float mDotsPerPoint = 300f / 72f;
        /// <summary>
        /// Layout is measured on this one Graphics, locked, so that drawing on any target and hit
        /// testing agree. It also guards the font cache.
        /// </summary>
        private static Graphics mMeasureGraphics = Graphics.FromImage(new Bitmap(1, 1));
        private static Dictionary<string, Font> mFonts = new Dictionary<string, Font>();
        private static StringFormat mFormat = createFormat();

        /// <summary>
        /// Flag read after the stream constructor: a text with no characters is not kept.
        /// </summary>
        internal bool isEmptyTextDesign
        {
            get { return getText().Length == 0; }
        }

        /// <summary>
        /// A new text. The layer is the one tmpParent belongs to, which the element reaches through
        /// mParent; inverted draws the characters cut out of a filled frame.
        /// </summary>
        internal TextDesignElement(PrintArea tmpParent, string text, FontStyle style, FontFamily family, int size,
            StringAlignment alignment, Layer layer, bool inverted)
        {
            mParent = tmpParent;
            mFontStyle = style;
            mFontFamily = family;
            mFontSize = size;
            mInverted = inverted;
            textLineData = new List<TextLineDetails>();
            textLineData.Add(newLine(alignment));
            addText(text);
        }

        /// <summary>
        /// Reads the block written by getCSV; the "Object:TextDesignElement" line is already read.
        /// </summary>
        internal TextDesignElement(PrintArea tmpParent, StreamReader reader)
        {
            mParent = tmpParent;
            if (readLine(reader) != "{")
            {
                throw new Exception("Missing expected opening brace [" + GetType() + "]");
            }
            // X, Y, Width, Height, selected, angle, inverted, variable, line count, then the style
            // for typing: size, style, family.
            string[] tokens = readLine(reader).Split(',');
            mLayoutRectangle = new Rectangle(int.Parse(tokens[0]), int.Parse(tokens[1]), int.Parse(tokens[2]), int.Parse(tokens[3]));
            mSelected = false;
            mAngle = double.Parse(tokens[5], CultureInfo.InvariantCulture);
            mInverted = bool.Parse(tokens[6]);
            mVariable = bool.Parse(tokens[7]);
            int lineCount = int.Parse(tokens[8]);
            mFontSize = int.Parse(tokens[9]);
            mFontStyle = (FontStyle)int.Parse(tokens[10]);
            mFontFamily = getInstalledFamily(Uri.UnescapeDataString(tokens[11]));

            textLineData = new List<TextLineDetails>();
            for (int i = 0; i < lineCount; i++)
            {
                // Line:<alignment>,<run count>, then one line per run of equal font:
                // size, style, text, family, the last two escaped.
                string[] lineTokens = readLine(reader).Split(':')[1].Split(',');
                TextLineDetails line = newLine((StringAlignment)Enum.Parse(typeof(StringAlignment), lineTokens[0]));
                int runCount = int.Parse(lineTokens[1]);
                for (int j = 0; j < runCount; j++)
                {
                    string[] run = readLine(reader).Split(',');
                    TextDetails d = new TextDetails();
                    d.selectedFontSize = int.Parse(run[0]);
                    d.selectedFontStyle = (FontStyle)int.Parse(run[1]);
                    d.selectedFont = getInstalledFamily(Uri.UnescapeDataString(run[3]));
                    foreach (char c in Uri.UnescapeDataString(run[2]))
                    {
                        d.textchar = c;
                        line.textData.Add(d);
                    }
                }
                textLineData.Add(line);
            }
            if (textLineData.Count == 0)
            {
                textLineData.Add(newLine(StringAlignment.Near));
            }

            if (readLine(reader) != "}")
            {
                throw new Exception("Missing expected closing brace");
            }
        }

        /// <summary>
        /// Writes the element's block. With a file it is written and flushed and an empty string is
        /// returned; with null the block is returned.
        /// </summary>
        internal override String getCSV(StreamWriter file)
        {
            string data = "\t\t\t\t\tObject:TextDesignElement\r\n";
            data += "\t\t\t\t\t{\r\n";
            data += "\t\t\t\t\t\t" + mLayoutRectangle.X + "," + mLayoutRectangle.Y + "," + mLayoutRectangle.Width + "," + mLayoutRectangle.Height + "," +
                mSelected + "," + mAngle.ToString(CultureInfo.InvariantCulture) + "," + mInverted + "," + mVariable + "," + textLineData.Count + "," +
                mFontSize + "," + (int)mFontStyle + "," + Uri.EscapeDataString(mFontFamily.Name) + "\r\n";
            foreach (TextLineDetails line in textLineData)
            {
                List<string> runs = new List<string>();
                int start = 0;
                for (int i = 1; i <= line.textData.Count; i++)
                {
                    if (i == line.textData.Count || !sameFont(line.textData[i], line.textData[start]))
                    {
                        TextDetails d = line.textData[start];
                        string text = "";
                        for (int k = start; k < i; k++)
                        {
                            text += line.textData[k].textchar;
                        }
                        runs.Add("\t\t\t\t\t\t\t" + d.selectedFontSize + "," + (int)d.selectedFontStyle + "," + Uri.EscapeDataString(text) + "," +
                            Uri.EscapeDataString(d.selectedFont.Name) + "\r\n");
                        start = i;
                    }
                }
                data += "\t\t\t\t\t\tLine:" + line.textAlignment + "," + runs.Count + "\r\n";
                data += string.Concat(runs.ToArray());
            }
            data += "\t\t\t\t\t}\r\n";
            if (file != null)
            {
                file.Write(data);
                file.Flush();
                data = string.Empty;
            }
            return data;
        }

        /// <summary>
        /// Draws at the same depth levels as ImageDesignElement: in black for print, in the layer's
        /// colour otherwise. The design target adds the selection, the caret, the variable mark and
        /// the handles.
        /// </summary>
        internal override void draw(Graphics g, DEPTH_LEVEL dLevel, PRINTING_TARGET trgt)
        {
            Matrix mOrigMatrix = g.Transform;
            rotate(g, dLevel);
            // One screen pixel in drawing units, for the caret and the variable mark.
            float pixel = 1 / (float)Math.Sqrt(g.Transform.Elements[0] * g.Transform.Elements[0] + g.Transform.Elements[1] * g.Transform.Elements[1]);
            Rectangle rt = new Rectangle(mLayoutRectangle.X + mParent.getAbsXOffset(dLevel), mLayoutRectangle.Y + mParent.getAbsYOffset(dLevel), mLayoutRectangle.Width, mLayoutRectangle.Height);
            bool editing = mEditMode && trgt == PRINTING_TARGET.Designer;

            Region clip = g.Clip;
            g.IntersectClip(rt);
            Brush textBrush = new SolidBrush(trgt == PRINTING_TARGET.Print ? Color.Black : mParent.mParent.getColour());
            if (mInverted)
            {
                g.FillRectangle(textBrush, rt);
                textBrush = Brushes.White;
            }
            // Print gets whole dots only.
            TextRenderingHint hint = g.TextRenderingHint;
            g.TextRenderingHint = trgt == PRINTING_TARGET.Print ? TextRenderingHint.SingleBitPerPixel : TextRenderingHint.AntiAlias;
            Brush highlight = new SolidBrush(Color.FromArgb(100, 51, 153, 255));
            validateCaret();
            lock (mMeasureGraphics)
            {
                List<LineLayout> lines = layoutLines();
                for (int l = 0; l < textLineData.Count; l++)
                {
                    float[] x = lines[l].edges;
                    float top = rt.Y + lines[l].top;
                    float baseline = top + lines[l].ascent;
                    for (int i = 0; i < textLineData[l].textData.Count; i++)
                    {
                        TextDetails d = textLineData[l].textData[i];
                        Font font = getFont(d);
                        if (editing && isCharSelected(l, i))
                        {
                            g.FillRectangle(highlight, rt.X + x[i], top, x[i + 1] - x[i], lines[l].height);
                        }
                        g.DrawString(d.textchar.ToString(), font, textBrush, rt.X + x[i], baseline - getAscent(font), mFormat);
                    }
                    if (editing && l == linePosition)
                    {
                        g.DrawLine(new Pen(Color.Black, 2 * pixel), rt.X + x[cursorPosition], top, rt.X + x[cursorPosition], top + lines[l].height);
                    }
                }
            }
            g.Clip = clip;
            g.TextRenderingHint = hint;

            if (mVariable && trgt == PRINTING_TARGET.Designer)
            {
                Pen variablePen = new Pen(Color.Orange, 2 * pixel);
                variablePen.DashStyle = DashStyle.Dot;
                g.DrawRectangle(variablePen, rt);
            }
            if (mSelected == true && trgt == PRINTING_TARGET.Designer)
            {
                drawSelectionRectangle(g);
            }
            g.Transform = mOrigMatrix;
        }

        #region Editing
        internal void setEditMode(bool tmpEditMode)
        {
            mEditMode = tmpEditMode;
            if (!mEditMode)
            {
                mAnchorLine = -1;
                TextHighlight = false;
            }
        }

        /// <summary>
        /// Types one character at the caret, replacing the selection: backspace and DEL (127)
        /// delete, carriage return or line feed start a new line, other control characters are
        /// ignored.
        /// </summary>
        internal void addChar(char c)
        {
            validateCaret();
            if (c == '\b' || c == (char)127)
            {
                if (hasSelection())
                {
                    deleteSelection();
                }
                else if (c == '\b' && cursorPosition > 0)
                {
                    cursorPosition--;
                    textLineData[linePosition].textData.RemoveAt(cursorPosition);
                }
                else if (c == '\b' && linePosition > 0)
                {
                    linePosition--;
                    cursorPosition = textLineData[linePosition].textData.Count;
                    joinNextLine();
                }
                else if (c == (char)127 && cursorPosition < textLineData[linePosition].textData.Count)
                {
                    textLineData[linePosition].textData.RemoveAt(cursorPosition);
                }
                else if (c == (char)127 && linePosition < textLineData.Count - 1)
                {
                    joinNextLine();
                }
            }
            else if (c == '\r' || c == '\n')
            {
                deleteSelection();
                breakLine();
            }
            else if (!char.IsControl(c))
            {
                deleteSelection();
                TextDetails d = new TextDetails();
                d.textchar = c;
                d.selectedFont = mFontFamily;
                d.selectedFontSize = mFontSize;
                d.selectedFontStyle = mFontStyle;
                textLineData[linePosition].textData.Insert(cursorPosition, d);
                cursorPosition++;
            }
            TextHighlight = false;
        }

        /// <summary>
        /// Types a string at the caret; "\r\n", "\r" and "\n" each start a new line.
        /// </summary>
        internal void addText(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                {
                    i++;
                }
                addChar(text[i]);
            }
        }

        /// <summary>
        /// Lines joined by "\r\n".
        /// </summary>
        internal string getText()
        {
            return getText(textLineData);
        }

        private static string getText(List<TextLineDetails> lines)
        {
            string text = "";
            for (int l = 0; l < lines.Count; l++)
            {
                if (l > 0)
                {
                    text += "\r\n";
                }
                foreach (TextDetails d in lines[l].textData)
                {
                    text += d.textchar;
                }
            }
            return text;
        }

        /// <summary>
        /// Replaces the whole text, as a data row does. The n-th character takes the font of the n-th
        /// old one (the last old one's beyond it) and the n-th line the alignment of the n-th old
        /// line. Putting back the text the last call took away brings its lines back as they were.
        /// The caret goes to the end.
        /// </summary>
        internal void replaceAllText(string text)
        {
            List<TextLineDetails> replaced = textLineData;
            mAnchorLine = -1;
            if (mReplacedLines != null && getText(mReplacedLines) == text)
            {
                textLineData = mReplacedLines;
                mReplacedLines = replaced;
                linePosition = textLineData.Count - 1;
                cursorPosition = textLineData[linePosition].textData.Count;
                return;
            }
            mReplacedLines = replaced;
            List<TextDetails> fonts = new List<TextDetails>();
            List<StringAlignment> alignments = new List<StringAlignment>();
            foreach (TextLineDetails line in replaced)
            {
                fonts.AddRange(line.textData);
                alignments.Add(line.textAlignment);
            }
            textLineData = new List<TextLineDetails>();
            textLineData.Add(newLine(alignments[0]));
            linePosition = 0;
            cursorPosition = 0;
            int k = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\r' || text[i] == '\n')
                {
                    if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                    breakLine();
                    TextLineDetails line = textLineData[linePosition];
                    line.textAlignment = alignments[Math.Min(linePosition, alignments.Count - 1)];
                    textLineData[linePosition] = line;
                }
                else if (fonts.Count == 0)
                {
                    addChar(text[i]);
                }
                else
                {
                    TextDetails d = fonts[Math.Min(k++, fonts.Count - 1)];
                    d.textchar = text[i];
                    textLineData[linePosition].textData.Insert(cursorPosition++, d);
                }
            }
        }

        /// <summary>
        /// Selects the whole text, wherever the double click (x, y) or Ctrl+A (-1, -1) came from.
        /// </summary>
        internal void SelectAllText(int x, int y)
        {
            mAnchorLine = 0;
            mAnchorPosition = 0;
            linePosition = textLineData.Count - 1;
            cursorPosition = textLineData[linePosition].textData.Count;
            TextHighlight = false;
            loadStyleAtCaret();
        }

        /// <summary>
        /// Puts the caret at the character boundary nearest the point (design coordinates).
        /// </summary>
        internal void selectCharacterAt(int x, int y)
        {
            PointF p = toLocal(x, y);
            lock (mMeasureGraphics)
            {
                List<LineLayout> lines = layoutLines();
                linePosition = lines.Count - 1;
                for (int l = 0; l < lines.Count; l++)
                {
                    if (p.Y < lines[l].top + lines[l].height)
                    {
                        linePosition = l;
                        break;
                    }
                }
                float[] cx = lines[linePosition].edges;
                int count = textLineData[linePosition].textData.Count;
                cursorPosition = count;
                for (int i = 0; i < count; i++)
                {
                    if (p.X < (cx[i] + cx[i + 1]) / 2)
                    {
                        cursorPosition = i;
                        break;
                    }
                }
            }
            mAnchorLine = -1;
            TextHighlight = false;
            loadStyleAtCaret();
        }

        /// <summary>
        /// True when the point (design coordinates) is off the frame, below the last line or beside
        /// its line by more than a quarter of the line's height.
        /// </summary>
        internal bool isOutsideText(int x, int y)
        {
            PointF p = toLocal(x, y);
            if (p.X < 0 || p.Y < 0 || p.X > mLayoutRectangle.Width || p.Y > mLayoutRectangle.Height)
            {
                return true;
            }
            lock (mMeasureGraphics)
            {
                foreach (LineLayout line in layoutLines())
                {
                    if (p.Y >= line.top && p.Y < line.top + line.height)
                    {
                        return p.X < line.edges[0] - line.height / 4 || p.X > line.edges[line.edges.Length - 1] + line.height / 4;
                    }
                }
            }
            return true;
        }

        internal void moveCursorLeft()
        {
            beginCaretMove();
            if (cursorPosition > 0)
            {
                cursorPosition--;
            }
            else if (linePosition > 0)
            {
                linePosition--;
                cursorPosition = textLineData[linePosition].textData.Count;
            }
            endCaretMove();
        }

        internal void moveCursorRight()
        {
            beginCaretMove();
            if (cursorPosition < textLineData[linePosition].textData.Count)
            {
                cursorPosition++;
            }
            else if (linePosition < textLineData.Count - 1)
            {
                linePosition++;
                cursorPosition = 0;
            }
            endCaretMove();
        }

        internal void moveCursorUp()
        {
            beginCaretMove();
            if (linePosition > 0)
            {
                linePosition--;
                cursorPosition = Math.Min(cursorPosition, textLineData[linePosition].textData.Count);
            }
            endCaretMove();
        }

        internal void moveCursorDown()
        {
            beginCaretMove();
            if (linePosition < textLineData.Count - 1)
            {
                linePosition++;
                cursorPosition = Math.Min(cursorPosition, textLineData[linePosition].textData.Count);
            }
            endCaretMove();
        }

        internal void moveCursorHome()
        {
            beginCaretMove();
            cursorPosition = 0;
            endCaretMove();
        }

        internal void moveCursorEnd()
        {
            beginCaretMove();
            cursorPosition = textLineData[linePosition].textData.Count;
            endCaretMove();
        }
        #endregion

        #region Style
        internal bool isBold()
        {
            return (mFontStyle & FontStyle.Bold) == FontStyle.Bold;
        }

        internal bool isItalic()
        {
            return (mFontStyle & FontStyle.Italic) == FontStyle.Italic;
        }

        internal bool isUnderline()
        {
            return (mFontStyle & FontStyle.Underline) == FontStyle.Underline;
        }

        /// <summary>
        /// Each toggle flips its bit in the style for typing and gives that bit to the selection, or
        /// to the whole text outside edit mode.
        /// </summary>
        internal void toggleBold()
        {
            toggleStyle(FontStyle.Bold);
        }

        internal void toggleItalic()
        {
            toggleStyle(FontStyle.Italic);
        }

        internal void toggleUnderline()
        {
            toggleStyle(FontStyle.Underline);
        }

        /// <summary>
        /// Gives the whole style for typing to the selection, or to the whole text outside edit mode.
        /// </summary>
        internal void UpdateStyle()
        {
            forEachTargetCharacter(delegate(ref TextDetails d) { d.selectedFontStyle = mFontStyle; });
        }

        internal FontStyle getFontStyle()
        {
            return mFontStyle;
        }

        internal void setFontStyle(FontStyle style)
        {
            mFontStyle = style;
            UpdateStyle();
        }

        internal int getFontSize()
        {
            return mFontSize;
        }

        internal void setFontSize(int size)
        {
            mFontSize = size;
            forEachTargetCharacter(delegate(ref TextDetails d) { d.selectedFontSize = size; });
        }

        internal FontFamily getFontFamily()
        {
            return mFontFamily;
        }

        internal string getFontFamilyName()
        {
            return mFontFamily.Name;
        }

        internal void setFontFamily(FontFamily family)
        {
            mFontFamily = family;
            forEachTargetCharacter(delegate(ref TextDetails d) { d.selectedFont = family; });
        }

        /// <summary>
        /// The caret line's alignment.
        /// </summary>
        internal StringAlignment getAlignment()
        {
            validateCaret();
            return textLineData[linePosition].textAlignment;
        }

        /// <summary>
        /// Aligns the caret line, the lines the selection touches, or all lines outside edit mode.
        /// </summary>
        internal void setAlignment(StringAlignment alignment)
        {
            validateCaret();
            int first = linePosition, last = linePosition;
            if (!mEditMode)
            {
                first = 0;
                last = textLineData.Count - 1;
            }
            else if (hasSelection())
            {
                first = Math.Min(mAnchorLine, linePosition);
                last = Math.Max(mAnchorLine, linePosition);
            }
            for (int l = first; l <= last; l++)
            {
                TextLineDetails line = textLineData[l];
                line.textAlignment = alignment;
                textLineData[l] = line;
            }
        }

        internal bool isInverted()
        {
            return mInverted;
        }

        internal void setInverted(bool inverted)
        {
            mInverted = inverted;
        }
        #endregion

        #region Variable field
        /// <summary>
        /// A variable field's text names the data column whose value replaces it per printed row.
        /// </summary>
        internal void ToggleVariable()
        {
            mVariable = !mVariable;
        }

        internal bool getVariable()
        {
            return mVariable;
        }

        /// <summary>
        /// Width in dots of a line as drawn, 0 for a line that is not there.
        /// </summary>
        internal int getLineWidthForMultiPrint(int line)
        {
            if (line < 0 || line >= textLineData.Count)
            {
                return 0;
            }
            lock (mMeasureGraphics)
            {
                float[] x = layoutLines()[line].edges;
                return (int)Math.Ceiling(x[x.Length - 1] - x[0]);
            }
        }

        /// <summary>
        /// Remembers the frame and widens it by how much a line grew (widthAfter - widthBefore),
        /// keeping the caret line's alignment edge in place.
        /// </summary>
        internal void ExtendWidth(int widthBefore, int widthAfter)
        {
            mLayoutBeforeExtension = mLayoutRectangle;
            if (widthAfter > widthBefore)
            {
                int grow = widthAfter - widthBefore;
                mLayoutRectangle.Width += grow;
                StringAlignment alignment = getAlignment();
                if (alignment == StringAlignment.Center)
                {
                    mLayoutRectangle.X -= grow / 2;
                }
                else if (alignment == StringAlignment.Far)
                {
                    mLayoutRectangle.X -= grow;
                }
            }
        }

        internal void RevertLayoutSize()
        {
            if (TextBoxWidthExtension)
            {
                mLayoutRectangle = mLayoutBeforeExtension;
            }
        }
        #endregion

        #region Helpers
        private delegate void CharacterChange(ref TextDetails d);

        private static TextLineDetails newLine(StringAlignment alignment)
        {
            TextLineDetails line = new TextLineDetails();
            line.textData = new List<TextDetails>();
            line.textAlignment = alignment;
            return line;
        }

        private static bool sameFont(TextDetails a, TextDetails b)
        {
            return a.selectedFont.Name == b.selectedFont.Name && a.selectedFontSize == b.selectedFontSize && a.selectedFontStyle == b.selectedFontStyle;
        }

        private string readLine(StreamReader reader)
        {
            string line = reader.ReadLine();
            if (line == null)
            {
                throw new Exception("Unexpected end of file [" + GetType() + "]");
            }
            mParent.mParent.mParent.mParent.mParent.mLineNumber++;
            return line.TrimStart('\t');
        }

        /// <summary>
        /// The installed family of that name. One this machine lacks (Windows throws, Mono hands
        /// back another family) is replaced by the one picked in the MissingFont dialog, asked once
        /// per name.
        /// </summary>
        private static FontFamily getInstalledFamily(string name)
        {
            if (!mFontReplacementList.ContainsKey(name))
            {
                try
                {
                    FontFamily family = new FontFamily(name);
                    if (family.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    {
                        return family;
                    }
                }
                catch (ArgumentException)
                {
                }
                MissingFont dialog = new MissingFont(name);
                dialog.ShowDialog();
                mFontReplacementList[name] = dialog.mNewFont ?? FontFamily.GenericSansSerif.Name;
                dialog.Dispose();
            }
            return new FontFamily(mFontReplacementList[name]);
        }

        private static StringFormat createFormat()
        {
            StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone();
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            return format;
        }

        /// <summary>
        /// Call under the lock of mMeasureGraphics.
        /// </summary>
        private static Font getFont(TextDetails d)
        {
            string key = d.selectedFont.Name + "|" + d.selectedFontSize + "|" + (int)d.selectedFontStyle;
            Font font;
            if (!mFonts.TryGetValue(key, out font))
            {
                font = new Font(d.selectedFont, d.selectedFontSize * mDotsPerPoint, d.selectedFontStyle, GraphicsUnit.Pixel);
                mFonts[key] = font;
            }
            return font;
        }

        private static float getAscent(Font font)
        {
            return font.Size * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
        }

        /// <summary>
        /// A line as laid out in the frame: the n + 1 character edges from the frame's left, the
        /// line's top from the frame's top, its height and its ascent (baseline below the top).
        /// </summary>
        private class LineLayout
        {
            public float[] edges;
            public float top, height, ascent;
        }

        /// <summary>
        /// Lines stacked from the frame's top. Call under the lock of mMeasureGraphics.
        /// </summary>
        private List<LineLayout> layoutLines()
        {
            List<LineLayout> lines = new List<LineLayout>();
            TextDetails current = new TextDetails();
            current.selectedFont = mFontFamily;
            current.selectedFontSize = mFontSize;
            current.selectedFontStyle = mFontStyle;
            // An empty line is as high as the character before it.
            Font lastFont = getFont(current);
            float top = 0;
            foreach (TextLineDetails line in textLineData)
            {
                int count = line.textData.Count;
                LineLayout layout = new LineLayout();
                layout.edges = new float[count + 1];
                layout.top = top;
                for (int i = 0; i < count; i++)
                {
                    lastFont = getFont(line.textData[i]);
                    layout.edges[i + 1] = layout.edges[i] + mMeasureGraphics.MeasureString(line.textData[i].textchar.ToString(), lastFont, PointF.Empty, mFormat).Width;
                    layout.height = Math.Max(layout.height, lastFont.GetHeight(mMeasureGraphics));
                    layout.ascent = Math.Max(layout.ascent, getAscent(lastFont));
                }
                if (count == 0)
                {
                    layout.height = lastFont.GetHeight(mMeasureGraphics);
                    layout.ascent = getAscent(lastFont);
                }
                float start = 0;
                if (line.textAlignment == StringAlignment.Center)
                {
                    start = (mLayoutRectangle.Width - layout.edges[count]) / 2;
                }
                else if (line.textAlignment == StringAlignment.Far)
                {
                    start = mLayoutRectangle.Width - layout.edges[count];
                }
                for (int i = 0; i <= count; i++)
                {
                    layout.edges[i] += start;
                }
                top += layout.height;
                lines.Add(layout);
            }
            return lines;
        }

        /// <summary>
        /// A design point turned back by the element's angle, relative to the frame's corner.
        /// </summary>
        private PointF toLocal(int x, int y)
        {
            Point p = getRotatedPoint(x, y, -(int)mAngle);
            return new PointF(p.X - getAbsXOffset(), p.Y - getAbsYOffset());
        }

        /// <summary>
        /// Keeps the caret and the anchor inside the text, which undo may have replaced.
        /// </summary>
        private void validateCaret()
        {
            linePosition = Math.Max(0, Math.Min(linePosition, textLineData.Count - 1));
            cursorPosition = Math.Max(0, Math.Min(cursorPosition, textLineData[linePosition].textData.Count));
            if (mAnchorLine >= textLineData.Count)
            {
                mAnchorLine = -1;
            }
            else if (mAnchorLine >= 0)
            {
                mAnchorPosition = Math.Max(0, Math.Min(mAnchorPosition, textLineData[mAnchorLine].textData.Count));
            }
        }

        private bool hasSelection()
        {
            return mAnchorLine >= 0 && (mAnchorLine != linePosition || mAnchorPosition != cursorPosition);
        }

        private static int compare(int line1, int position1, int line2, int position2)
        {
            return line1 != line2 ? line1.CompareTo(line2) : position1.CompareTo(position2);
        }

        private bool isCharSelected(int line, int position)
        {
            if (!hasSelection())
            {
                return false;
            }
            bool anchorFirst = compare(mAnchorLine, mAnchorPosition, linePosition, cursorPosition) < 0;
            int startLine = anchorFirst ? mAnchorLine : linePosition;
            int startPosition = anchorFirst ? mAnchorPosition : cursorPosition;
            int endLine = anchorFirst ? linePosition : mAnchorLine;
            int endPosition = anchorFirst ? cursorPosition : mAnchorPosition;
            return compare(line, position, startLine, startPosition) >= 0 && compare(line, position, endLine, endPosition) < 0;
        }

        /// <summary>
        /// Changes the selected characters, or all of them outside edit mode.
        /// </summary>
        private void forEachTargetCharacter(CharacterChange change)
        {
            validateCaret();
            for (int l = 0; l < textLineData.Count; l++)
            {
                List<TextDetails> chars = textLineData[l].textData;
                for (int i = 0; i < chars.Count; i++)
                {
                    if (!mEditMode || isCharSelected(l, i))
                    {
                        TextDetails d = chars[i];
                        change(ref d);
                        chars[i] = d;
                    }
                }
            }
        }

        private void toggleStyle(FontStyle bit)
        {
            mFontStyle ^= bit;
            forEachTargetCharacter(delegate(ref TextDetails d) { d.selectedFontStyle = (d.selectedFontStyle & ~bit) | (mFontStyle & bit); });
        }

        private void deleteSelection()
        {
            if (!hasSelection())
            {
                mAnchorLine = -1;
                return;
            }
            if (compare(mAnchorLine, mAnchorPosition, linePosition, cursorPosition) < 0)
            {
                int tmpLine = linePosition, tmpPosition = cursorPosition;
                linePosition = mAnchorLine;
                cursorPosition = mAnchorPosition;
                mAnchorLine = tmpLine;
                mAnchorPosition = tmpPosition;
            }
            // The caret is now the start and the anchor the end.
            List<TextDetails> first = textLineData[linePosition].textData;
            List<TextDetails> last = textLineData[mAnchorLine].textData;
            List<TextDetails> tail = last.GetRange(mAnchorPosition, last.Count - mAnchorPosition);
            first.RemoveRange(cursorPosition, first.Count - cursorPosition);
            textLineData.RemoveRange(linePosition + 1, mAnchorLine - linePosition);
            first.AddRange(tail);
            mAnchorLine = -1;
        }

        private void breakLine()
        {
            List<TextDetails> chars = textLineData[linePosition].textData;
            TextLineDetails line = newLine(textLineData[linePosition].textAlignment);
            line.textData.AddRange(chars.GetRange(cursorPosition, chars.Count - cursorPosition));
            chars.RemoveRange(cursorPosition, chars.Count - cursorPosition);
            linePosition++;
            cursorPosition = 0;
            textLineData.Insert(linePosition, line);
        }

        private void joinNextLine()
        {
            textLineData[linePosition].textData.AddRange(textLineData[linePosition + 1].textData);
            textLineData.RemoveAt(linePosition + 1);
        }

        private void beginCaretMove()
        {
            validateCaret();
            if (!TextHighlight)
            {
                mAnchorLine = -1;
            }
            else if (mAnchorLine < 0)
            {
                mAnchorLine = linePosition;
                mAnchorPosition = cursorPosition;
            }
        }

        private void endCaretMove()
        {
            TextHighlight = false;
            loadStyleAtCaret();
        }

        /// <summary>
        /// Takes the style for typing from the first selected character, else from the character
        /// before the caret, else from the one after it; an empty line keeps the style.
        /// </summary>
        private void loadStyleAtCaret()
        {
            validateCaret();
            int line = linePosition, position = cursorPosition - 1;
            if (hasSelection())
            {
                bool anchorFirst = compare(mAnchorLine, mAnchorPosition, linePosition, cursorPosition) < 0;
                line = anchorFirst ? mAnchorLine : linePosition;
                position = anchorFirst ? mAnchorPosition : cursorPosition;
            }
            List<TextDetails> chars = textLineData[line].textData;
            position = Math.Max(0, Math.Min(position, chars.Count - 1));
            if (chars.Count > 0)
            {
                mFontFamily = chars[position].selectedFont;
                mFontSize = chars[position].selectedFontSize;
                mFontStyle = chars[position].selectedFontStyle;
            }
        }
        #endregion
    }
}
