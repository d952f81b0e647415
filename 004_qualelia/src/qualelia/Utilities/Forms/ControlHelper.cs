/*
 * Lines up value controls 10 pixels to the right of the widest label, keeping each control's right
 * edge in place.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace qualelia.Utilities.Forms
{
    public static class ControlHelper
    {
        public static void AlignControls(IEnumerable<Control> labels, IEnumerable<Control> controls)
        {
            // Max throws on an empty label list. With label right edges of 80 and 120, the left
            // edge is 130, and a control at Left 100, Width 200 becomes Left 130, Width 170.
            var valueLockedLeftPosition = labels.Max(l => l.Right) + 10;

            foreach (var control in controls)
            {
                int shift = valueLockedLeftPosition - control.Left;
                control.Left = valueLockedLeftPosition;
                control.Width -= shift;
            }
        }
        
    }
}
