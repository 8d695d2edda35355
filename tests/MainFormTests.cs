/*
 * Drives the main form through its property grid, menu and picture box, checking redraws, saved
 * traces, the options dialog's rebuild and what closing stores. Tests that change stored settings
 * run inside keepingsettings, which records each setting first and writes it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using NLS_Simulate;
using NLS_Simulate.Properties;

public class MainFormTests
{
	// types a value into the named row of the form's property grid
	static void edit(MainForm form,string name,string text)
	{
		// The grid's rows form a tree; climbing to the root lets the search below reach every row,
		// not only the selected row's branch.
		GridItem item=grid(form).SelectedGridItem;
		while(item.Parent!=null)
			item=item.Parent;
		item=rows(item).First(r => r.Label==name);
		// Mono's grid answers false where the value reads back otherwise, though it set it
		item.GetType().GetMethod("SetValue").Invoke(item,new object[]{text,null});
	}

	static IEnumerable<GridItem> rows(GridItem item)
	{
		// Depth first: the row itself, then each child's rows in turn, so category headers and
		// nested rows are all searched.
		return new[]{item}.Concat(item.GridItems.Cast<GridItem>().SelectMany(rows));
	}

	static PropertyGrid grid(MainForm form)
	{
		return form.Controls.OfType<PropertyGrid>().Single();
	}

	static byte[] shown(MainForm form)
	{
		MemoryStream s=new MemoryStream();
		// The image is compared as PNG bytes, so any changed pixel gives a different array.
		form.Controls.OfType<PictureBox>().Single().Image.Save(s,ImageFormat.Png);
		return s.ToArray();
	}

	// runs a test that changes the settings, then saves back what it found
	static void keepingsettings(Action test)
	{
		ApplicationSettingsBase[] all={NLS.Default,Options.Default};
		Dictionary<SettingsProperty,object> found=new Dictionary<SettingsProperty,object>();
		foreach(ApplicationSettingsBase s in all)
		{
			// Reloading first records the stored values, not changes left in memory by an earlier
			// test.
			s.Reload();
			foreach(SettingsProperty p in s.Properties)
				found[p]=s[p.Name];
		}
		try
		{
			test();
		}
		finally
		{
			// Runs even when the test fails, writing each recorded value back and saving it.
			foreach(ApplicationSettingsBase s in all)
			{
				foreach(SettingsProperty p in s.Properties)
					s[p.Name]=found[p];
				s.Save();
			}
		}
	}

	// shows the form, lets the user work in it, and closes it
	static void session(Action<MainForm> work)
	{
		using(MainForm form=new MainForm())
		{
			form.Show();
			work(form);
			// Close runs OnFormClosed, which saves the options and, when savesettings is set, the
			// parameters too.
			form.Close();
		}
	}

	[Fact]
	public void AnEditRedrawsTheGraph()
	{
		using(MainForm form=new MainForm())
		{
			byte[] before=shown(form);
			edit(form,"Beta","30");
			Assert.Equal(30,((NLSSimulation)grid(form).SelectedObject).Beta,10);
			Assert.NotEqual(before,shown(form));
		}
	}

	[Fact]
	public void SavedTracesAreTheOnesShown()
	{
		using(MainForm form=new MainForm())
		{
			edit(form,"Radius","500");
			NLSSimulation sim=(NLSSimulation)grid(form).SelectedObject;
			string f=Path.GetTempFileName();
			sim.saveFile(f);
			string[] lines=File.ReadAllLines(f);
			File.Delete(f);
			Assert.Equal("theta Ippp Issp Isps Ipss",lines[0]);
			Assert.Equal(Options.Default.nmpoints+1,lines.Length);
			for(int i=1;i<lines.Length;i++)
			{
				double[] v=lines[i].Split(' ').Select(double.Parse).ToArray();
				Assert.Equal(sim.Traces[0].XX[i-1],v[0],10);
				for(int j=0;j<4;j++)
					Assert.Equal(sim.Traces[j].Data[i-1],v[j+1],10);
			}
		}
	}

	[Fact]
	public void OptionsRecomputeWithTheEditedParameters()
	{
		keepingsettings(() => session(form =>
		{
			edit(form,"Radius","1000");
			Options.Default.nmpoints=51;
			Options.Default.zoomangles=false;
			// the options window closes as soon as it shows
			Timer close=new Timer();
			// The tick is handled inside the modal dialog's own message loop, so it closes the
			// dialog and lets PerformClick below return.
			close.Tick+=delegate
			{
				close.Stop();
				Application.OpenForms.Cast<Form>().Single(f => f.Modal).Close();
			};
			close.Start();
			ToolStripMenuItem options=(ToolStripMenuItem)form.MainMenuStrip.Items[1];
			// Opens Options...; afterwards the form keeps the radius and builds a new simulation
			// from the settings.
			options.DropDownItems[0].PerformClick();
			NLSSimulation sim=(NLSSimulation)grid(form).SelectedObject;
			Assert.Equal(1000,sim.Radius);
			Assert.Equal(51,sim.Traces[0].Data.Length);
			Assert.Equal(-180,sim.Traces[0].X0,6);
		}));
	}

	[Fact]
	public void ClosingSavesTheParametersOnlyWhenAsked()
	{
		keepingsettings(() =>
		{
			Options.Default.savesettings=true;
			NLSSimulation sim=null;
			session(form =>
			{
				edit(form,"Radius","400");
				edit(form,"Beta","30");
				edit(form,"baac","0.5");
				sim=(NLSSimulation)grid(form).SelectedObject;
			});
			NLS.Default.Reload();
			Options.Default.Reload();
			Assert.True(Options.Default.savesettings);
			Assert.Equal(400,NLS.Default.radius);
			Assert.Equal(30,NLS.Default.beta,10);
			Assert.Equal(sim.Alpha,NLS.Default.alpha,10);
			// With elements 1, 0, 0, 0, bccc is 1 and stays so when baac is set, so beta1 is saved
			// as 1 − 0.5 − 0 − 0 = 0.5.
			Assert.Equal(0.5,NLS.Default.beta1,10);
			Assert.Equal(0.5,NLS.Default.beta2,10);
			Options.Default.savesettings=false;
			// With savesettings off, closing still saves the options but not this radius, so 400
			// reads back.
			session(form => edit(form,"Radius","300"));
			NLS.Default.Reload();
			Options.Default.Reload();
			Assert.Equal(400,NLS.Default.radius);
			Assert.False(Options.Default.savesettings);
		});
	}
}
