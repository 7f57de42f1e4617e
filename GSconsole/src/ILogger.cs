/*
 * Logger contract: NeueMeldung takes LogEintrag entries, and the getters return two strings and an
 * error count.
 */
namespace GSconsole
{
    public interface ILogger
    {
    void NeueMeldung(LogEintrag meldung);
    string GetTemp();
    int GetErrorCounter();

    string GetSummery();
    }
}
