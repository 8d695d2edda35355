namespace NLS_Simulate.Properties
{
	// the default parameters of the simulation, read by NLSSimulation
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
	internal sealed class NLS : global::System.Configuration.ApplicationSettingsBase
	{
		private static NLS defaultInstance = ((NLS)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new NLS())));
		
		public static NLS Default {
			get {
				return defaultInstance;
			}
		}
		// particle radius in nm
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("250")]
		public double radius {
			get {
				return ((double)(this["radius"]));
			}
			set {
				this["radius"] = value;
			}
		}
		// wavelengths in nm
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("800")]
		public double lambda1 {
			get {
				return ((double)(this["lambda1"]));
			}
			set {
				this["lambda1"] = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("3400")]
		public double lambda2 {
			get {
				return ((double)(this["lambda2"]));
			}
			set {
				this["lambda2"] = value;
			}
		}
		// beam angles in degrees
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("15")]
		public double beta {
			get {
				return ((double)(this["beta"]));
			}
			set {
				this["beta"] = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("12.09")]
		public double alpha {
			get {
				return ((double)(this["alpha"]));
			}
			set {
				this["alpha"] = value;
			}
		}
		// orientation parameter
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0.5")]
		public double D {
			get {
				return ((double)(this["D"]));
			}
			set {
				this["D"] = value;
			}
		}
		// hyperpolarizability elements
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		public double beta1 {
			get {
				return ((double)(this["beta1"]));
			}
			set {
				this["beta1"] = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public double beta2 {
			get {
				return ((double)(this["beta2"]));
			}
			set {
				this["beta2"] = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public double beta3 {
			get {
				return ((double)(this["beta3"]));
			}
			set {
				this["beta3"] = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public double beta4 {
			get {
				return ((double)(this["beta4"]));
			}
			set {
				this["beta4"] = value;
			}
		}
		// wavenumbers in cm-1 of lambda1 and of the sum frequency
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("12500")]
		public double w1 {
			get {
				return ((double)(this["w1"]));
			}
			set {
				this["w1"] = value;
			}
		}
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("15441")]
		public double w3 {
			get {
				return ((double)(this["w3"]));
			}
			set {
				this["w3"] = value;
			}
		}
	}
}
