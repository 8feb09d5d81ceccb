/*
 * A list view row that carries the report provider it displays.
 */
using System.Windows.Forms;

namespace ZENVAREL.Reporting
{
	internal class ReportingSourceItem : ListViewItem
	{
		public IReportProvider Source { get; private set; }

		public ReportingSourceItem(string strItem, IReportProvider src) : base(strItem) { Source = src; }
	}
}
