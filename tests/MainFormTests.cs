using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using NLS_Simulate;

public class MainFormTests
{
	// types a value into the named row of the form's property grid
	static void edit(MainForm form,string name,string text)
	{
		GridItem item=grid(form).SelectedGridItem;
		while(item.Parent!=null)
			item=item.Parent;
		item=rows(item).First(r => r.Label==name);
		object[] args={text,null};
		Assert.True((bool)item.GetType().GetMethod("SetValue").Invoke(item,args));
	}

	static System.Collections.Generic.IEnumerable<GridItem> rows(GridItem item)
	{
		return new[]{item}.Concat(item.GridItems.Cast<GridItem>().SelectMany(rows));
	}

	static PropertyGrid grid(MainForm form)
	{
		return form.Controls.OfType<PropertyGrid>().Single();
	}

	static byte[] shown(MainForm form)
	{
		MemoryStream s=new MemoryStream();
		form.Controls.OfType<PictureBox>().Single().Image.Save(s,ImageFormat.Png);
		return s.ToArray();
	}

	[Fact]
	public void AnEditRedrawsTheGraph()
	{
		using(MainForm form=new MainForm())
		{
			byte[] before=shown(form);
			edit(form,"Radius","1000");
			Assert.Equal(1000,((NLSSimulation)grid(form).SelectedObject).Radius);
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
}
