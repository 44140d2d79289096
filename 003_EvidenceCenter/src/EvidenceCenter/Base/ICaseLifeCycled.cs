/*
 * Lets a component act when a case is opened or closed.
 */
namespace EvidenceCenter.Base
{
    public interface ICaseLifeCycled
    {
        void OnCaseOpened();
        void OnCaseClosed();
    }
}
