/*
 * A Prism event announcing which view in which multiviewer was selected; its payload carries both
 * Ids and cannot be changed after construction.
 */
using Prism.Events;

namespace FENVAVEL.Desktop.Contracts.Services
{
	public class MultiviewerViewSelectedEvent : PubSubEvent<MultiviewerViewSelectedEventPayload>
	{

	}

	public class MultiviewerViewSelectedEventPayload
	{
		public int MultiviewerId { get; }
		public int ViewId { get; }

		public MultiviewerViewSelectedEventPayload(int multiviewerId, int viewId)
		{
			MultiviewerId = multiviewerId;
			ViewId = viewId;
		}
	}
}
