/*
 * Defines an auxiliary output channel whose constructors pass straight to ChannelProperties and
 * whose ToString returns the logical name.
 */
namespace FENVAVEL.Echo.Configuration
{
    public class AuxOutputProperties : ChannelProperties
    {
        public AuxOutputProperties() : base()
        {
        }

        public AuxOutputProperties(int id) : base(id)
        {
        }

        public AuxOutputProperties(AuxOutputProperties copyFrom) : base(copyFrom)
        {
        }

        public override string ToString()
        {
            return this.GetLogicalName();
        }
    }
}
