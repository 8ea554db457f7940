/*
 * Records the font style, alignment, family, size and inversion of each text element in a list of
 * design elements, so that Undo can later write those captured values back onto the same element
 * objects. The six lists are parallel: entry k of each settings list belongs to the k-th stored
 * text element.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Formatic.UserInterface
{
    class FontAction : DesignAction
    {
        private List<DesignElement> mElements;
        private List<FontStyle> mFontStyles;
        private List<StringAlignment> mStringAlignments;
        private List<FontFamily> mFontFamilies;
        private List<int> mEmSizes;
        private List<bool> mInverted;

        internal override void Undo()
        {
            int i;
            int si = 0;

            TextDesignElement de;
            if (mElements != null)
            {
                // si advances only on text elements, which keeps it aligned with the parallel
                // lists. For input [text A, image B, text C], the constructor stores A and C, and
                // here A gets index 0 and C gets index 1.
                for (i = 0; i < mElements.Count; i++)
                {
                    if (mElements[i] is TextDesignElement)
                    {
                        de = (TextDesignElement)mElements[i];
                        de.setFontStyle(mFontStyles[si]);
                        de.setAlignment(mStringAlignments[si]);
                        de.setFontFamily(mFontFamilies[si]);
                        de.setFontSize(mEmSizes[si]);
                        de.setInverted(mInverted[si]);
                        si++;
                    }
                }
            }
        }

        /// <summary>
        /// Undo restores the settings the elements had when this constructor ran.
        /// </summary>
        internal FontAction(List<DesignElement> tmpElements)
        {
            mElements = new List<DesignElement>();
            mFontStyles = new List<FontStyle>();
            mStringAlignments = new List<StringAlignment>();
            mFontFamilies = new List<FontFamily>();
            mEmSizes = new List<int>();
            mInverted = new List<bool>();

            TextDesignElement de;
            foreach (DesignElement e in tmpElements)
            {
                if (e is TextDesignElement)
                {
                    de = (TextDesignElement)e;
                    mElements.Add(e);
                    mFontStyles.Add(de.getFontStyle());
                    mStringAlignments.Add(de.getAlignment());
                    mFontFamilies.Add(de.getFontFamily());
                    mEmSizes.Add(de.getFontSize());
                    mInverted.Add(de.isInverted());
                }
            }
        }
    }
}
