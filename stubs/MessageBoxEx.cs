// Stand-in for the outside dialog library DialogCustomLibrary, which no registry serves: shows the
// message box over its owner and returns the user's answer.
using System.Windows.Forms;

namespace DialogCustomLibrary
{
    public static class MessageBoxEx
    {
        public static DialogResult ShowCenterOnParent(string text, string caption, MessageBoxButtons buttons, Form owner)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }
    }
}
