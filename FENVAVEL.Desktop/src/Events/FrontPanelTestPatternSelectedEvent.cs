/*
 * Prism event announcing the selected front-panel test pattern by its integer id.
 */
using Prism.Events;

namespace FENVAVEL.Desktop.Events
{
    public class FrontPanelTestPatternSelectedEvent : PubSubEvent<FrontPanelTestPatternSelectedPayload>
    {
    }

    public class FrontPanelTestPatternSelectedPayload
    {
        public FrontPanelTestPatternSelectedPayload(int selectedTestPatternId)
        {
            SelectedTestPatternId = selectedTestPatternId;
        }

        public int SelectedTestPatternId { get; }
    }
}
