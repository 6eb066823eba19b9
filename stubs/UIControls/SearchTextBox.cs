// Stand-in for the UIControls search text box, which can't be had here: FenleRo uses only
// TextBox's own Text and TextChanged, so it adds nothing to TextBox.
using System.Windows.Controls;

namespace UIControls
{
    public class SearchTextBox : TextBox
    {
    }
}
