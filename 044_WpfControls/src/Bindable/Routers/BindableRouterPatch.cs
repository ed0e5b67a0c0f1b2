namespace WpfControls.Bindable.Routers
{
    // shell: members are added as callers need them
    public class BindableRouterPatch
    {
    }
}
