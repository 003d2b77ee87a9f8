/*
 * Finds controls by name anywhere in a screen's control tree, so input screens can hide them or
 * give them new text, including controls nested inside panels such as the group panel. Both
 * methods walk the tree depth-first and always recurse into each child collection, whether or not
 * the parent matched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JalleRio.ZendeNia.Win32.Forms.Jobs.UC
{
    /// <summary>
    /// Gedeelde functies van de invoerschermen voor opdracht sjablonen: controls op naam verbergen
    /// of van tekst voorzien, ook binnen panelen.
    /// </summary>
    public static class StaticFunctionsUserControlInput
    {
        /// <summary>
        /// The recursion still runs for a control that has just been hidden, so a matching name
        /// inside a hidden panel is set invisible as well.
        /// </summary>
        public static void HideControls(Control.ControlCollection pControls, string[] pControlsToHide)
        {
            foreach (Control control in pControls)
            {
                if (Array.IndexOf(pControlsToHide, control.Name) >= 0)
                {
                    control.Visible = false;
                }
                HideControls(control.Controls, pControlsToHide);
            }
        }

        public static void ChangeLabels(Control.ControlCollection pControls, Dictionary<string, string> pChangeLabels)
        {
            foreach (Control control in pControls)
            {
                // The match is on the exact Name key. A control without an entry keeps its current
                // text.
                if (pChangeLabels.TryGetValue(control.Name, out string text))
                {
                    control.Text = text;
                }
                ChangeLabels(control.Controls, pChangeLabels);
            }
        }
    }
}
