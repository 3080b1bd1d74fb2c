using System;
using System.Windows.Forms;

namespace LorvoMex.ResourceEditor
{
	/// <summary>
	/// Example program: opens the string resource editor, on the strings file given as the first
	/// argument if there is one (LorvoMex.ResourceEditor.exe strings.xml).
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(args.Length > 0 ? new StringResourceEditor(args[0]) : new StringResourceEditor());
		}
	}
}
