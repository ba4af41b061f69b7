namespace HurtowniaProvider
{
    /// <summary>
    /// Members carry implicit values from zero in declaration order, so inserting or reordering
    /// changes stored or compared numbers.
    /// </summary>
    public enum StatusApi
    {
        /// <summary>Operacja zakończona sukcesem.</summary>
        Ok,
        /// <summary>Ogólny błąd.</summary>
        BladOgolny,
        /// <summary>Sesja wygasła – należy się ponownie zalogować.</summary>
        SesjaWygasla,
        /// <summary>Błąd logowania.</summary>
        BladLogowania,
        /// <summary>Brak uprawnień.</summary>
        BrakUprawnien
    }
}
