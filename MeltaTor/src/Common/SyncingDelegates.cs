/*
 * Declares delegate types for choosing a sync mode and setting a mail item's sync status.
 */
using Microsoft.Office.Interop.Outlook;

namespace MeltaTor.Common
{
	internal class SyncingDelegates
	{
		public delegate string FuncGetSyncSelection(bool syncOne, bool syncAll);
		public delegate int FuncAssignSyncStatus(MailItem mailToSync, string syncedType);

	}
}
