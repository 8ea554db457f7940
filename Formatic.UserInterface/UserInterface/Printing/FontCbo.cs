/*
 * Wraps a Font so that a list or combo box shows the font's name as its text.
 */
using System.Drawing;

namespace Formatic.UserInterface.UserInterface.Printing
{
    public class FontCbo
    {
        public Font FCFont;

        public FontCbo(Font FCCurrFont)
        {
            FCFont = FCCurrFont;
        }

        public override string ToString()
        {
            return FCFont.Name;
        }

    }
}
