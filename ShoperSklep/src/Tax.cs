using System;
using System.Collections.Generic;
using SynchronizatorECommerce2Ksiegowy;

namespace ShoperSklep
{
    /// <summary>
    /// Stawka VAT z jednego zdekodowanego rekordu tax.list; nazwy pól jak klucze rekordu.
    /// </summary>
    public class Tax
    {
        public int tax_id;
        public double value;

        public Tax(Dictionary<string, object> słownik)
        {
            if (słownik.ContainsKey("tax_id")) tax_id = Convert.ToInt32(słownik["tax_id"]);
            if (słownik.ContainsKey("value")) value = (double)słownik["value"].ToString().ParserPrzecinekKropka();
        }
    }
}
