// Stand-in for DevComponents DotNetBar: the DevComponents.Editors IntegerInput on NumericUpDown.
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>The free-text button of an input; only its shortcut is set.</summary>
    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>An integer input; Value is clamped to MinValue..MaxValue.</summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool ShowUpDown { get; set; }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = Math.Max(MinValue, Math.Min(MaxValue, value)); }
        }

        public int MinValue
        {
            get { return (int)Minimum; }
            set { Minimum = value; }
        }

        public int MaxValue
        {
            get { return (int)Maximum; }
            set { Maximum = value; }
        }
    }
}
