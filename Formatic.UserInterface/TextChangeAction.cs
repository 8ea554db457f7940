/*
 * Records the text content and caret state of the text elements in a selection so a later Undo can
 * put them back. The constructor keeps only non-null TextDesignElement entries and copies their
 * line and character data into new objects. It stores these, along with line and cursor positions,
 * in four lists that share one index per element. Undo walks those lists by that index and
 * replaces each element's textLineData with the saved lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Formatic.UserInterface;

namespace Formatic.UserInterface
{
    class TextChangeAction : DesignAction
    {
        /// <summary>
        /// Holds the text elements in constructor order; index i here matches index i in
        /// TextLinesList, linePositions and cursorPositions.
        /// </summary>
        List<DesignElement> mElements;

        List<List<TextDesignElement.TextLineDetails>> TextLinesList;
        List<int> linePositions;
        List<int> cursorPositions;

        internal override void Undo()
        {
            for (int i = 0; i < mElements.Count; i++)
            {
                if (mElements[i] is TextDesignElement)
                {
                    ((TextDesignElement)mElements[i]).cursorPosition = cursorPositions[i];
                    ((TextDesignElement)mElements[i]).linePosition = linePositions[i];
                    ((TextDesignElement)mElements[i]).textLineData = new List<TextDesignElement.TextLineDetails>();

                    foreach (TextDesignElement.TextLineDetails line in TextLinesList[i])
                    {
                        ((TextDesignElement)mElements[i]).textLineData.Add(line);
                    }
                }
            }
        }

        internal TextChangeAction(List<DesignElement> tmpElements)
        {
            mElements = new List<DesignElement>();
            linePositions = new List<int>();
            cursorPositions = new List<int>();
            // The capacity is only a size hint; entries are added below, one per text element.
            TextLinesList = new List<List<TextDesignElement.TextLineDetails>>(tmpElements.Count);
            foreach (DesignElement de in tmpElements)
            {
                if (de != null && de is TextDesignElement)
                {
                    mElements.Add(de);
                    TextLinesList.Add(new List<TextDesignElement.TextLineDetails>());
                }
            }

            // textIndex counts text elements seen so far, mapping position i in tmpElements to the
            // slot in TextLinesList created for it; for input [text, null, text], i = 2 maps to
            // textIndex 1.
            int textIndex = 0;
            for (int i = 0; i < tmpElements.Count; i++)
            {
                if (tmpElements[i] != null && tmpElements[i] is TextDesignElement)
                {
                    for (int k = 0; k < ((TextDesignElement)tmpElements[i]).textLineData.Count; k++)
                    {
                        // New line and character objects are filled field by field, so the
                        // snapshot holds its own lists rather than the element's.
                        TextDesignElement.TextLineDetails line = new TextDesignElement.TextLineDetails();
                        line.textData = new List<TextDesignElement.TextDetails>();
                        line.textAlignment = ((TextDesignElement)tmpElements[i]).textLineData[k].textAlignment;

                        for (int j = 0; j < ((TextDesignElement)tmpElements[i]).textLineData[k].textData.Count; j++)
                        {
                            TextDesignElement.TextDetails data = new TextDesignElement.TextDetails();
                            data.textchar = ((TextDesignElement)tmpElements[i]).textLineData[k].textData[j].textchar;
                            data.selectedFont = ((TextDesignElement)tmpElements[i]).textLineData[k].textData[j].selectedFont;
                            data.selectedFontSize = ((TextDesignElement)tmpElements[i]).textLineData[k].textData[j].selectedFontSize;
                            data.selectedFontStyle = ((TextDesignElement)tmpElements[i]).textLineData[k].textData[j].selectedFontStyle;
                            line.textData.Add(data);

                        }

                        TextLinesList[textIndex].Add(line);
                    }
                    linePositions.Add(((TextDesignElement)tmpElements[i]).linePosition);
                    cursorPositions.Add(((TextDesignElement)tmpElements[i]).cursorPosition);
                    textIndex++;
                }
            }
        }
    }
}
