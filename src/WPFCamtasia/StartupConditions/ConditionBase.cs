/*
 * Startup condition base: subclasses implement Apply, and Recover reports success unless
 * overridden.
 */
namespace WPFCamtasia.StartupConditions
{
    public abstract class ConditionBase
    {
        public abstract void Apply();

        public virtual bool Recover()
        {
            return true;
        }
    }
}
