/*
 * Holds the optional content of a rich tool tip: an icon, title, shortcut, body text, a footer
 * icon and footer text, plus an internal right-to-left flag.
 */
using System.Drawing;

namespace EvtaNex.Descriptor
{
	/// <summary>
	/// Notification.Equals compares instances of this class by reference, so two instances with
	/// identical content still count as different.
	/// </summary>
	public class SuperToolTipInfo
	{
		private Image m_Icon;

		private string m_Title;

		private string m_Shortcut;

		private string m_Text;

		private Image m_footerIcon;

		private string m_FooterText;

		/// <summary>
		/// Only code in this assembly can set this flag; no public property exposes it.
		/// </summary>
		internal bool RightToLeft;

		public Image FooterIcon
		{
			get
			{
				return m_footerIcon;
			}
			set
			{
				m_footerIcon = value;
			}
		}

		public string FooterText
		{
			get
			{
				return m_FooterText;
			}
			set
			{
				m_FooterText = value;
			}
		}

		public Image Icon
		{
			get
			{
				return m_Icon;
			}
			set
			{
				m_Icon = value;
			}
		}

		public string Shortcut
		{
			get
			{
				return m_Shortcut;
			}
			set
			{
				m_Shortcut = value;
			}
		}

		public string Text
		{
			get
			{
				return m_Text;
			}
			set
			{
				m_Text = value;
			}
		}

		public string Title
		{
			get
			{
				return m_Title;
			}
			set
			{
				m_Title = value;
			}
		}
	}
}
