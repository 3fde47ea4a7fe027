/*
 * Bundles a section's size with the current, minimum and maximum sizes and fill modes of each
 * subsection, the two spacing values and the hosting control. The constructor sets all eight
 * fields at once. Afterwards only SectionSize can be changed, and the getters hand out the stored
 * arrays themselves rather than copies.
 */
using System.Drawing;
using System.Windows.Forms;
using EvtaNex.Descriptor;

namespace EvtaNex.DataModel
{
	/// <summary>
	/// Because this is a struct, copies share the same arrays, so writing into an element of
	/// SubsectionSize through one copy is seen by every other copy.
	/// </summary>
	internal struct SharedSectionSize
	{
		private Size m_SectionSize;

		private Size[] m_SubsectionSize;

		private Size[] m_SubsectionMinimumSize;

		private Size[] m_SubsectionMaximumSize;

		private FillMode[] m_SubsectionFillMode;

		private int m_SectionSpace;

		private int m_SubsectionSpace;

		private Control m_Panel;

		/// <summary>
		/// A value counts as empty only when it has no panel, no subsection size array and a
		/// SectionSize whose width and height are both zero. default(SharedSectionSize) is
		/// therefore empty, while one with a panel and a 0x0 section is not.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				if (m_Panel != null || m_SubsectionSize != null)
				{
					return false;
				}
				return m_SectionSize.IsEmpty;
			}
		}

		internal Control Panel
		{
			get
			{
				return m_Panel;
			}
		}

		internal Size SectionSize
		{
			get
			{
				return m_SectionSize;
			}
			set
			{
				m_SectionSize = value;
			}
		}

		internal int SectionSpace
		{
			get
			{
				return m_SectionSpace;
			}
		}

		internal FillMode[] SubsectionFillMode
		{
			get
			{
				return m_SubsectionFillMode;
			}
		}

		internal Size[] SubsectionMaximumSize
		{
			get
			{
				return m_SubsectionMaximumSize;
			}
		}

		internal Size[] SubsectionMinimumSize
		{
			get
			{
				return m_SubsectionMinimumSize;
			}
		}

		internal Size[] SubsectionSize
		{
			get
			{
				return m_SubsectionSize;
			}
		}

		internal int SubsectionSpace
		{
			get
			{
				return m_SubsectionSpace;
			}
		}

		internal SharedSectionSize(Size sectionSize, Size[] subsectionSize, Size[] subsectionMinimumSize, Size[] subsectionMaximumSize, FillMode[] subsectionFillMode, int sectionSpace, int subsectionSpace, Control panel)
		{
			m_SectionSize = sectionSize;
			m_SubsectionSize = subsectionSize;
			m_SubsectionMinimumSize = subsectionMinimumSize;
			m_SubsectionMaximumSize = subsectionMaximumSize;
			m_SubsectionFillMode = subsectionFillMode;
			m_SectionSpace = sectionSpace;
			m_SubsectionSpace = subsectionSpace;
			m_Panel = panel;
		}
	}
}
