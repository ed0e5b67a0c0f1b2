namespace Calrevel.FrontPanel
{
    public abstract class InteractiveFrontPanel
    {
        public abstract void LockFrontPanel();

        public abstract void UnlockFrontPanel();

        public abstract void ButtonAction(int port, int buttonIndex, bool pressed);
    }
}
