using System.Collections;
using System.Windows.Forms;

namespace IXRIRA
{
	/// <summary>Form5 の縦間隔: 小窓を上端 (Top) の順に並べる</summary>
	public class compare_top : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((Form)x).Top.CompareTo(((Form)y).Top);
		}
	}

	/// <summary>Form5 の横間隔: 小窓を左端 (Left) の順に並べる</summary>
	public class compare_left : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((Form)x).Left.CompareTo(((Form)y).Left);
		}
	}
}
