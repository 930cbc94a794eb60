/*
 * Implements a settings tab that hosts an embedded page and points it at a remote catalog address.
 * On first load, the tab attaches an async handler to JnF9. Each time that handler runs, it
 * creates the hosted page if none exists yet and docks it into the tab. It then builds a query
 * string from the build, the client size, the language, a timestamp and an optional dark style,
 * and loads the address. Dispose releases the hosted page before the base class cleans up.
 */
namespace fz3
{
	using System;
	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading.Tasks;
	using System.Windows.Forms;
	using BFPublicEnums = ElvoRio.BFPublicEnums;

	public class OurAppsSettingsTab : mjbn.LjbE.zngW
	{
		public OurAppsSettingsTab()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Runs the same layout setup as the default constructor, then stores tt in Rngm.
		/// </summary>
		public OurAppsSettingsTab(BFPublicEnums.LinkTagID tt)
		{
			InitializeComponent();
			Rngm = tt;
		}

		public override object PageTextLangKey
		{
			get
			{
				return ijx.Vj8.Key.BFFormSettings_Controls_tabOurApps;
			}
		}

		public override TIkc.AIkn MnhI
		{
			get
			{
				return EIkN.lIkR.HEqD.zEqC();
			}
		}

		/// <summary>
		/// Returns true only when wIf7() differs from AppConstants.jdy and PnDx() returns false; if
		/// either check fails, the tab reports that it is not needed.
		/// </summary>
		public override bool HandlerIsTabNeeded()
		{
			if (qngO().wIf7() != Jd3.AppConstants.jdy)
			{
				if (!tImF.GImg.RImD.PnDx())
				{
					return true;
				}
			}
			return false;
		}

		public override AEn9.nEnA.GnF5 HandlerFeatureInUseCheck()
		{
			return AEn9.nEnA.GnF5.None;
		}

		/// <summary>
		/// Subscribing here ties content loading to each raise of JnF9 rather than to construction.
		/// </summary>
		public override void HandlerOnLoadCalledOnce()
		{
			try
			{
				JnF9 += EventHandlerPageSelectedAsync;
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
			}
		}

		private async Task EventHandlerPageSelectedAsync()
		{
			try
			{
				// The page is created once, on the first raise, and then reused; later raises only
				// rebuild the query and reload.
				if (ourAppsPage == null)
				{
					hIql.gIaz document = await hIql.gIaz.lIqI(BFMonitorScale, hIql.gIaz.gIqY(hIql.gIaz.bncM.All_Settings_OurApps), false, null);
					ourAppsPage = document;
					ourAppsPage.IIqD().Dock = DockStyle.Fill;
					ourAppsPage.IIqD().Location = Point.Empty;
					ourAppsPage.IIqD().TabIndex = 1;
					ourAppsPage.TurnOnHideWhenLoading();
					ourAppsPage.FIqN(true);
					ourAppsPage.iIqB(false);
					Controls.Add(ourAppsPage.IIqD());
				}
				// T3G turns these entries into the query appended to the base address; ts comes
				// from the current UTC ticks, so the query differs on every call.
				NameValueCollection nameValueCollection = new NameValueCollection();
				nameValueCollection.Add("opensource", "");
				nameValueCollection.Add("build", qngO().uIsc());
				nameValueCollection.Add("columns", o5T.t5X.e52((int)oIRR.hIR9.tIRZ(), null));
				NameValueCollection s = nameValueCollection;
				string name2 = "rowsorder";
				int val2 = ourAppsPage.IIqD().ClientSize.Width;
				s.Add(name2, o5T.t5X.e52(val2, null));
				NameValueCollection t = nameValueCollection;
				string name3 = "rowsorder";
				int val3 = ourAppsPage.IIqD().ClientSize.Height;
				t.Add(name3, o5T.t5X.e52(val3, null));
				nameValueCollection.Add("preferredlang", qngO().bIs1().aId0());
				NameValueCollection u = nameValueCollection;
				string name4 = "ts";
				DateTime utcNow = DateTime.UtcNow;
				long val4 = utcNow.Ticks;
				u.Add(name4, G3e.r3p.c3a(val4, null));
				// The style entry is added only when the resolved theme is Dark.
				if (BFPublicEnums.BFColourControlsThemeEnum.Dark == kW4.DWL.ThemeMode(BFPublicEnums.BFColourControlsThemeEnum.AutomaticDetection))
				{
					nameValueCollection.Add("style", "o365");
				}
				// Stop runs before LoadUrl so that any load still in progress is halted before the
				// new address is requested.
				ourAppsPage.Stop();
				ourAppsPage.LoadUrl("https://apps-catalog.example/Client/OurApps" + K3x.Q38.T3G(nameValueCollection));
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
			}
		}

		/// <summary>
		/// The hosted page is disposed and cleared whatever the disposing flag says; any exception
		/// is logged and not rethrown.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				ourAppsPage?.Dispose();
				ourAppsPage = null;
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				dITI.wITl.VITc("", ex, BFPublicEnums.BFLogModeEnum.InfoUnlessExceptionThenFail, BFPublicEnums.BFLogLevelEnum.L1_Important);
			}
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			Name = "fz5";
			Size = new Size(800, 608);
			ResumeLayout(false);
		}

		/// <summary>
		/// Null until the handler first runs, and reset to null in Dispose.
		/// </summary>
		private hIql.gIaz ourAppsPage;
		private IContainer components;
	}
}
