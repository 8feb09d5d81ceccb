using System.Windows.Forms;

namespace ZENVAREL.Controls
{
    /// <summary>
    /// Report settings page of the content that has none.
    /// </summary>
    public partial class ccNoSettings : UserControl
    {
        public ccNoSettings()
        {
            InitializeComponent();
        }
    }
}
