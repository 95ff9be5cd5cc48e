/*
 * Internal class whose private initializer only creates an empty components container.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EvreZa
{
    class typedef
    {
        #region InitializeComponent
        private IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

    }
}
