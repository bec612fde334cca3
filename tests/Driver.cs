// Test helpers: a temp workplace with the plug-in and the designer stand-in, and a script that
// drives modal wizards and message boxes from a Windows Forms timer, with a deadline.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OWBBridge.Tests
{
	/// <summary>
	/// One test's folder: a copy of example/sales.xml, a universe folder, the designer stand-in with
	/// the connection "Sales" and the plug-in as its host creates it.
	/// </summary>
	internal class Env
	{
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "owb-tests", Guid.NewGuid().ToString("N"));
		public readonly string Cwm;
		public readonly string UnvDir;
		public readonly DesignerSdkWrapper Designer;
		public readonly IBdgPlugin Plugin;

		static Env()
		{
			// The plug-in's own folders go under the temp folder too.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "owb-tests", "config"));
		}

		public Env()
		{
			UnvDir = Path.Combine(Dir, "unv");
			Directory.CreateDirectory(UnvDir);
			Cwm = Path.Combine(Dir, "sales.xml");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sales.xml"), Cwm);
			Designer = new DesignerSdkWrapper(UnvDir);
			Designer.Connections.Add("Sales", DsConnectionType.Shared);
			Plugin = new PluginImplementation();
			Builder.ActiveProperties.TracesDirectory = Dir;
		}

		public PluginImplementation Impl { get { return (PluginImplementation)Plugin; } }
		public UniverseBuilder Builder { get { return Impl.Builder; } }
		public string UnvFile(string name) { return Path.Combine(UnvDir, name + ".unv"); }

		/// <summary>Builds universe <paramref name="name"/> of SALES with every element but the columns <paramref name="columnsLeftOut"/>, as the plug-in's build does.</summary>
		public void Build(string name, params string[] columnsLeftOut)
		{
			BuildProperties p = Builder.ActiveProperties;
			p.CWMFile = Cwm;
			p.ActiveDatabase = "SALES";
			p.ActiveConnection = "Sales";
			p.UniverseName = name;
			Builder.loadCWMTree();
			foreach (TreeDataObject table in Builder.CWMTreeDataObject.ChildNodes)
				foreach (TreeDataObject column in table.ChildNodes)
					column.Checked = !columnsLeftOut.Contains(column.Name);
			Builder.buildUniverse(Designer);
			Builder.CWMTreeDataObject.ChildNodes.Clear();
		}

		/// <summary>The CWM file after its last change: NAME's description changed, CITY gone, ORDERS.DISCOUNT new.</summary>
		public void ChangeCwm()
		{
			string text = File.ReadAllText(Cwm)
				.Replace("Customer name", "Full name")
				.Replace("<CWMRDB:Column xmi.id=\"c3\" name=\"CITY\"/>", "")
				.Replace("<CWMRDB:Column xmi.id=\"c5\" name=\"CUSTOMER_ID\"/>",
					"<CWMRDB:Column xmi.id=\"c5\" name=\"CUSTOMER_ID\"/><CWMRDB:Column xmi.id=\"c9\" name=\"DISCOUNT\"/>");
			File.WriteAllText(Cwm, text);
		}

		public UniverseObject Object(string universe, string cls, string obj)
		{
			UniverseClass c = Designer.Universes.Open(UnvFile(universe)).Classes.Find(x => x.Name == cls);
			return c == null ? null : c.Objects.Find(o => o.Name == obj);
		}

		public string[] Objects(string universe, string cls)
		{
			return Designer.Universes.Open(UnvFile(universe)).Classes.Single(x => x.Name == cls).Objects.Select(o => o.Name).ToArray();
		}
	}

	/// <summary>
	/// Steps run in order from a timer: each waits until the front form shows what it needs, then
	/// acts. A step is taken off before it acts, so one that opens a modal form lets the next run.
	/// At the deadline every open form is closed.
	/// </summary>
	internal class Script : IDisposable
	{
		private readonly Queue<KeyValuePair<Func<Form, Control>, Action<Control>>> m_steps = new Queue<KeyValuePair<Func<Form, Control>, Action<Control>>>();
		private readonly Timer m_timer = new Timer();
		private readonly DateTime m_deadline;
		public readonly List<string> Messages = new List<string>();
		public bool TimedOut;
		private bool m_pending;
		private Control m_seen;

		public Script(int seconds = 60)
		{
			m_deadline = DateTime.Now.AddSeconds(seconds);
			m_timer.Interval = 50;
			m_timer.Tick += Tick;
			m_timer.Start();
		}

		/// <summary>Acts on the wizard page named <paramref name="page"/> once it shows.</summary>
		public Script Page(string page, Action<Control> act)
		{
			m_steps.Enqueue(new KeyValuePair<Func<Form, Control>, Action<Control>>(f => Find(f, page), act));
			return this;
		}

		/// <summary>Goes on from the page with Next.</summary>
		public Script Next(string page)
		{
			return Page(page, p => Press(p, "m_nextButton"));
		}

		/// <summary>Acts on the front form once it is the one asked for.</summary>
		public Script Dialog(Func<Form, bool> match, Action<Form> act)
		{
			m_steps.Enqueue(new KeyValuePair<Func<Form, Control>, Action<Control>>(f => match(f) ? f : null, f => act((Form)f)));
			return this;
		}

		/// <summary>Keeps the text of the message box that shows, and closes it.</summary>
		public Script Message()
		{
			return Dialog(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				Messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
				f.Close();
			});
		}

		/// <summary>The control named <paramref name="name"/> below <paramref name="root"/>; a shown one unless <paramref name="hidden"/>.</summary>
		public static Control Find(Control root, string name, bool hidden = false)
		{
			foreach (Control c in root.Controls)
			{
				if (c.Name == name && (hidden || c.Visible))
					return c;
				Control found = Find(c, name, hidden);
				if (found != null)
					return found;
			}
			return null;
		}

		public static void Set(Control page, string name, string text, bool hidden = false)
		{
			Find(page, name, hidden).Text = text;
		}

		/// <summary>Clicks a button of the page, or of the form that holds it.</summary>
		public static void Press(Control page, string name)
		{
			((Button)(Find(page, name) ?? Find(page.FindForm(), name))).PerformClick();
		}

		/// <summary>Checks or unchecks the tree nodes with these texts in the tree <paramref name="tree"/>.</summary>
		public static void Check(Control page, string tree, bool check, params string[] texts)
		{
			Control c = Find(page, tree);
			TreeView view = c as TreeView ?? c.Controls.OfType<TreeView>().First();
			foreach (TreeNode node in Nodes(view.Nodes))
				if (texts.Contains(node.Text.Trim()))
					node.Checked = check;
		}

		private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			foreach (TreeNode n in nodes)
			{
				yield return n;
				foreach (TreeNode child in Nodes(n.Nodes))
					yield return child;
			}
		}

		private void Tick(object sender, EventArgs e)
		{
			Form[] forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
			if (DateTime.Now > m_deadline)
			{
				TimedOut = true;
				m_timer.Stop();
				foreach (Form f in forms.Reverse())
					f.Close();
				return;
			}
			if (m_steps.Count == 0 || forms.Length == 0)
				return;
			// A target must show on two ticks running: a modal form closed on the first may not
			// have ended its loop, and the page under it not have finished its activation.
			Control target = m_steps.Peek().Key(forms[forms.Length - 1]);
			bool settled = target != null && target == m_seen;
			m_seen = target;
			if (!settled || m_pending)
				return;
			m_seen = null;
			// Mono does not tick a timer again while its tick runs: the step acts after the tick.
			Action<Control> act = m_steps.Dequeue().Value;
			m_pending = true;
			target.BeginInvoke((MethodInvoker)delegate { m_pending = false; act(target); });
		}

		/// <summary>Every step was taken before the deadline.</summary>
		public void AssertDone()
		{
			Assert.False(TimedOut, "timed out with " + m_steps.Count + " step(s) left");
			Assert.Empty(m_steps);
		}

		public void Dispose()
		{
			m_timer.Stop();
			m_timer.Dispose();
		}
	}
}
