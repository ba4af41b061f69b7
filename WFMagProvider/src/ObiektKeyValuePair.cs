namespace WFMagProvider
{
    /// <summary>A row of a query that returns Key and Value columns (ExecuteQuery fills it by column name).</summary>
    public class ObiektKeyValuePair<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }

    /// <summary>Document kinds WF-Mag's numbering procedure takes as @dokument.</summary>
    public enum DodajDokumentFunkcje
    {
        ZAMOWIENIE_OD_KLIENTA = 1,
        DOK_MAGAZYNOWY = 2,
        DOCHANDLPODSTAW = 3
    }
}
