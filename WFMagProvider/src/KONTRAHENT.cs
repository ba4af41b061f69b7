#pragma warning disable 1591
namespace WFMagProvider
{
	using System.Data.Linq.Mapping;

	/// <summary>
	/// Customer (KONTRAHENT) as LINQ to SQL maps it: the columns PobierzIDKlienta reads and sets
	/// when it finds or adds the customer of an order.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KONTRAHENT")]
	public partial class KONTRAHENT
	{
		/// <summary>
		/// The key is not marked IsDbGenerated, so the code inserting a customer must assign it
		/// itself. Decimal(18,0) holds whole numbers only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL", IsPrimaryKey=true)]
		public decimal ID_KONTRAHENTA { get; set; }

		/// <summary>
		/// NOT NULL. An unset value is inserted as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_FIRMY { get; set; }

		/// <summary>
		/// NOT NULL. An unset value is inserted as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_PLATNIKA { get; set; }

		/// <summary>
		/// The only nullable integer here. A null writes NULL rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
		public System.Nullable<int> KOD_KONTRAHENTA { get; set; }

		/// <summary>
		/// VarChar(100): SQL Server rejects a longer value when changes are submitted. VarChar
		/// stores text in the column's code page, not as Unicode.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
		public string NAZWA { get; set; }

		/// <summary>
		/// Allows up to 255 characters, more than NAZWA.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(255)")]
		public string NAZWA_PELNA { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(255)")]
		public string ADRES_EMAIL { get; set; }

		/// <summary>
		/// Limited to 20 characters. Longer input fails on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
		public string NIP { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string MIEJSCOWOSC { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
		public string ULICA_LOKAL { get; set; }

		/// <summary>
		/// Limited to 10 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(10)")]
		public string KOD_POCZTOWY { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(30)")]
		public string NR_AKCYZOWY { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(30)")]
		public string FORMA_PLATNOSCI { get; set; }

		/// <summary>
		/// TinyInt maps to byte, so values are limited to 0–255 and an unset one is written as 0.
		/// The same applies to every TinyInt NOT NULL column below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte ODBIORCA { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte DOSTAWCA { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte PLATNIK_VAT { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte UTWORZONY_W_SYSTEMIE_ZEWNETRZNYM { get; set; }

		/// <summary>
		/// Decimal(16,2) keeps two decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,2) NOT NULL")]
		public decimal LIMIT_KUPIECKI { get; set; }

		/// <summary>
		/// Int NOT NULL. An unset value is written as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TERMIN_NALEZNOSCI { get; set; }

		/// <summary>
		/// Int NOT NULL, so an unset value is written as 0, as with TERMIN_NALEZNOSCI.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TERMIN_ZOBOWIAZAN { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte PRIORYTET { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte FLAGA_STANU { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte BLOKOWANIE { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte Incydentalny { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte ZABLOKOWANY { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte AUTOFISKALIZACJA { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte ZBIORCZE_PLATNOSCI { get; set; }

		/// <summary>
		/// Decimal(16,2), like LIMIT_KUPIECKI, so it keeps two decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,2) NOT NULL")]
		public decimal LOJAL_PKT { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,2) NOT NULL")]
		public decimal LOJAL_WARTOSC { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte MP { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte PODLEGA_PROMOCJI { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte WEWNETRZNY { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte OPERATOR_PLATNOSCI { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte ZGODA_NA_FAKTURY_ELEKTRONICZNE { get; set; }

		/// <summary>
		/// NOT NULL decimal key-sized column. Unless set, it is inserted as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_ETYKIETY { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte AKCYZA_ZWOLNIONY { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte VAT_CZYNNY { get; set; }

		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte PRG_LOJAL { get; set; }

		/// <summary>
		/// Decimal(16,2) NOT NULL. An unset value is written as 0.00.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(16,2) NOT NULL")]
		public decimal PRG_LOJAL_KWOTA { get; set; }

		/// <summary>
		/// NOT NULL. An unset value is inserted as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0) NOT NULL")]
		public decimal ID_GRUPY { get; set; }

		/// <summary>
		/// Int NOT NULL, defaulting to 0 on a new object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int DNI_PO_TERMINIE { get; set; }

		/// <summary>
		/// Nullable unlike the other Decimal(18,0) columns, so leaving it unset stores NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_KLASYFIKACJI { get; set; }
	}
}
#pragma warning restore 1591
