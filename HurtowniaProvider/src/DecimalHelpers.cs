using System;
using System.Linq;
using SynchronizatorECommerce2Ksiegowy;

namespace HurtowniaProvider
{
    public static class DecimalHelpers
    {
        public static Decimal WyliczDecimalZeString(string cena)
        {
            // Null, empty or blank gives 0; otherwise only the first space-separated token is parsed,
            // e.g. "12,50 zł" gives 12.50.
            return string.IsNullOrWhiteSpace(cena)
                       ? 0
                       : cena.Trim()
                           .Split(" ".ToArray(), StringSplitOptions.RemoveEmptyEntries).First().Trim().ParserPrzecinekKropka();
        }
    }
}
