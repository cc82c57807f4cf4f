/*
 * Shows a fixed window listing each ShellBag icon with its meaning.
 */
using System;
using DevExpress.XtraEditors;

namespace ShellBagsExplorer2.Forms;

public partial class Legend : XtraForm
{
    public Legend()
    {
        // Builds the icon list and the red recovered-ShellBag note.
        InitializeComponent();
    }

    private void Legend_Load(object sender, EventArgs e)
    {
    }
}
