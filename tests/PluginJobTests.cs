// One test a job of the plug-in, called through IBdgPlugin as its host calls it.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI;
using Xunit;

namespace OWBBridge.Tests
{
	/// <summary>
	/// Each test builds its own Env and drives the plug-in through IBdgPlugin. Script lists, in
	/// order, the wizard pages, message boxes and dialogs the test expects and what to do on each.
	/// s.AssertDone() is called inside the using block, and the results are checked after it.
	/// </summary>
	public class PluginJobTests
	{
		/// <summary>
		/// GetProviders shows only the file chooser here. Pressing Finish on it ends the wizard,
		/// and the chosen file's databases are written under /Root/CWM_File in the XmlDocument
		/// passed in.
		/// </summary>
		[Fact]
		public void GetProvidersListsTheDatabasesOfTheChosenFile()
		{
			Env env = new Env();
			XmlDocument tree = new XmlDocument();
			string label = null;
			// The label can only be read while its page is shown, so it is captured inside the
			// page action and compared after the using block.
			using (Script s = new Script().Page("XMLFileChooserPage", p => { label = Script.Find(p, "m_lbFileChooser").Text; Script.Set(p, "m_tbFileChooser", env.Cwm); Script.Press(p, "m_finishButton"); }))
			{
				// The connection string names the designer connection "Sales", and the test later
				// expects that name stored as ActiveConnection.
				Assert.True(env.Plugin.GetProviders(env.Designer, "DesignerConnection=Sales", tree));
				s.AssertDone();
			}
			// Only the localizer gives this label its text.
			Assert.Equal(ResourceMgr.GetLabel("ID_XMLFCP_LB_FILE"), label);
			Assert.Equal(env.Cwm, tree.SelectSingleNode("/Root/CWM_File/@value").Value);
			// The databases come back in the order SALES then STOCK, two entries, which matches
			// InfoProvidersCount just below.
			Assert.Equal(new[] { "SALES", "STOCK" }, tree.SelectNodes("/Root/CWM_File/Database/@name").Cast<XmlNode>().Select(n => n.Value));
			Assert.Equal(2, env.Plugin.InfoProvidersCount);
			Assert.Equal("Sales", env.Builder.ActiveProperties.ActiveConnection);

			// A connection the designer lacks: false before any wizard shows.
			Assert.False(env.Plugin.GetProviders(env.Designer, "DesignerConnection=Unknown", new XmlDocument()));
		}

		/// <summary>
		/// CWMFile and ActiveConnection are set before the call, and one Database provider is
		/// passed. The UMB_UI wizard here starts at the welcome page and shows no file or provider
		/// page.
		/// </summary>
		[Fact]
		public void BuildUniverseBuildsTheCheckedElementsOfOneDatabase()
		{
			Env env = new Env();
			env.Builder.ActiveProperties.CWMFile = env.Cwm;
			env.Builder.ActiveProperties.ActiveConnection = "Sales";
			ProviderCollection providers = new ProviderCollection();
			// Exactly one Database provider is accepted. The second half of the test shows that
			// two providers, or none, are refused.
			providers.Add(new Provider("Database", "SALES"));
			string subtitle = null;
			// CITY is unchecked in the element tree, so the CUSTOMERS table built below holds only
			// CUSTOMER_ID and NAME.
			using (Script s = new Script()
				.Next("BuildUniverseWelcomePage")
				.Page("BuildUniverseChooseElementsPage", p => { Script.Check(p, "m_tvCWM", false, "CITY"); Script.Press(p, "m_nextButton"); })
				.Page("BuildUniverseInformationPage", p => { Script.Set(p, "m_tbUniverseName", "Shop"); Script.Press(p, "m_nextButton"); })
				.Page("BuildUniverseResumePage", p => { subtitle = Script.Find(p, "m_subtitleLabel").Text; Script.Press(p, "m_finishButton"); }))
			{
				Assert.True(env.Plugin.BuildUniverse(tModePluginBuilder.UMB_UI, env.Designer, IntPtr.Zero, providers));
				s.AssertDone();
			}
			// The last page names the button it offers: Finish starts the build.
			Assert.Contains("click Finish", subtitle);
			// Both tables of SALES are present even though one column was left out. Only the
			// unchecked element is dropped.
			Assert.Equal(new[] { "CUSTOMERS", "ORDERS" }, env.Designer.Universes.Open(env.UnvFile("Shop")).Tables);
			Assert.Equal(new[] { "CUSTOMER_ID", "NAME" }, env.Objects("Shop", "CUSTOMERS"));
			Assert.Equal("ORDERS.AMOUNT", env.Object("Shop", "ORDERS", "AMOUNT").Select);
			Assert.Equal("Total amount of the order", env.Object("Shop", "ORDERS", "AMOUNT").Description);
			// The build also writes a reference file named database_universe, here SALES_Shop.xml,
			// under the configured ReferenceFilesPath. The update tests read that file back.
			Assert.True(File.Exists(Path.Combine(env.Builder.ActiveProperties.Configuration.ReferenceFilesPath, "SALES_Shop.xml")));

			// Two databases, or none: refused with a message before any wizard.
			providers.Add(new Provider("Database", "STOCK"));
			// Two message steps, one for each refused call, in call order: the multiple-provider
			// error first, then the no-provider error.
			using (Script s = new Script().Message().Message())
			{
				Assert.False(env.Plugin.BuildUniverse(tModePluginBuilder.UMB_UI, env.Designer, IntPtr.Zero, providers));
				Assert.False(env.Plugin.BuildUniverse(tModePluginBuilder.UMB_UI, env.Designer, IntPtr.Zero, new ProviderCollection()));
				s.AssertDone();
				Assert.Equal(new[] { ResourceMgr.ID_ERROR_MULTIINFOPROVIDER, ResourceMgr.ID_ERROR_INFOPROVIDER }, s.Messages);
			}
		}

		/// <summary>
		/// COMBuilder mode with a null provider collection presets nothing. The wizard therefore
		/// asks for the CWM file and the database itself, and STOCK is picked on the provider page.
		/// </summary>
		[Fact]
		public void BuildUniverseInBuilderModeWalksTheWholeWizard()
		{
			Env env = new Env();
			using (Script s = new Script()
				.Next("BuildUniverseWelcomePage")
				.Page("XMLFileChooserPage", p => { Script.Set(p, "m_tbFileChooser", env.Cwm); Script.Press(p, "m_nextButton"); })
				.Page("ProviderChooserPage", p => { Script.Check(p, "m_ProviderListControl", true, "STOCK"); Script.Press(p, "m_nextButton"); })
				.Next("BuildUniverseChooseElementsPage")
				.Page("BuildUniverseInformationPage", p => { Script.Set(p, "m_tbUniverseName", "Stock"); ((ComboBox)Script.Find(p, "m_cbConnection")).SelectedIndex = 0; Script.Press(p, "m_nextButton"); })
				.Page("BuildUniverseResumePage", p => Script.Press(p, "m_finishButton")))
			{
				Assert.True(env.Plugin.BuildUniverse(tModePluginBuilder.COMBuilder, env.Designer, IntPtr.Zero, null));
				s.AssertDone();
			}
			Assert.Equal(new[] { "PRODUCT_ID", "LABEL" }, env.Objects("Stock", "PRODUCTS"));
			Assert.Equal("Sales", env.Designer.Universes.Open(env.UnvFile("Stock")).Connection);
		}

		/// <summary>
		/// Build creates the Shop universe and ChangeCwm alters the CWM file. The update then takes
		/// its database from the provider argument and its universe from the path typed on the UNV
		/// page.
		/// </summary>
		[Fact]
		public void UpdateUniverseFollowsTheChangedFile()
		{
			Env env = new Env();
			env.Build("Shop");
			env.ChangeCwm();
			using (Script s = new Script()
				.Next("UpdateUniverseWelcomePage")
				.Page("UNVFileChooserPage", p => { Script.Set(p, "m_tbFileChooser", env.UnvFile("Shop")); Script.Press(p, "m_nextButton"); })
				.Next("UpdateUniverseChooseElementsPage")
				.Page("UpdateUniverseInformationPage", p => { ((RadioButton)Script.Find(p, "m_rbReplace")).Checked = true; Script.Press(p, "m_nextButton"); })
				.Page("UpdateUniverseResumePage", p => Script.Press(p, "m_finishButton")))
			{
				Assert.True(env.Plugin.UpdateUniverse(tModePluginBuilder.UMB_UI, env.Designer, IntPtr.Zero, new Provider("Database", "SALES")));
				s.AssertDone();
			}
			// The universe name comes from the file name of a path written with '/'.
			Assert.Equal("Shop", env.Builder.ActiveProperties.UniverseName);
			Assert.Equal(new[] { "CUSTOMER_ID", "NAME" }, env.Objects("Shop", "CUSTOMERS"));
			Assert.Equal("Full name", env.Object("Shop", "CUSTOMERS", "NAME").Description);
			// DISCOUNT appears only after ChangeCwm, so the update adds it as a new object with
			// its qualified Select.
			Assert.Equal("ORDERS.DISCOUNT", env.Object("Shop", "ORDERS", "DISCOUNT").Select);
		}

		/// <summary>
		/// UniverseFile is cleared, so the UNV page first opens with an empty box. Pressing Next
		/// there gives the single ID_ERROR_UFCP_UNV_SELECT message, and the page is shown again.
		/// </summary>
		[Fact]
		public void UpdateUniverseInBuilderModeWalksTheWholeWizard()
		{
			Env env = new Env();
			env.Build("Shop");
			env.Builder.ActiveProperties.UniverseFile = "";
			env.ChangeCwm();
			// Only the custom reference file, chosen through Advanced..., tells that CITY was used.
			string reference = Path.Combine(env.Dir, "my-reference.xml");
			// With the default reference file moved away, the update can find it only through the
			// custom path set in OptionsForm.
			File.Move(Path.Combine(env.Builder.ActiveProperties.Configuration.ReferenceFilesPath, "SALES_Shop.xml"), reference);
			using (Script s = new Script()
				.Next("UpdateUniverseWelcomePage")
				.Page("XMLFileChooserPage", p => { Script.Set(p, "m_tbFileChooser", env.Cwm); Script.Press(p, "m_nextButton"); })
				.Page("ProviderChooserPage", p => { Script.Check(p, "m_ProviderListControl", true, "SALES"); Script.Press(p, "m_nextButton"); })
				.Next("UNVFileChooserPage")
				.Message()
				.Page("UNVFileChooserPage", p => { Script.Set(p, "m_tbFileChooser", env.UnvFile("Shop")); Script.Press(p, "m_bAdvanced"); })
				.Dialog(f => f is OptionsForm, f =>
				{
					((RadioButton)Script.Find(f, "m_rbCustomReferenceFile", true)).Checked = true;
					Script.Set(f, "m_tbCustomReferenceFile", reference, true);
					Script.Press(f, "m_bOK");
				})
				.Next("UNVFileChooserPage")
				.Next("UpdateUniverseChooseElementsPage")
				.Next("UpdateUniverseInformationPage")
				.Page("UpdateUniverseResumePage", p => Script.Press(p, "m_finishButton")))
			{
				Assert.True(env.Plugin.UpdateUniverse(tModePluginBuilder.COMBuilder, env.Designer, IntPtr.Zero, null));
				s.AssertDone();
				Assert.Equal(new[] { ResourceMgr.ID_ERROR_UFCP_UNV_SELECT }, s.Messages);
			}
			// Without Replace on the information page, the old and new descriptions are joined
			// with a space: "Customer name" + " " + "Full name".
			Assert.Equal("Customer name Full name", env.Object("Shop", "CUSTOMERS", "NAME").Description);
			Assert.Null(env.Object("Shop", "CUSTOMERS", "CITY"));
			Assert.NotNull(env.Object("Shop", "ORDERS", "DISCOUNT"));
			// The update writes back to the custom reference file, which now records the added
			// DISCOUNT column.
			Assert.Contains("DISCOUNT", File.ReadAllText(reference));
		}

		/// <summary>
		/// OnApply checks the traces directory before storing anything. A missing directory gives
		/// one message, OnApply returns false, and TracesDirectory keeps its previous value
		/// env.Dir.
		/// </summary>
		[Fact]
		public void OptionsPaneStoresOnlyValidValues()
		{
			Env env = new Env();
			PropertyPane pane = env.Plugin.OptionsPropertyPage;
			Script.Set(pane, "m_tbTracesDir", Path.Combine(env.Dir, "missing"), true);
			using (Script s = new Script().Message())
			{
				Assert.False(pane.OnApply());
				s.AssertDone();
				Assert.Equal(new[] { ResourceMgr.ID_ERROR_PP_TRACES_DIR }, s.Messages);
			}
			Assert.Equal(env.Dir, env.Builder.ActiveProperties.TracesDirectory);

			// my-parameters.xml is never created, yet OnApply still stores it. In this test only
			// the traces directory must exist.
			string parameters = Path.Combine(env.Dir, "my-parameters.xml");
			Script.Set(pane, "m_tbTracesDir", Path.GetTempPath(), true);
			Script.Set(pane, "m_tbParameterFile", parameters, true);
			Assert.True(pane.OnApply());
			Assert.Equal(Path.GetTempPath(), env.Builder.ActiveProperties.TracesDirectory);
			Assert.Equal(parameters, env.Builder.ActiveProperties.ParameterFile);
		}

		[Fact]
		public void PluginShowsItsIdentityToTheHost()
		{
			IBdgPlugin plugin = new Env().Plugin;
			Assert.Equal("CWM Relational Bridge", plugin.Name);
			Assert.Equal("1.0.0.0", plugin.Version);
			Assert.Equal(2, plugin.ImageList.Images.Count);
			Assert.NotNull(plugin.Icon);
		}

		[Fact]
		public void ProgressDialogRunsAJobAndKeepsItsError()
		{
			// ShowDialog returns OK when the job delegate completes and leaves Error empty. It
			// returns Cancel when the delegate throws and keeps the exception's message in Error.
			using (Script s = new Script(20))
			{
				ProgressDialog ok = new ProgressDialog(delegate { }, "ok");
				Assert.Equal(DialogResult.OK, ok.ShowDialog());
				Assert.Equal("", ok.Error);
				ProgressDialog failed = new ProgressDialog(delegate { throw new InvalidOperationException("no metadata"); }, "failed");
				Assert.Equal(DialogResult.Cancel, failed.ShowDialog());
				Assert.Equal("no metadata", failed.Error);
				Assert.False(s.TimedOut);
			}
		}
	}
}
