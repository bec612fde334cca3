// Stand-in for the host's common tools library: connection-string arguments and a wrapper that
// lets a native window handle own a dialog.

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Tools
{
	/// <summary>
	/// The arguments of a string of name=value pairs separated by ';', e.g.
	/// "DesignerConnection=Sales; Mode=Build". Names and values are trimmed; names are compared
	/// without regard to case; a later pair of the same name wins.
	/// </summary>
	public class Arguments
	{
		private Dictionary<string, string> m_Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public Arguments(string arguments)
		{
			if(arguments == null)
				return;
			foreach(string szPair in arguments.Split(';'))
			{
				int nEqual = szPair.IndexOf('=');
				string szName = (nEqual < 0 ? szPair : szPair.Substring(0, nEqual)).Trim();
				string szValue = nEqual < 0 ? "" : szPair.Substring(nEqual + 1).Trim();
				if(szName.Length != 0)
					m_Values[szName] = szValue;
			}
		}

		/// <summary>
		/// The value of the argument <paramref name="name"/>; null when there is none.
		/// </summary>
		public string this[string name]
		{
			get
			{
				string szValue;
				if(name != null && m_Values.TryGetValue(name, out szValue))
					return szValue;
				return null;
			}
		}
	}

	/// <summary>
	/// A native window handle seen as a window, to own a dialog.
	/// </summary>
	public class WindowWrapper : IWin32Window
	{
		private IntPtr m_hWnd;

		public WindowWrapper(IntPtr handle)
		{
			m_hWnd = handle;
		}

		public IntPtr Handle
		{
			get { return m_hWnd; }
		}
	}
}
