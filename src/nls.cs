/*
 * Simulates four scattering-intensity traces against angle from parameters loaded from settings,
 * one for each column saveFile writes (ppp, ssp, sps, pss). The constructor turns the defaults
 * into the b coefficients, wavevectors and radian angles, then calls calculate to fill the four
 * Waves. At each angle, calculate passes the b values through M1beta, then M2chi (radial factors
 * F1 and F2 of qr), then M3gamma (angular projection), and squares each component. Every property
 * setter changes its state and then recomputes all traces, so Traces always matches the current
 * parameters.
 */
using System;
using System.Windows.Forms;
using NLS_Simulate.Properties;

namespace NLS_Simulate
{
	class NLSSimulation
	{
		private int npts=Options.Default.nmpoints;
		private double r=NLS.Default.radius;
		private Wave[] INL;
		// default parameters from file
		private double[] b;
		private double w1=NLS.Default.w1;
		private double w3=NLS.Default.w3;
		private double Dpar=NLS.Default.D;
		private double k0,k1,k2,alpha,beta,angrange;
		private bool zoomangles=Options.Default.zoomangles;
		
		public NLSSimulation()
		{
			b=new double[4];
			b[0]=NLS.Default.beta1;
			b[1]=NLS.Default.beta2;
			b[2]=NLS.Default.beta3;
			b[3]=NLS.Default.beta4;
			// k0 is k1 plus k2; the Lambda setters keep this sum.
			k0=(2*Math.PI) * (1/NLS.Default.lambda1 + 
							  1/NLS.Default.lambda2);
			k1=(2*Math.PI) * (1/NLS.Default.lambda1);
			k2=(2*Math.PI) * (1/NLS.Default.lambda2);
			alpha=NLS.Default.alpha * Math.PI/180; // in degs
			beta=NLS.Default.beta * Math.PI/180;			
			calculate();
		}
		
		private void calculate()
		{
			INL=new Wave[4];
			if(zoomangles)
				angrange=Math.Min(180, 360/Math.PI 
								  * Math.Asin(Math.Min(1,(4/(k0*r)))));
			else
				angrange=180;
			for(int i=0;i<4;i++)
			{
				INL[i]=new Wave(npts);
				INL[i].X0=-angrange;
				// With this step, the last of npts points is X0+(npts-1)·DX, which is +angrange.
				INL[i].DX=2*angrange/(npts-1);
			}
			// Reading Data runs Wave.wavestats, which rebuilds XX from the X0 and DX just set; XX
			// is read right after this.
			for(int i=0;i<INL[0].Data.Length;i++)
			{
				double th=INL[0].XX[i];
				double theta=th*Math.PI/180;
				double qr=qrval(theta);
				// M1beta does not depend on theta but is rebuilt at every point.
				double[] t=M3gamma(theta,M2chi(qr,M1beta()));
				INL[0].Data[i]=t[0]*t[0];
				INL[1].Data[i]=t[1]*t[1];
				INL[2].Data[i]=t[2]*t[2];
				INL[3].Data[i]=t[3]*t[3];
			}			
		}

		private double[] M1beta()
		{
			double[] nbeta=new double[4];
			nbeta[0]=(5*Dpar-3)*b[0];
			nbeta[1]=2*b[1]+(1-Dpar)*b[0];
			nbeta[2]=2*b[2]+(1-Dpar)*b[0];
			nbeta[3]=2*b[3]+(1-Dpar)*b[0];
			return nbeta;
		}

		private double[] M2chi(double qr, double[] chi)
		{
			double[] nchi=new double[4];
			nchi[0]=(2*F1(qr)-5*F2(qr))*chi[0];
			nchi[1]=(F2(qr))*chi[0]+2*F1(qr)*chi[1];
			nchi[2]=(F2(qr))*chi[0]+2*F1(qr)*chi[2];
			nchi[3]=(F2(qr))*chi[0]+2*F1(qr)*chi[3];
			return nchi;
		}
		private double[] M3gamma(double theta,double[] gamma)
		{
			double[] ngamma=new double[4];
			ngamma[1]=Math.Cos(theta/2-alpha)*gamma[1];
			ngamma[2]=Math.Cos(theta/2-alpha+beta)*gamma[2];
			ngamma[3]=Math.Cos(theta/2)*gamma[3];
			// This term uses ngamma[1..3], so those three must be assigned first.
			ngamma[0]=Math.Cos(theta/2)*Math.Cos(theta/2-alpha)*Math.Cos(theta/2-alpha+beta)*gamma[0]
				+Math.Cos(theta-alpha+beta)*ngamma[1]
					+Math.Cos(theta-alpha)*ngamma[2]
					+Math.Cos(beta)*ngamma[3];
			return ngamma;
		}
		
		private double qrval(double theta)
		{
			// qr is |2·k0·r·sin(θ/2)| and is zero at θ=0.
			return Math.Abs(2*k0*Math.Sin(theta/2)*r);
		}
		
		private double F1(double qr)
		{
			// At qr=0 this returns 0, which avoids dividing by zero.
			if(qr==0) 
				return 0;
			return 2*Math.PI * (Math.Sin(qr)/(qr*qr) - Math.Cos(qr)/qr);
		}
		
		private double F2(double qr)
		{
			if(qr==0) 
				return 0;
			return 4*Math.PI *(3*Math.Sin(qr)/(qr*qr*qr*qr)
							   -3*Math.Cos(qr)/(qr*qr*qr)
							   -Math.Sin(qr)/(qr*qr));
		}
		public void saveFile(string f)
		{
			// save the current waves as an ASCII file
			// for analysis by other programs
			var s=new System.Text.StringBuilder();
			s.AppendLine("theta Ippp Issp Isps Ipss");
			double[] xx=INL[0].XX;
			double[] ppp=INL[0].Data;
			double[] ssp=INL[1].Data;
			double[] sps=INL[2].Data;
			double[] pss=INL[3].Data;
			for(int i=0;i<ppp.Length;i++)
				s.AppendLine( xx[i]+" "+ppp[i]+" "+ssp[i]+" "+sps[i]+" "+pss[i] );
			// The StreamWriter replaces any existing file at f with the header and one row per
			// angle.
			using(System.IO.StreamWriter writer=new System.IO.StreamWriter(f))
				writer.Write(s.ToString());
		}
		private double alphafrombeta()
		{
			// calculate alpha from beta
			// only makes sense if k1 < k0
			return Math.Asin( Math.Sin(beta)*this.k1/this.k0 );
		}
		// public interface
		public Wave[] Traces
		{
			get {return INL;}
		}
		public double Radius
		{
			get {return r;}
			set {r=value;
				calculate();
			}
		}
		public double D
		{
			get {return Dpar;}
			set {Dpar=value;
				calculate();}
		}
		public double Lambda1
		{
			get {return 2*Math.PI/k1;}
			// Only k1 changes here; k0 is rebuilt as the sum and the traces are recomputed.
			set {k1=(2*Math.PI)/value;
				k0=k1+k2;
				calculate();
			}
		}
		public double Lambda2
		{
			get {return 2*Math.PI/k2;}
			set {k2=(2*Math.PI)/value;
				k0=k1+k2;
				calculate();
			}
		}
		public double Alpha
		{
			get {return alpha*180/Math.PI;}
		}
		public bool Zoom
		{
			get {return zoomangles;}
			set {zoomangles=value;
				calculate();}
		}
		public double Beta
		{
			get {return beta*180/Math.PI;}
			set {beta=Math.PI*value/180;
				alpha=alphafrombeta();
				calculate();}
		}

		public double bccc
		{
			get {return b[0]+b[1]+b[2]+b[3];}
			set {
				// The setter puts the change into b[0] so the four coefficients add up to value.
				b[0]=value-b[1]-b[2]-b[3];
				calculate();
			}
		}
		public double baac
		{
			get {
				return b[1];
			}
			set {
				// The sum stays fixed. For example, with b=[1,2,0,0], setting baac to 3 gives
				// b[0]=1+2-3=0, and the sum is still 3.
				b[0]=b[0]+b[1]-value;
				b[1]=value;
				calculate();
			}
		}
		public double baca
		{
			get {return b[2];}
			set {
				b[0]=b[0]+b[2]-value;
				b[2]=value;
				calculate();
			}
		}
		public double bcaa
		{
			get {return b[3];}
			set {
				b[0]=b[0]+b[3]-value;
				b[3]=value;
				calculate();
			}
		}
	}
}
