using Calrevel.Common;

namespace WpfControls.Bindable.Routers
{
    // shell: members are added as callers need them
    public class BindableRouterPatch : BindingWrapper<RouterPatch>
    {
        public override void CopyFrom(RouterPatch copyFrom) => BaseObject.CopyFrom(copyFrom);
    }
}
