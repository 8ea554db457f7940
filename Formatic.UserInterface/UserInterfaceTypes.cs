/*
 * Declares the enums and event delegates shared by the user interface; it holds no behaviour of
 * its own.
 */
using System;
using System.Windows.Forms;


namespace Formatic.UserInterface
{
    /// <summary>
    /// This has the same signature as EventHandler, so methods written for that delegate can be
    /// bound here too.
    /// </summary>
    public delegate void ClickEventHandler(object sender, EventArgs e);

    public enum DEPTH_LEVEL { APA, SIDE, PRINTAREA, DESIGNELEMENT };

    internal enum DESIGN_MODE { NORMAL, INSERT_TEXT, INSERT_IMAGE, EDIT_TEXT, ROTATE, DRAG_ELEMENT, DRAG_PANEL, DRAG_GUIDELINE, DRAW_TEXTBOX, SCALE };

    public delegate void DeleteButtonPressed(object sender, EventArgs e);

    public delegate void EditButtonPressed(object sender, EventArgs e);

    public enum GUIDE_LINE_TYPE { VERTICAL, HORIZONTAL };

    /// <summary>
    /// NONE comes after RESIZE, so its value is 9, not 0; a default HANDLE_TYPE is TOP_LEFT.
    /// </summary>
    internal enum HANDLE_TYPE { TOP_LEFT, TOP_RIGHT, BOTTOM_RIGHT, BOTTOM_LEFT, TOP_MIDDLE, RIGHT_MIDDLE, BOTTOM_MIDDLE, LEFT_MIDDLE, RESIZE, NONE };


    /// <summary>
    /// defines the type of colour of the layer
    /// </summary>
    public enum LAYER_TYPE
    {
        AMetallicGold,
        AMetallicSilver,
        AMetallicBlue,
        AMetallicRed,
        BMetallicGold,
        BMetallicSilver,
        BMetallicBlue,
        BMetallicRed,
        CMetallicGold,
        CMetallicSilver,
        DBlack,
        EWhite
    }


    /// <summary>
    /// define the types of materials
    /// </summary>
    public enum MATERIAL { CARDBOARD, LEATHER, PLASTIC, UNKNOWN };

    internal enum MEASUREMENT_UNIT { INCH, MM };

    public enum ORIENTATION { OR_VERTICALSPINE, OR_HORIZONTALSPINE, OR_NONE };

    /// <summary>
    /// Editor, Screen, Target and Designer all equal Design, so they compare equal, and ToString on
    /// any of them may print any of those names.
    /// </summary>
    internal enum PRINTING_TARGET { Design, Preview, Print, Editor = Design, Screen = Design, Target = Design, Designer = Design };

    public enum SOFTNESS { SOFT, HARD };

    internal enum TAB_TYPE { TOOL, HELP, DESIGN, SPLASH, OPEN, DATA };

    /// <summary>
    /// The value none is 0, so a default or zeroed TEMPLATE_TYPE reads as none.
    /// </summary>
    public enum TEMPLATE_TYPE { none, type_1A, type_1B, type_2A };

    internal enum UISCREENS { SC_SPLASH, SC_SELECTION, SC_DESIGN, SC_PREVIEW, SC_TOOLS, SC_SERVICE, SC_UPDATES, SC_DELETETEMPLATES, SC_TYPE_NEWTEMP, SC_DIM1_NEWTEMP, SC_DIM2_NEWTEMP, SC_WIN1_NEWTEMP, SC_WIN2_NEWTEMP, SC_MATERIAL_NEWTEMP, SC_CONFIRM_NEWTEMP, SC_HELP };
}
