// Stand-in for the maker's HandyModule library: the common dialog base form.
using System.Drawing;
using System.Windows.Forms;

namespace HandyModule
{
    public class BaseForm : DSkin.Forms.DSkinForm
    {
        public BaseForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowIcon = false;
            Font = new Font("微软雅黑", 10.5f);
        }
    }
}
