/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Windows.Forms;

namespace _WinFormControls
{
    public class MessageBoxEx
    {
        public MessageBoxEx()
        {
        }
    }
}
