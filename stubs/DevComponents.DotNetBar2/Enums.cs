// Stand-in for DevComponents DotNetBar: the enumerations the forms and the library use.
using System;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Inherit, Square, Rounded }
    public enum eStyleTextAlignment { Near, Center }
    public enum eBorderType { None, SingleLine, Sunken, RaisedInner }
    [Flags]
    public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = 15 }
    public enum eStyleBorderType { None, Solid, Etched }
    public enum eColorSchemePart { None, BarDockedBorder, ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText }
    public enum eDotNetBarStyle { OfficeXP, Office2000, Office2007, StyleManagerControlled }
    public enum eButtonStyle { Default, ImageAndText }
    public enum eOrientation { Horizontal, Vertical }
    public enum eMenuVisibility { VisibleAlways }
    public enum eCheckBoxStyle { CheckBox, RadioButton }
    public enum eButtonColor { None, BlueWithBackground, OrangeWithBackground }
    public enum eWizardButtonState { Auto, True, False }
    public enum eWizardPageChangeSource { NextButton, BackButton }
    public enum eTabStripStyle { Flat, Office2007Dock, Metro }
    public enum eTabLayoutType { FitContainer, FixedWithNavigationBox }
    public enum eTabStripAlignment { Top, Left }
    public enum eSuperTabStyle { Office2007, OfficeMobile2014 }
    public enum eStyleBackgroundImage { Stretch, TopLeft }
    /// <summary>
    /// Only None and F2 are declared here, whereas the DotNetBar shortcut enumeration holds many
    /// more keys and key combinations.
    /// </summary>
    public enum eShortcut { None, F2 }
}

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary>Colour scheme; the names are saved in user.config.</summary>
    public enum eOffice2007ColorScheme { Blue, Black, Silver }
}

namespace DevComponents.DotNetBar.Validator
{
    public enum eHighlightColor { None, Red }
}
