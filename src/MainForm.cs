using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NLS_Simulate.Properties;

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
			// the graph is a bitmap at the picture's size, so each resize draws it anew
			picture.Resize+=delegate { redraw(); };
			grid.Dock=DockStyle.Right;
			grid.Width=250;
			MenuStrip menu=new MenuStrip();
			ToolStripMenuItem file=new ToolStripMenuItem("&File");
			file.DropDownItems.Add("&Save traces...",null,delegate { savetraces(); });
			file.DropDownItems.Add("E&xit",null,delegate { Close(); });
			ToolStripMenuItem options=new ToolStripMenuItem("&Options");
			options.DropDownItems.Add("&Options...",null,delegate { showoptions(); });
			menu.Items.Add(file);
			// the tests open the options through item 1 of MainMenuStrip, so keep File first and
			// Options second
			menu.Items.Add(options);
			// docking goes from the last control added to the first
			Controls.Add(picture);
			Controls.Add(grid);
			Controls.Add(menu);
			MainMenuStrip=menu;
			showsimulation();
		}

		// shows the simulation's parameters, and redraws at each change of them
		private void showsimulation()
		{
			// the grid does not tell of an edit whose value reads back otherwise, as Beta's does
			foreach(PropertyDescriptor p in TypeDescriptor.GetProperties(sim))
				p.AddValueChanged(sim,delegate { redraw(); grid.Refresh(); });
			// the handlers are attached before the grid shows the simulation, so the first edit
			// already redraws
			grid.SelectedObject=sim;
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

		private void showoptions()
		{
			using(Form dialog=new Form())
			{
				PropertyGrid optionsgrid=new PropertyGrid();
				optionsgrid.Dock=DockStyle.Fill;
				optionsgrid.SelectedObject=Options.Default;
				dialog.Text="Options";
				dialog.Controls.Add(optionsgrid);
				dialog.ShowDialog(this);
			}
			// a new simulation reads the options, and the parameters kept
			keepparameters();
			// the old simulation's handlers stay on it, and only the new one is shown
			sim=new NLSSimulation();
			showsimulation();
		}

		// copies the current parameters into the NLS settings
		private void keepparameters()
		{
			NLS.Default.radius=sim.Radius;
			NLS.Default.D=sim.D;
			NLS.Default.lambda1=sim.Lambda1;
			NLS.Default.lambda2=sim.Lambda2;
			NLS.Default.beta=sim.Beta;
			NLS.Default.alpha=sim.Alpha;
			// bccc is the sum of all four elements
			NLS.Default.beta1=sim.bccc-sim.baac-sim.baca-sim.bcaa;
			// e.g. bccc 3 with baac 0.5, baca 0.25 and bcaa 0.75 stores beta1 as 1.5
			NLS.Default.beta2=sim.baac;
			NLS.Default.beta3=sim.baca;
			NLS.Default.beta4=sim.bcaa;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// the options are saved always, the parameters only when savesettings is set
			Options.Default.Save();
			if(Options.Default.savesettings)
			{
				// the settings hold only what was last copied, so copy before saving
				keepparameters();
				NLS.Default.Save();
			}
			base.OnFormClosed(e);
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
