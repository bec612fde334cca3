// The rules and error paths that the jobs rest on.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.Tools;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;
using Xunit;

namespace OWBBridge.Tests
{
	/// <summary>
	/// These tests call builder and tool methods directly, and walk the wizards through their
	/// refusal paths.
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void CwmReaderListsDatabasesOfValidFilesOnly()
		{
			Env env = new Env();
			string malformed = Path.Combine(env.Dir, "malformed.xml");
			// The content stops mid-document, so it cannot be parsed, and the listing below comes
			// back empty rather than throwing.
			File.WriteAllText(malformed, "<XMI><XMI.content>");

			Assert.Equal(new[] { "SALES", "STOCK" }, env.Builder.getDatabaseList(env.Cwm).Cast<DatabaseProvider>().Select(p => p.Name));
			Assert.Equal(0, env.Builder.getDatabaseList(Path.Combine(env.Dir, "missing.xml")).Count);
			Assert.Equal(0, env.Builder.getDatabaseList(malformed).Count);
			// The public listings take the CWMDOC format alone.
			Assert.Equal(new[] { "SALES", "STOCK" }, ProviderTool.getDatabaseList(env.Cwm, "CWMDOC").Cast<string>());
			Assert.Equal(new[] { "SALES", "STOCK" }, ExtractionTools.getDatabaseList(env.Cwm, "CWMDOC").Cast<string>());
			// The format name is compared exactly: "cwmdoc" yields null, not an empty list.
			Assert.Null(ProviderTool.getDatabaseList(env.Cwm, "cwmdoc"));
			Assert.Null(ExtractionTools.getDatabaseList(env.Cwm, "cwmdoc"));

			env.Builder.ActiveProperties.CWMFile = env.Cwm;
			// HR is not a database in the file, so loadCWMTree throws a plain Exception whose
			// message is ID_ERROR_UB_DATABASE formatted with "HR".
			env.Builder.ActiveProperties.ActiveDatabase = "HR";
			Exception e = Assert.Throws<Exception>(() => env.Builder.loadCWMTree());
			Assert.Equal(string.Format(ResourceMgr.ID_ERROR_UB_DATABASE, "HR"), e.Message);
		}

		[Fact]
		public void BuildWizardPagesRefuseIncompleteInput()
		{
			Env env = new Env();
			// Each refused Next shows one message and the same page again, so the script repeats
			// that page with corrected input. The six messages arrive in page order.
			using (Script s = new Script()
				.Next("BuildUniverseWelcomePage")
				.Next("XMLFileChooserPage").Message()
				.Page("XMLFileChooserPage", p => { Script.Set(p, "m_tbFileChooser", Path.Combine(env.Dir, "missing.xml")); Script.Press(p, "m_nextButton"); }).Message()
				.Page("XMLFileChooserPage", p => { Script.Set(p, "m_tbFileChooser", env.Cwm); Script.Press(p, "m_nextButton"); })
				.Next("ProviderChooserPage").Message()
				.Page("ProviderChooserPage", p => { Script.Check(p, "m_ProviderListControl", true, "SALES", "STOCK"); Script.Press(p, "m_nextButton"); }).Message()
				.Page("ProviderChooserPage", p => { Script.Check(p, "m_ProviderListControl", false, "STOCK"); Script.Press(p, "m_nextButton"); })
				.Page("BuildUniverseChooseElementsPage", p => { Script.Check(p, "m_tvCWM", false, "CUSTOMERS", "ORDERS"); Script.Press(p, "m_nextButton"); }).Message()
				.Page("BuildUniverseChooseElementsPage", p => { Script.Check(p, "m_tvCWM", true, "ORDERS"); Script.Press(p, "m_nextButton"); })
				.Next("BuildUniverseInformationPage").Message()
				.Page("BuildUniverseInformationPage", p => Script.Press(p, "m_cancelButton")))
			{
				// The wizard ends with Cancel on the information page, so the return value is not
				// asserted.
				env.Plugin.BuildUniverse(tModePluginBuilder.COMBuilder, env.Designer, IntPtr.Zero, null);
				s.AssertDone();
				Assert.Equal(new[]
				{
					ResourceMgr.ID_ERROR_XMLFCP_SELECT, ResourceMgr.ID_ERROR_XMLFCP_FILE_NOT_EXIST,
					ResourceMgr.ID_ERROR_PCP_NO_PROVIDER_SELECTED, ResourceMgr.ID_ERROR_PCP_MULTI_PROVIDER,
					ResourceMgr.ID_ERROR_BUCEP_NO_TABLE, ResourceMgr.ID_ERROR_BUIP_UNV_NAME
				}, s.Messages);
			}
			// Unchecking STOCK left SALES as the one chosen database. The cancel writes no
			// universe file.
			Assert.Equal("SALES", env.Builder.ActiveProperties.ActiveDatabase);
			Assert.Empty(Directory.GetFiles(env.UnvDir));
		}

		[Fact]
		public void UpdateKeepsTheUniverseDescriptionsWhenAsked()
		{
			Env env = new Env();
			env.Build("Shop");
			env.ChangeCwm();
			// With KEEP, the descriptions from the first build stay even though the changed file
			// brings new ones.
			env.Builder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.KEEP;
			// The tree is loaded from the changed file before updateUniverse runs on it.
			env.Builder.loadCWMTree();
			env.Builder.updateUniverse(env.Designer);
			Assert.Equal("Customer name", env.Object("Shop", "CUSTOMERS", "NAME").Description);
			Assert.Equal("Order number", env.Object("Shop", "ORDERS", "ORDER_ID").Description);
		}

		[Fact]
		public void BuildReplacesAnExistingUniverseOnlyWhenAsked()
		{
			Env env = new Env();
			env.Build("Shop");
			// A second build under the same name is refused unless ReplaceExistingUniverse is set,
			// and the message carries the UniverseFile path.
			Exception e = Assert.Throws<Exception>(() => env.Build("Shop"));
			Assert.Equal(string.Format(ResourceMgr.ID_ERROR_UB_UNV_FILE_EXISTS, env.Builder.ActiveProperties.UniverseFile), e.Message);

			// The replacing build leaves CITY out: the saved universe must lose it.
			env.Builder.ActiveProperties.ReplaceExistingUniverse = true;
			// This build leaves CITY out, so the replaced universe must no longer hold it.
			env.Build("Shop", "CITY");
			Assert.Equal(new[] { "CUSTOMER_ID", "NAME" }, env.Objects("Shop", "CUSTOMERS"));
		}

		/// <summary>
		/// Cancelling the browse dialog keeps the path already typed, not a FileName left in the
		/// dialog from an earlier pick.
		/// </summary>
		[Fact]
		public void CancelledBrowseDialogLeavesTheFileBox()
		{
			Env env = new Env();
			using (Script s = new Script()
				.Page("XMLFileChooserPage", p =>
				{
					Script.Set(p, "m_tbFileChooser", env.Cwm);
					// A name left from an earlier pick must not come back on Cancel.
					((OpenFileDialog)p.GetType().BaseType.GetField("m_openFileDialog", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(p)).FileName = "earlier.xml";
					Script.Press(p, "m_btFileChooser");
				})
				.Dialog(f => f.Text == "Choose File", f => f.Close())
				.Page("XMLFileChooserPage", p => Script.Press(p, "m_finishButton")))
			{
				Assert.True(env.Plugin.GetProviders(env.Designer, "DesignerConnection=Sales", new XmlDocument()));
				s.AssertDone();
			}
			Assert.Equal(env.Cwm, env.Builder.ActiveProperties.CWMFile);
		}
	}
}
