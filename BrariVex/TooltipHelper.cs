/*
 * Caches one ToolTip per control name in a static dictionary, creating it with fixed delays on
 * first request and returning that same instance afterwards.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BrariVex
{
    public class ToolTipHelper
    {
        public static ToolTip GetControlToolTip(string controlName)
        {
            if (tooltips.ContainsKey(controlName))
            {
                return tooltips[controlName];
            }
            else
            {
                // Delays are in milliseconds: the tooltip appears after 1 s and hides after 5 s.
                var tooltip = new ToolTip
                {
                    AutoPopDelay = 5000,
                    InitialDelay = 1000,
                    ReshowDelay = 500,
                    ShowAlways = true
                };

                tooltips.Add(controlName, tooltip);
                return tooltip;
            }
        }

        static readonly Dictionary<string, ToolTip> tooltips = new Dictionary<string, ToolTip>();
    }
}
