using System.Net;
using EvtaNex.InterFaces;

namespace EvtaNex.ListViews.Models
{
	public class ListViewIPSort : IListViewSorter
	{
		public int Compare(string lhs, string rhs)
		{
			IPAddress ip1 = IPAddress.Parse(lhs);
			IPAddress ip2 = IPAddress.Parse(rhs);
			byte[] addr1 = ip1.GetAddressBytes();
			byte[] addr2 = ip2.GetAddressBytes();
			for (int i = 0; i <= addr1.Length - 1; i++)
			{
				if (addr1[i] < addr2[i])
				{
					return -1;
				}
				else if (addr1[i] > addr2[i])
				{
					return 1;
				}
			}
			return 0;
		}
	}
}
