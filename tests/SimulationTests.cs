using System.Drawing;
using Xunit;
using NLS_Simulate;

// the tests share Options.Default and NLS.Default, so they run one at a time
[assembly: CollectionBehavior(DisableTestParallelization=true)]

public class SimulationTests
{
	[Fact]
	public void ZoomNarrowsTheAnglesAsTheRadiusGrows()
	{
		NLSSimulation sim=new NLSSimulation();
		sim.Zoom=true;
		sim.Radius=250; // 4/(k0*r) above 1: the whole range
		Assert.Equal(-180,sim.Traces[0].X0,6);
		sim.Radius=1000;
		Assert.Equal(-48.70,sim.Traces[0].X0,2);
		Assert.Equal(48.70,sim.Traces[3].X9,2);
		sim.Zoom=false;
		Assert.Equal(180,sim.Traces[0].X9,6);
	}

	[Fact]
	public void ElementSettersKeepTheOthers()
	{
		NLSSimulation sim=new NLSSimulation();
		sim.baac=0.5;
		sim.baca=0.25;
		sim.bccc=3;
		Assert.Equal(0.5,sim.baac);
		Assert.Equal(0.25,sim.baca);
		sim.bcaa=0.75;
		sim.baac=1;
		// bccc stays 3 as the elements change, so the first element takes up the difference
		Assert.Equal(3,sim.bccc,12);
		Assert.Equal(0.75,sim.bcaa);
	}

	[Fact]
	public void WaveXXFollowsX0AndDX()
	{
		Wave w=new Wave(5);
		w.X0=-10;
		w.DX=5;
		// X9 is X0+DX*(n-1): -10+5*4 = 10
		Assert.Equal(10,w.X9);
		Assert.Equal(new double[]{-10,-5,0,5,10},w.XX);
	}

	[Fact]
	public void GraphDrawsTheTracesAtTheSizeSet()
	{
		Wave w=new Wave(3);
		w.X0=-10;
		w.DX=10;
		w.Data=new double[]{1,1,1};
		Graph g=new Graph();
		g.Width=300;
		g.Height=200;
		g.Traces=new Wave[]{w};
		Bitmap image=(Bitmap)g.Image;
		Assert.Equal(new Size(300,200),image.Size);
		// the flat trace runs along the top of the plot, in the ppp colour
		Assert.Equal(Color.Blue.ToArgb(),image.GetPixel(75,40).ToArgb());
	}

	[Fact]
	public void NoSpikeAtThetaZero()
	{
		int points=Options.Default.nmpoints;
		// 101 points from -180 to 180 lie 3.6 degrees apart, so theta 0 is point 50
		Options.Default.nmpoints=101;
		NLSSimulation sim;
		try
		{
			sim=new NLSSimulation();
		}
		finally
		{
			// the simulation reads nmpoints only when built, so restore it even if that throws
			Options.Default.nmpoints=points;
		}
		sim.Zoom=false; // theta = 0 is point 50
		foreach(Wave w in sim.Traces)
		{
			Assert.True(w.Data[50]<=w.Data[49]);
			Assert.True(w.Data[50]<=w.Data[51]);
		}
	}
}
