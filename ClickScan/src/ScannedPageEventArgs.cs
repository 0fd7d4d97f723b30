/*
 * Event data that carries one scanned page, fixed at construction.
 */
using System;

namespace ClickScan
{
	public class ScannedPageEventArgs : EventArgs
	{
		public ScannedPage Page { get; private set; }

		public ScannedPageEventArgs(ScannedPage page)
		{
			Page = page;
		}
	}
}
