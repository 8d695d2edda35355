using System;
using System.Drawing;
using System.Windows.Forms;

namespace NLS_Simulate
{
	// the main window: the graph of the traces, with the parameters beside it
	class MainForm : Form
	{
		private NLSSimulation sim=new NLSSimulation();
		private Graph graph=new Graph();
		private PictureBox picture=new PictureBox();
		private PropertyGrid grid=new PropertyGrid();

		public MainForm()
		{
			Text="NLS Simulate";
			ClientSize=new Size(1000,600);
			picture.Dock=DockStyle.Fill;
			picture.Resize+=delegate { redraw(); };
			grid.Dock=DockStyle.Right;
			grid.Width=250;
			grid.SelectedObject=sim;
			grid.PropertyValueChanged+=delegate { redraw(); };
			MenuStrip menu=new MenuStrip();
			ToolStripMenuItem file=new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&Save traces...",null,delegate { savetraces(); });
			file.DropDownItems.Add("E&xit",null,delegate { Close(); });
			menu.Items.Add(file);
			// docking goes from the last control added to the first
			Controls.Add(picture);
			Controls.Add(grid);
			Controls.Add(menu);
			MainMenuStrip=menu;
			redraw();
		}

		private void savetraces()
		{
			using(SaveFileDialog dialog=new SaveFileDialog())
			{
				dialog.Filter="Text files (*.txt)|*.txt|All files (*.*)|*.*";
				if(dialog.ShowDialog()==DialogResult.OK)
					sim.saveFile(dialog.FileName);
			}
		}

		private void redraw()
		{
			// a bitmap needs at least one pixel each way
			if(picture.Width<1 || picture.Height<1)
				return;
			graph.Width=picture.Width;
			graph.Height=picture.Height;
			graph.Traces=sim.Traces;
			picture.Image=graph.Image;
		}
	}
}
