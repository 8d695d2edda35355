using System;
using System.Drawing;
using System.Windows.Forms;
using NLS_Simulate.Properties;
namespace NLS_Simulate
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class Options : global::System.Configuration.ApplicationSettingsBase
	{
		private static Options defaultInstance = ((Options)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Options())));
		
		public static Options Default {
			get {
				return defaultInstance;
			}
		}
		
		// savesettings is either true or false
		// default setting is false
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool savesettings {
			get {
				return ((bool)(this["savesettings"]));
			}
			set {
				this["savesettings"] = value;
			}
		}

		// zoom angles controls the range of scattering angles, theta
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool zoomangles {
			get {
				return ((bool)(this["zoomangles"]));
			}
			set {
				this["zoomangles"] = value;
			}
		}
		// number of points in each simulated trace
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("100")]
		public int nmpoints {
			get {
				return ((int)(this["nmpoints"]));
			}
			set {
				this["nmpoints"] = value;
			}
		}
	}
	// a Wave is a collection of data with both x and y values
	// the XX array is stored with a starting value and an increment DX
	// so it has been optimized for graphing, when we don't need each point
	// to be stored along XX
	class Wave
	{
		private double startx;
		private double incrx=1;
		private int npts;
		private double[] data;
		private double max,min; // statistics on the wave, that only recalculate
				// if the data changes
		private double[] xwave; // xwave gets changed by startx, incrx, and npts
								// xwave only gets calculated when the wave is requested
		public Wave(int number)
		{
			npts=number;
			data=new double[npts];
			// A new wave starts at x=-3 with step 1 until X0 and DX are set.
			startx=-3;
			for(int i=0;i<npts;i++)
			{
				data[i]=0;
			}
			// This runs once so max, min and xwave are valid before any getter. With zero points,
			// max stays -1e99 and min stays 1e99.
			wavestats();
		}
		/// <summary>
		/// Recomputes max, min and xwave on every call. The X0, DX, Data, Max and Min getters call
		/// it, but the setters do not.
		/// </summary>
		private void wavestats()
		{
			max=-1e99;
			min=1e99;
			// calculate statistics 
			foreach(double a in data)
			{
				if(a>max) max=a;
				if(a<min) min=a;
			}
			// reset xwave
			xwave=new double[data.Length];
			for(int i=0;i<data.Length;i++)
			{
				// For example, startx -180 and incrx 3.6 give -180, -176.4, -172.8 and so on.
				xwave[i]=startx+i*incrx;
			}
		}
		// public interface
		public double X0
		{
			get {wavestats();return startx;}
			// Setting X0 or DX leaves XX stale until one of the refreshing getters runs.
			set {startx=value;}
		}
		public double DX
		{
			get {wavestats();return incrx;}
			set {incrx=value;}
		}
		// data is the main point storage.
		// xx is calculated from the rest of the things, so it's only accessible
		// from GET
		public double[] XX
		{
			get {
				// Returns the array last built by wavestats. Read Data, X0, DX, Max or Min first
				// so it matches the current X0 and DX.
				return xwave;
			}
		}
		public double[] Data
		{
			// Returns the live array, so writes into it show up at the next Max or Min read.
			get {wavestats();return data;}
			// A new array reaches XX, Max and Min only at the next refreshing getter, and xwave
			// then takes the new length.
			set {data=value;}
		}
		public double X9
		{
			// This is the last x value. For example, X0 -180 with 100 points and DX 360/99 gives
			// 180.
			get {return X0+DX*(Data.Length-1); }
		}
		public double Max
		{
			get {wavestats();return max;}
		}
		public double Min
		{
			get {wavestats();return min;}
		}
	}
	class Graph
	{ // hold the current graph, thus not requiring the display area
	  // to updated it
		private System.Drawing.Image picture;
		// default values
		private static int axislinethick=3;
		private static int axismargin=40;
		private static Color axiscolor=Color.Black;
		private static Color[] curvecolors=
			{ Color.Blue,Color.Red,Color.Green,Color.Black};
		private static int curvelinewidth=3;
		private static Color gridcolor=Color.Gray;
		private static int gridwidth=2;
		
		private Wave[] w;
		
		private int width=50;
		private int height=50;
		/// <summary>
		/// polstring and thebrush have four entries and are indexed directly by trace number, so
		/// labelled plots need at most four traces.
		/// </summary>
		private string[] polstring=new string[]{"ppp","ssp","sps","pss"};
		private Brush[] thebrush=new Brush[]{Brushes.Blue,Brushes.Red,
											Brushes.Green,Brushes.Black};
		private double[] xticks=new double[]{-180,-150,-120,-90,-60,-30,
											 0,30,60,90,120,150,180};
		private double[] yticks=new double[]{0,1,2,3,4,5,6,7,8,9,10};
		private int ny=5;
		
		public Graph()
		{
			// drawcurves reads w[0], so this array must never be empty.
			w=new Wave[1]; // make sure the graph always has some set of waves.
			w[0]=new Wave(100);
			redraw();
		}
		// public interface
		public Wave[] Traces
		{
			get {return w;}
			set {w=value; redraw();}
		}
		public int Width
		{
			get {return width;}
			set {width=value; redraw();}
		}
		public int Height
		{
			get {return height;}
			set {height=value; redraw();}
		}
		public Image Image
		{
			get { return picture;}
		}
		public void redraw() 
		{
			// create new picture
			picture = new Bitmap(width,height);
			Graphics gr = Graphics.FromImage(picture);
			// create a picture of width x height
			// the margin between the plot and the image border is a setting
			// create the image in memory
			gr.Clear(Color.White);
			drawaxes(picture,gr);
			drawcurves(picture,gr);
			// do not set or use gr outside this function!
		}
		
		// private methods
		private void drawaxes(Image pic, Graphics a)
		{
			Pen blackpen=new Pen(axiscolor, axislinethick);
			a.DrawRectangle(blackpen, axismargin, axismargin, 
			              pic.Width-2*axismargin, pic.Height-2*axismargin);
		}
		
		private void drawcurves(Image pic, Graphics a)
		{
			// determine the scaling factors
			double sf=1d;
			double sfx=1d;
			// we need to find the global max and min of all the traces
			double minX=w[0].X0;
			double maxX=w[0].X9;
			// minY and maxY start at 0, so the vertical range always includes zero.
			double minY=0;
			double maxY=0;
			foreach(Wave trace in w)
			{
				if(trace.Max>maxY) maxY=trace.Max;
				if(trace.Min<minY) minY=trace.Min;
				if(trace.X0 < minX) minX=trace.X0;
				if(trace.X0 > maxX) maxX=trace.X0;
			}
			// All-zero data would make maxY-minY zero and divide by zero in sf, so 1 is used
			// instead.
			if(maxY==0) maxY=1;
			sf=(pic.Height-2*axismargin)/(maxY-minY);
			sfx=(pic.Width-2*axismargin)/(maxX-minX);
			
			foreach(double tick in xticks)
			{
				// The strict comparison skips ticks that fall on the frame edges.
				if(tick>minX && tick < maxX)
					a.DrawLine(new Pen(gridcolor,gridwidth),
						axismargin+(int)((tick-minX)*sfx),
						pic.Height-axismargin,
						axismargin+(int)((tick-minX)*sfx),
						axismargin);
			}
			yticks=new double[ny];
			for(int i=0;i<ny;i++)
			{
				// Ticks sit at fractions 0, 1/ny, up to (ny-1)/ny of the range. With ny 5, minY 0
				// and maxY 10 they are 0, 2, 4, 6, 8, and the check below drops the one at minY.
				yticks[i]=minY*(1-(1d/ny)*i)+(1d/ny)*i*maxY;
			}
			foreach(double tick in yticks)
			{
				if(tick>minY && tick < maxY)
					a.DrawLine(new Pen(gridcolor,gridwidth),
						axismargin,
						pic.Height-axismargin-(int)((tick-minY)*sf),
						pic.Width-axismargin,
						pic.Height-axismargin-(int)((tick-minY)*sf));
			}
			for(int j=0;j<w.Length;j++)
			{
				// Colors are picked modulo the array length, so extra traces reuse them.
				Pen linepen=new Pen(curvecolors[j % curvecolors.Length],
									curvelinewidth);
				Point[] throughpoints=new Point[w[j].Data.Length];
				for(int i=0;i<w[j].Data.Length;i++)
				{
					// Image y grows downward, so the data value is subtracted from the bottom edge
					// of the plot area.
					throughpoints[i]=
						new System.Drawing.Point(
							axismargin+(int)Math.Round((w[j].XX[i]-minX)*sfx),
							pic.Height-axismargin
							-(int)Math.Round((w[j].Data[i]-minY)*sf));
				}
				a.DrawLines(linepen,throughpoints);
				// draw polarizations
				a.DrawString(polstring[j],new Font(FontFamily.GenericSansSerif,16),
								thebrush[j],axismargin+5,axismargin+5+20*j);
			}
			// draw zeros
			a.DrawLine(new Pen(gridcolor,gridwidth),
				axismargin+(int)Math.Round((0-minX)*sfx),
				pic.Height-axismargin,
				axismargin+(int)Math.Round((0-minX)*sfx),
				axismargin);
			a.DrawLine(new Pen(gridcolor,gridwidth),
				axismargin,
				pic.Height-axismargin-(int)Math.Round((0-minY)*sf),
				pic.Width-axismargin,
				pic.Height-axismargin-(int)Math.Round((0-minY)*sf));
			// draw labels
			// xaxis
			StringFormat thestring=new StringFormat();
			thestring.Alignment=StringAlignment.Center;
			thestring.LineAlignment=StringAlignment.Near;
			a.DrawString(""+Math.Round(minX),
						 new Font(FontFamily.GenericSansSerif,16),
						 	Brushes.Black,
							axismargin,pic.Height-axismargin,
							thestring);
			a.DrawString(""+Math.Round(maxX),
						 new Font(FontFamily.GenericSansSerif,16),
						 	Brushes.Black,
							pic.Width-axismargin,pic.Height-axismargin,
							thestring);
			a.DrawString("Scattering angle",
						 new Font(FontFamily.GenericSansSerif,16),
						 	Brushes.Black,
							pic.Width/2,pic.Height-axismargin,
							thestring);
			// y-axis
			thestring.Alignment=StringAlignment.Far;
			thestring.LineAlignment=StringAlignment.Center;
			a.DrawString(""+Math.Round(minY),
						 new Font(FontFamily.GenericSansSerif,16),
						 	Brushes.Black,
							axismargin,pic.Height-axismargin,
							thestring);
			a.DrawString(""+Math.Round(maxY),
						 new Font(FontFamily.GenericSansSerif,16),
						 	Brushes.Black,
							axismargin,axismargin,
							thestring);
			thestring.Alignment=StringAlignment.Center;
			thestring.LineAlignment=StringAlignment.Far;
			// After a -90 degree rotation a point (x,y) lands at (y,-x). So (-Height/2,
			// axismargin) puts the label at the left margin, halfway down, reading bottom to top.
			a.RotateTransform(-90);
			a.DrawString("Intensity",
						 new Font(FontFamily.GenericSansSerif,16),
						 	Brushes.Black,
							-pic.Height/2,axismargin,
							thestring);
			
			
		}
		
			
	}
}
