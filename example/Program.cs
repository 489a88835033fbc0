/*
 * Shows three message boxes one after another and prints each DialogResult; during the last one, a
 * second thread runs RemoveIconFromMessageBox.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using WinFormsExtensions;

static class Program
{
    static void Main()
    {
        Console.WriteLine(MessageBoxExtensions.ShowTopMost("Save changes?", "Example", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
        Console.WriteLine(MessageBoxExtensions.ShowTopMost("Not topmost", "Example", MessageBoxButtons.OKCancel, MessageBoxIcon.Information, false));
        // Started before the timed box, so it runs while Main is blocked inside ShowTopMost.
        new Thread(MessageBoxExtensions.RemoveIconFromMessageBox).Start();
        Console.WriteLine(MessageBoxExtensions.ShowTopMost("Closes after 1 s", "MessageBox", MessageBoxButtons.OK, MessageBoxIcon.Warning, 1000));
    }
}
