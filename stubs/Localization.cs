// Stand-in for the host's common localization library: a designer component that, once the
// hosting control is initialized, replaces the texts of the controls registered with it by the
// labels of a localizer class found by name.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BusinessObjects.Localization
{
	/// <summary>
	/// Gives the label of a text id.
	/// </summary>
	public interface ILocalizer
	{
		/// <summary>
		/// The label of <paramref name="key"/>; null when there is none.
		/// </summary>
		string GetLabel(string key);
	}

	/// <summary>
	/// Marks a localizer class with the name of its labels.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public class LocalizerAttribute : Attribute
	{
		public LocalizerAttribute(string name)
		{
		}
	}
}

namespace BusinessObjects.Forms
{
	using BusinessObjects.Localization;

	/// <summary>
	/// Sets the Text of the controls registered with <see cref="SetTextID"/> to the labels of
	/// the localizer named by <see cref="LocalizerType"/>, at EndInit.
	/// </summary>
	public class TextLocalizer : Component, ISupportInitialize
	{
		private Control m_HostingControl;
		private string m_szLocalizerName = "";
		private string m_szLocalizerType = "";
		private List<KeyValuePair<Control, string>> m_TextIDs = new List<KeyValuePair<Control, string>>();

		public TextLocalizer(IContainer container)
		{
			if(container != null)
				container.Add(this);
		}

		#region Properties
		/// <summary>
		/// The control whose assembly holds the localizer type.
		/// </summary>
		public Control HostingControl
		{
			get { return m_HostingControl; }
			set { m_HostingControl = value; }
		}

		/// <summary>
		/// The name of the labels (the localizer's LocalizerAttribute name).
		/// </summary>
		public string LocalizerName
		{
			get { return m_szLocalizerName; }
			set { m_szLocalizerName = value; }
		}

		/// <summary>
		/// The full name of the localizer class, an ILocalizer.
		/// </summary>
		public string LocalizerType
		{
			get { return m_szLocalizerType; }
			set { m_szLocalizerType = value; }
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Registers <paramref name="control"/> to get the label of <paramref name="id"/> as its Text.
		/// </summary>
		public void SetTextID(Control control, string id)
		{
			if(control == null)
				throw new ArgumentNullException("control");
			m_TextIDs.Add(new KeyValuePair<Control, string>(control, id));
		}

		public void BeginInit()
		{
		}

		/// <summary>
		/// Creates the localizer and sets each registered control's Text to its label, where the
		/// localizer has one; the other controls keep their texts.
		/// </summary>
		public void EndInit()
		{
			ILocalizer localizer = CreateLocalizer();
			if(localizer == null)
				return;

			foreach(KeyValuePair<Control, string> pair in m_TextIDs)
			{
				string szLabel = localizer.GetLabel(pair.Value);
				if(szLabel != null && szLabel.Length != 0)
					pair.Key.Text = szLabel;
			}
		}
		#endregion

		#region Private methods
		/// <summary>
		/// The localizer type is looked for in the hosting control's assembly; its constructor may
		/// be non-public.
		/// </summary>
		private ILocalizer CreateLocalizer()
		{
			if(m_szLocalizerType == null || m_szLocalizerType.Length == 0)
				return null;

			Type type = null;
			if(m_HostingControl != null)
				type = m_HostingControl.GetType().Assembly.GetType(m_szLocalizerType);
			if(type == null)
				return null;

			return Activator.CreateInstance(type, true) as ILocalizer;
		}
		#endregion
	}
}
