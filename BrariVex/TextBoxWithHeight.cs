/*
 * Derives from TextBox without adding or overriding any members.
 */
using System.Windows.Forms;

namespace BrariVex
{
    public class TextBoxWithHeight : TextBox
    {
    }
}
