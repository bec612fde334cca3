// Stand-in for the host's common provider-list library: the providers a plug-in lists (a tree of
// XML elements with name, value and image attributes) and a check-box tree that shows them.

using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;

namespace BusinessObjects.Bridges.Common.Windows.Forms.ProviderList
{
	/// <summary>
	/// A provider picked in the tree: the element's name (its type) and its name attribute.
	/// </summary>
	public class Provider
	{
		private string m_szType;
		private string m_szName;

		public Provider(string type, string name)
		{
			m_szType	= type;
			m_szName	= name;
		}

		public string Type
		{
			get { return m_szType; }
		}

		public string Name
		{
			get { return m_szName; }
		}
	}

	/// <summary>
	/// A list of providers.
	/// </summary>
	public class ProviderCollection : CollectionBase
	{
		public Provider this[int index]
		{
			get { return (Provider)List[index]; }
		}

		public int Add(Provider provider)
		{
			return List.Add(provider);
		}
	}

	/// <summary>
	/// A check-box tree of the elements of <see cref="XmlDoc"/> below its document element.
	/// </summary>
	public class ProviderListControl : UserControl
	{
		#region XML attributes
		private const string att_name	= "name";
		private const string att_value	= "value";
		private const string att_image	= "image";
		#endregion

		private TreeView m_treeView;
		private XmlDocument m_XmlDoc;

		public ProviderListControl()
		{
			this.m_treeView = new TreeView();
			this.SuspendLayout();
			// 
			// m_treeView
			// 
			this.m_treeView.CheckBoxes = true;
			this.m_treeView.Dock = DockStyle.Fill;
			this.m_treeView.HideSelection = false;
			this.m_treeView.Name = "m_treeView";
			this.m_treeView.TabIndex = 0;
			// 
			// ProviderListControl
			// 
			this.Controls.Add(this.m_treeView);
			this.Name = "ProviderListControl";
			this.Size = new System.Drawing.Size(480, 240);
			this.ResumeLayout(false);
		}

		#region Properties
		/// <summary>
		/// The images of the tree's nodes.
		/// </summary>
		public ImageList ImgList
		{
			get { return m_treeView.ImageList; }
			set { m_treeView.ImageList = value; }
		}

		/// <summary>
		/// The providers to show; FillTreeView() shows them.
		/// </summary>
		public XmlDocument XmlDoc
		{
			get { return m_XmlDoc; }
			set { m_XmlDoc = value; }
		}

		/// <summary>
		/// One provider per checked node, in tree order; null while there is no document.
		/// </summary>
		public ProviderCollection SelectedProviders
		{
			get
			{
				if(m_XmlDoc == null)
					return null;
				ProviderCollection providers = new ProviderCollection();
				AddChecked(m_treeView.Nodes, providers);
				return providers;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Refills the tree: one node per element below the document element, its text the
		/// element's value attribute (its name attribute when the value is empty), its image the
		/// element's image attribute; all expanded.
		/// </summary>
		public void FillTreeView()
		{
			m_treeView.BeginUpdate();
			m_treeView.Nodes.Clear();
			if(m_XmlDoc != null && m_XmlDoc.DocumentElement != null)
				AddNodes(m_treeView.Nodes, m_XmlDoc.DocumentElement);
			m_treeView.ExpandAll();
			m_treeView.EndUpdate();
		}
		#endregion

		#region Private methods
		private void AddNodes(TreeNodeCollection nodes, XmlElement parent)
		{
			foreach(XmlNode child in parent.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if(element == null)
					continue;

				string szText = element.GetAttribute(att_value);
				if(szText.Length == 0)
					szText = element.GetAttribute(att_name);

				TreeNode node = new TreeNode(szText);
				int nImage;
				if(int.TryParse(element.GetAttribute(att_image), NumberStyles.Integer, CultureInfo.InvariantCulture, out nImage))
				{
					node.ImageIndex			= nImage;
					node.SelectedImageIndex	= nImage;
				}
				node.Tag = element;
				nodes.Add(node);
				AddNodes(node.Nodes, element);
			}
		}

		private static void AddChecked(TreeNodeCollection nodes, ProviderCollection providers)
		{
			foreach(TreeNode node in nodes)
			{
				XmlElement element = node.Tag as XmlElement;
				if(node.Checked && element != null)
					providers.Add(new Provider(element.Name, element.GetAttribute(att_name)));
				AddChecked(node.Nodes, providers);
			}
		}
		#endregion
	}
}
