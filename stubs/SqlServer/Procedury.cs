// Part of the SQL Server stand-in (see SerwerSql.cs): the WF-Mag stored procedures it answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace SqlServer
{
    /// <summary>
    /// WF-Mag's stored procedures that the WF-Mag plug-in calls, each doing plainly what its name
    /// and parameters say over the SQLite tables: create an order or a document and hand back its
    /// id, add a position with its values, give a numbering format, sum and confirm a document and
    /// give it its number.
    /// </summary>
    static class Procedury
    {
        class Wywolanie
        {
            public SqliteConnection Baza;
            public List<Parametr> Parametry;

            public object this[string nazwa]
            {
                get
                {
                    var p = Parametry.FirstOrDefault(x => string.Equals(x.Nazwa.Trim().TrimStart('@'), nazwa, StringComparison.OrdinalIgnoreCase));
                    return p == null ? null : p.Wartosc;
                }
                set
                {
                    var p = Parametry.FirstOrDefault(x => string.Equals(x.Nazwa.Trim().TrimStart('@'), nazwa, StringComparison.OrdinalIgnoreCase));
                    if (p != null) p.Wartosc = value;
                }
            }

            public decimal D(string nazwa) { return this[nazwa] == null ? 0 : Convert.ToDecimal(this[nazwa], CultureInfo.InvariantCulture); }
            public string S(string nazwa) { return this[nazwa] == null ? "" : Convert.ToString(this[nazwa], CultureInfo.InvariantCulture); }

            public object Sql(string sql, params object[] wartosci)
            {
                using (var polecenie = new SqliteCommand(sql, Baza))
                {
                    for (int i = 0; i < wartosci.Length; i++) polecenie.Parameters.Add(new SqliteParameter("@p" + i, Tsql.DoSqlite(wartosci[i])));
                    return polecenie.ExecuteScalar();
                }
            }

            public long Wstaw(string sql, params object[] wartosci)
            {
                Sql(sql, wartosci);
                return Convert.ToInt64(Sql("SELECT last_insert_rowid()"));
            }

            /// <summary>Next number of a document type: confirmed documents of that type plus one, in the given format.</summary>
            public string Numer(string tabela, string zatwierdzony, decimal idTypu, string format)
            {
                var ile = Convert.ToInt64(Sql("SELECT COUNT(*) FROM " + tabela + " WHERE ID_TYPU = @p0 AND " + zatwierdzony + " = 1", idTypu));
                return string.Format(string.IsNullOrEmpty(format) ? "{0}" : format, ile + 1);
            }
        }

        public static int Wykonaj(string nazwa, SqliteConnection baza, List<Parametr> parametry, Sesja sesja)
        {
            var w = new Wywolanie { Baza = baza, Parametry = parametry };
            switch (nazwa.ToUpperInvariant())
            {
                case "RM_DODAJZAMOWIENIE":
                    {
                        var id = w.Wstaw("INSERT INTO ZAMOWIENIE (ID_FIRMY, ID_KONTRAHENTA, ID_MAGAZYNU, TYP, DATA, BRUTTO_NETTO, ZATWIERDZONE) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0)",
                            w.D("id_firmy"), w.D("id_kontrahenta"), w.D("id_magazynu"), w.D("typ"), w.D("data"), w.S("brutto_netto"));
                        sesja.WynikKolumn(new List<Kolumna> { new Kolumna { Nazwa = "", Rodzaj = Rodzaj.Decimal } }, new List<object[]> { new object[] { (decimal)id } });
                        return 0;
                    }
                case "RM_DODAJPOZYCJEZAMOWIENIA":
                    w.Wstaw("INSERT INTO POZYCJA_ZAMOWIENIA (ID_ZAMOWIENIA, ID_ARTYKULU, KOD_VAT, ZAMOWIONO, CENA_NETTO, CENA_BRUTTO, JEDNOSTKA) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                        w.D("id_zamowienia"), w.D("id_artykulu"), w.S("kod_vat"), w.D("zamowiono"), w.D("cena_netto"), w.D("cena_brutto"), w.S("jednostka"));
                    return 0;
                case "JL_POBIERZFORMATNUMERACJI_SERVER":
                    {
                        var tabela = (int)w.D("dokument") == 3 ? "TYP_DOKUMENTU_HANDLOWEGO" : "TYP_DOKUMENTU_MAGAZYNOWEGO";
                        var sygnatura = Convert.ToString(w.Sql("SELECT SYGNATURA FROM " + tabela + " WHERE ID_TYPU = @p0", w.D("id_typu")));
                        if (string.IsNullOrEmpty(sygnatura)) throw new Exception("Nie ma typu dokumentu " + w.D("id_typu"));
                        w["format_num"] = sygnatura.ToUpperInvariant() + " {0}/" + DateTime.Now.Year;
                        w["okresnumeracji"] = 1L;
                        w["parametr1"] = 1L;
                        w["parametr2"] = 0L;
                        return 0;
                    }
                case "RM_ZATWIERDZZAMOWIENIE":
                    {
                        var id = w.D("id_zamowienia");
                        var numer = w.Numer("ZAMOWIENIE", "ZATWIERDZONE", w.D("id_typu"), w.S("num_format"));
                        w.Sql("UPDATE ZAMOWIENIE SET ID_TYPU = @p1, NUMER = @p2, NR_ZAM_KLIENTA = @p3, UWAGI = @p4, ZATWIERDZONE = 1, "
                            + "WARTOSC_NETTO = (SELECT IFNULL(SUM(ROUND(ZAMOWIONO * CENA_NETTO, 2)), 0) FROM POZYCJA_ZAMOWIENIA WHERE ID_ZAMOWIENIA = @p0), "
                            + "WARTOSC_BRUTTO = (SELECT IFNULL(SUM(ROUND(ZAMOWIONO * CENA_BRUTTO, 2)), 0) FROM POZYCJA_ZAMOWIENIA WHERE ID_ZAMOWIENIA = @p0) WHERE ID_ZAMOWIENIA = @p0",
                            id, w.D("id_typu"), numer, w.S("nr_zam_klienta"), w.S("uwagi"));
                        return 0;
                    }
                case "JL_DODAJPARAGONSERVER_PRE":
                    w["id_dok_handl"] = w.Wstaw("INSERT INTO DOKUMENT_HANDLOWY (ID_FIRMY, ID_MAGAZYNU, ID_TYPU, ID_KONTRAHENTA, DATA, MIEJSCE, ZATWIERDZONY) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0)",
                        w.D("id_firmy"), w.D("id_mag"), w.D("id_typu"), w.D("id_kontrahenta"), w.D("data"), w.S("miejsce"));
                    return 0;
                case "AP_DODAJWTLEDOKMAG_SERVER":
                    w["id_dokumentu"] = w.Wstaw("INSERT INTO DOKUMENT_MAGAZYNOWY (ID_FIRMY, ID_MAGAZYNU, ID_DOKUMENTU_HANDLOWEGO, ID_TYPU, ID_KONTRAHENTA, RODZAJ, DATA, ZATWIERDZONY) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 0)",
                        w.D("id_firmy"), w.D("id_mag"), w.D("id_dok_handl"), w.D("id_typu"), w.D("id_kontr"), w.S("rodzaj"), w.D("data"));
                    return 0;
                case "JL_ZATWIERDZPOZYCJE_SERVER":
                    {
                        var ilosc = w.D("ilosc");
                        var netto = Math.Round(ilosc * w.D("cena_netto"), 2, MidpointRounding.AwayFromZero);
                        var brutto = Math.Round(ilosc * w.D("cena_brutto"), 2, MidpointRounding.AwayFromZero);
                        var id = w.Wstaw("INSERT INTO POZYCJA_DOKUMENTU_MAGAZYNOWEGO (ID_DOK_MAGAZYNOWEGO, ID_DOKUMENTU_HANDLOWEGO, ID_ARTYKULU, ILOSC, JEDNOSTKA, KOD_VAT, CENA_NETTO, CENA_BRUTTO, WARTOSC_NETTO, WARTOSC_BRUTTO) "
                            + "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)",
                            w.D("id_dok_mag"), w.D("id_dok_handl"), w.D("id_art"), ilosc, w.S("jednostka"), w.S("kodVat"), w.D("cena_netto"), w.D("cena_brutto"), netto, brutto);
                        w["wartosc_pozycji_netto"] = netto;
                        w["wartosc_pozycji_brutto"] = brutto;
                        w["r_id_poz_dok"] = (decimal)id;
                        w["err_cichy"] = 0L;
                        return 0;
                    }
                case "JL_SUMUJDOKUMENTMAGAZYNOWY_SERVER":
                    {
                        var id = w.D("id_dok_mag");
                        var netto = Convert.ToDecimal(w.Sql("SELECT IFNULL(SUM(WARTOSC_NETTO), 0) FROM POZYCJA_DOKUMENTU_MAGAZYNOWEGO WHERE ID_DOK_MAGAZYNOWEGO = @p0", id));
                        var brutto = Convert.ToDecimal(w.Sql("SELECT IFNULL(SUM(WARTOSC_BRUTTO), 0) FROM POZYCJA_DOKUMENTU_MAGAZYNOWEGO WHERE ID_DOK_MAGAZYNOWEGO = @p0", id));
                        w.Sql("UPDATE DOKUMENT_MAGAZYNOWY SET SUMA_NETTO = @p1, SUMA_BRUTTO = @p2 WHERE ID_DOK_MAGAZYNOWEGO = @p0", id, netto, brutto);
                        w["suma_netto"] = Math.Round(netto, 2);
                        w["suma_brutto"] = Math.Round(brutto, 2);
                        return 0;
                    }
                case "JL_ZATWIERDZDOKUMENTMAGAZYNOWY":
                    {
                        var id = w.D("id_dok_mag");
                        var numer = w.Numer("DOKUMENT_MAGAZYNOWY", "ZATWIERDZONY", w.D("id_typu"), w.S("num_format"));
                        w.Sql("UPDATE DOKUMENT_MAGAZYNOWY SET NUMER = @p1, UWAGI = @p2, ZATWIERDZONY = 1 WHERE ID_DOK_MAGAZYNOWEGO = @p0", id, numer, w.S("uwagi"));
                        return 0;
                    }
                case "JL_ZATWIERDZDOKUMENTHANDLOWY_SERVER":
                    {
                        var id = w.D("id_dok_handl");
                        var numer = w.Numer("DOKUMENT_HANDLOWY", "ZATWIERDZONY", w.D("id_typu"), w.S("num_format"));
                        w.Sql("UPDATE DOKUMENT_HANDLOWY SET NUMER = @p1, FORMA_PLATNOSCI = @p2, MIEJSCE = @p3, ID_PLATNIKA = @p4, UWAGI = @p5, "
                            + "WARTOSC_NETTO = @p6, WARTOSC_BRUTTO = @p7, ZATWIERDZONY = 1 WHERE ID_DOKUMENTU_HANDLOWEGO = @p0",
                            id, numer, w.S("forma_platnosci"), w.S("miejsce"), w.D("id_platnika"), w.S("uwagi"), Math.Abs(w.D("wartosc_netto")), Math.Abs(w.D("wartosc_brutto")));
                        return 0;
                    }
            }
            // Every name not handled above ends here with SQL Server's wording for a missing
            // procedure. Rpc in Sesja.cs sends it as error 50000, while SQL Server reports this
            // case as error 2812.
            throw new Exception("Could not find stored procedure '" + nazwa + "'.");
        }
    }
}
