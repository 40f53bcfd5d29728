/*
 * Hands the command-line arguments to MainForm before creating it, then runs its message loop.
 */
using System;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        MainForm.CommandLineArgs = args;
        Application.EnableVisualStyles();
        Application.Run(new MainForm());
    }
}
