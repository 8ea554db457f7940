/*
 * Records the text state of a set of design elements so that a vertical-align change to them can
 * be reverted. The constructor keeps only the text elements and, for each, copies its lines
 * character by character along with its line and cursor positions. The four lists are parallel and
 * share one index per kept element. Undo walks them in that same order and writes each saved state
 * back onto its element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formatic.UserInterface
{
    class VerticalAlignAction:DesignAction
    {
        /// <summary>
        /// Holds only non-null TextDesignElement instances, in input order; index i here matches
        /// index i in the other three lists.
        /// </summary>
        private List<DesignElement> mElements;

        /// <summary>
        /// Line snapshots, one inner list per kept element, built from fresh copies rather than the
        /// element's own line objects.
        /// </summary>
        private List<List<TextDesignElement.TextLineDetails>> TextLinesList;

        private List<int> linePositions;

        private List<int> cursorPositions;

        internal override void Undo()
        {
            // Every entry in mElements passed the text-element check in the constructor, so each
            // index has a matching snapshot and saved positions.
            for (int tmpListIndex = 0; tmpListIndex < mElements.Count; tmpListIndex++)
            {
                if (mElements[tmpListIndex] is TextDesignElement)
                {                   
                        (mElements[tmpListIndex] as TextDesignElement).cursorPosition = cursorPositions[tmpListIndex];
                        (mElements[tmpListIndex] as TextDesignElement).linePosition = linePositions[tmpListIndex];
                        (mElements[tmpListIndex] as TextDesignElement).textLineData = new List<TextDesignElement.TextLineDetails>();
                        foreach (TextDesignElement.TextLineDetails tmpLine in this.TextLinesList[tmpListIndex])
                        {
                                    (mElements[tmpListIndex] as TextDesignElement).textLineData.Add(tmpLine);
                        }

                }

               
            }
        }

        internal VerticalAlignAction(List<DesignElement> tmpElements)
        {
            mElements = new List<DesignElement>();
            linePositions = new List<int>();
            cursorPositions = new List<int>();
            // The argument only sets capacity; the inner lists are actually added one per text
            // element in the loop below.
            this.TextLinesList = new List<List<TextDesignElement.TextLineDetails>>(tmpElements.Count);
            foreach (DesignElement tmpElement in tmpElements)
            {
                if (tmpElement != null && tmpElement is TextDesignElement)
                {
                    mElements.Add(tmpElement);
                    this.TextLinesList.Add(new List<TextDesignElement.TextLineDetails>());
                }
            }

            // Counts only text elements, mapping an input index to a snapshot index; for input [A
            // text, null, B non-text, C text], C at index 3 maps to snapshot 1.
            int tmpTextElementIndex = 0;
            for (int tmpListIndex = 0; tmpListIndex < tmpElements.Count; tmpListIndex++)
            {
                if (tmpElements[tmpListIndex] != null && tmpElements[tmpListIndex] is TextDesignElement)
                {
                    for (int tmpLineIndex = 0; tmpLineIndex < (tmpElements[tmpListIndex] as TextDesignElement).textLineData.Count; tmpLineIndex++)
                    {
                        // Builds new line and character objects field by field so later edits to
                        // the element do not alter the saved snapshot.
                        TextDesignElement.TextLineDetails tmpTextLineDetail = new TextDesignElement.TextLineDetails();
                        tmpTextLineDetail.textData = new List<TextDesignElement.TextDetails>();
                        tmpTextLineDetail.textAlignment = (tmpElements[tmpListIndex] as TextDesignElement).textLineData[tmpLineIndex].textAlignment;
                        for (int tmpTextIndex = 0; tmpTextIndex < (tmpElements[tmpListIndex] as TextDesignElement).textLineData[tmpLineIndex].textData.Count; tmpTextIndex++)
                        {
                            TextDesignElement.TextDetails tmpText = new TextDesignElement.TextDetails();
                            tmpText.textchar = (tmpElements[tmpListIndex] as TextDesignElement).textLineData[tmpLineIndex].textData[tmpTextIndex].textchar;
                            tmpText.selectedFont = (tmpElements[tmpListIndex] as TextDesignElement).textLineData[tmpLineIndex].textData[tmpTextIndex].selectedFont;
                            tmpText.selectedFontSize = (tmpElements[tmpListIndex] as TextDesignElement).textLineData[tmpLineIndex].textData[tmpTextIndex].selectedFontSize;
                            tmpText.selectedFontStyle = (tmpElements[tmpListIndex] as TextDesignElement).textLineData[tmpLineIndex].textData[tmpTextIndex].selectedFontStyle;
                            tmpTextLineDetail.textData.Add(tmpText);
                        }
                        TextLinesList[tmpTextElementIndex].Add(tmpTextLineDetail);
                    }
                    // Positions are appended in the same order as mElements, keeping the lists
                    // aligned for Undo.
                    linePositions.Add((tmpElements[tmpListIndex] as TextDesignElement).linePosition);
                    cursorPositions.Add((tmpElements[tmpListIndex] as TextDesignElement).cursorPosition);
                    tmpTextElementIndex++;
                }
            }
        }
    }
}
