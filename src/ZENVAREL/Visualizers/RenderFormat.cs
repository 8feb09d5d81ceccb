/*
 * Names three output formats, comma-separated, tab-separated and HTML, with fixed numeric values.
 */
using System.Windows.Forms;

namespace ZENVAREL.Visualizers
{
	internal enum RenderFormat
	{
		CommaSeparatedValues = 0,
		TabSeparatedValues = 1,
		Html = 2,
	}
}
