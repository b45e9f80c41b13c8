// Stand-in for Sunny.UI (not served here): the form base and the string extension that the project calls.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form
    {
        public void ShowSuccessDialog(string msg, bool showMask) => MessageBox.Show(this, msg);
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);
    }
}
