/*
 * A ListView with double buffering turned on, which cuts flicker when it redraws.
 */
using System.Windows.Forms;

namespace pelveRio
{
	class oggListView : ListView
	{
		public oggListView()
		{
			DoubleBuffered = true;
		}
	}
}
