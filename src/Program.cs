/*
 * Starts the Windows Forms message loop with the main window.
 */
using System;
using System.Windows.Forms;

namespace NLS_Simulate
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
