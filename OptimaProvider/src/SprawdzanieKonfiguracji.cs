/*
 * Two configuration checks that turn any failure into an exception with a user-facing message,
 * keeping the cause as the inner exception. BazaDanych queries the first Firma row through
 * OptimaLib.DBContext; Optima runs a contractor lookup by NIP through OptimaApp.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace OptimaProvider
{
    public static class SprawdzanieKonfiguracji
    {
        public static void BazaDanych()
        {
            OptimaDbDataContext db = null;
            try
            {
                db = OptimaLib.DBContext;                
                // The row itself is unused and an empty table still passes; only an exception
                // counts as failure.
                var firma = db.Firmas.FirstOrDefault();
            }
            catch (Exception ex)
            {
                db = null;
                throw new Exception("Problem z bazą danych - sprawdź dane połączenia z bazą danych. Wyjątek: \r\n " + ex.Message,ex);
            }
            db = null;
        }
        public static void Optima()
        {
            try
            {
                // The lookup's result is discarded, so success only means the call returned
                // without throwing.
                OptimaApp.SprawdzenieCzyJestKontrahentONIP("12321314");
            }
            catch (Exception ex) { throw new Exception("Błąd uruchomienia Optimy. Wyjątek: \r\n" + ex.Message,ex); }
        }
    }
}
