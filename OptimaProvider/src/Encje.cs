// Optima's tables as LINQ to SQL maps them: the ones the code queries (TwrGrupyView, DefCeny,
// Magazyny, DokDefinicje, FormyPlatnosci) with the columns it reads, and the ones the data
// context only names, with their key and the columns the plug-in's SQL uses.
#pragma warning disable 1591
namespace OptimaProvider
{
	using System.Data.Linq.Mapping;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.TwrGrupyView")]
	public partial class TwrGrupyView
	{
		/// <summary>
		/// Marked as the primary key so LINQ to SQL can track rows of the CDN.TwrGrupyView view by
		/// it, even though the object is a view.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int GIDNumer { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int GrONumer { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string Kod { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(255)")]
		public string Nazwa { get; set; }
		/// <summary>
		/// Up to 1024 characters; a NULL column reads as a null string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(1024)")]
		public string Sciezka { get; set; }
		/// <summary>
		/// Non-nullable int, so every view row must carry a level.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int Poziom { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.DefCeny")]
	public partial class DefCeny
	{
		/// <summary>
		/// Key of CDN.DefCeny; DfC_Lp below is a separate non-null int column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int DfC_DfCId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int DfC_Lp { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string DfC_Nazwa { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.Magazyny")]
	public partial class Magazyny
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Mag_MagId { get; set; }
		/// <summary>
		/// Symbols are limited to 20 characters by the column type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
		public string Mag_Symbol { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string Mag_Nazwa { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.DokDefinicje")]
	public partial class DokDefinicje
	{
		/// <summary>
		/// Key column; DDf_Klasa at the end is a non-null int read alongside symbol and name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int DDf_DDfID { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
		public string DDf_Symbol { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(100)")]
		public string DDf_Nazwa { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int DDf_Klasa { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.FormyPlatnosci")]
	public partial class FormyPlatnosci
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int FPl_FPlId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string FPl_Nazwa { get; set; }
		/// <summary>
		/// TinyInt maps to byte, so code compares this flag as a number, not as a bool.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="TinyInt NOT NULL")]
		public byte FPl_NieAktywny { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.TwrAtrybuty")]
	public partial class TwrAtrybuty
	{
		/// <summary>
		/// Key of CDN.TwrAtrybuty; the other int columns are non-null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TwA_TwAId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwA_TwrId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwA_DeAId { get; set; }
		/// <summary>
		/// Text value up to 1024 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(1024)")]
		public string TwA_WartoscTxt { get; set; }
		/// <summary>
		/// The only nullable numeric column in these maps, so NULL in the database reads as a null
		/// int? rather than failing materialisation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int")]
		public System.Nullable<int> TwA_DABID { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.TwrCeny")]
	public partial class TwrCeny
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TwC_TwCID { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwC_TwrID { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwC_TwCNumer { get; set; }
		/// <summary>
		/// Decimal(15,2) keeps two fractional digits, while TwD_Ilosc below keeps four.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(15,2) NOT NULL")]
		public decimal TwC_Wartosc { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwC_Typ { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.TwrDost")]
	public partial class TwrDost
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TwD_TwDId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwD_TwrId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwD_MagId { get; set; }
		/// <summary>
		/// Decimal(15,4) holds quantities such as 1.2500.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Decimal(15,4) NOT NULL")]
		public decimal TwD_Ilosc { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.TwrGrupy")]
	public partial class TwrGrupy
	{
		/// <summary>
		/// TwG_TwGID is the key here, separate from TwG_GIDNumer.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TwG_TwGID { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwG_GIDTyp { get; set; }
		/// <summary>
		/// These carry the same names as the view's GIDNumer and GrONumer, with the TwG_ prefix
		/// added.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwG_GIDNumer { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwG_GrONumer { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string TwG_Kod { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(255)")]
		public string TwG_Nazwa { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.TwrJm")]
	public partial class TwrJm
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int TwJ_TwJID { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int TwJ_TwrID { get; set; }
		/// <summary>
		/// Unit names are limited to 20 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
		public string TwJ_JM { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.KntGrupy")]
	public partial class KntGrupy
	{
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int KnG_KnGID { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL")]
		public int KnG_KntID { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string KnG_Kod { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.Kontrahenci")]
	public partial class KntKarty
	{
		/// <summary>
		/// The class is named KntKarty but maps to CDN.Kontrahenci, so queries use KntKarty while
		/// the SQL reads that table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Knt_KntId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
		public string Knt_Kod { get; set; }
		/// <summary>
		/// VarChar(20) also fits a dashed NIP from Helpers.formatNip: "123-456-78-90" is 13
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(20)")]
		public string Knt_Nip { get; set; }
		/// <summary>
		/// Up to 255 characters; NULL reads as a null string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(255)")]
		public string Knt_Email { get; set; }
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.Producenci")]
	public partial class Producenci
	{
		/// <summary>
		/// Key of CDN.Producenci; code and name are nullable text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int Prd_PrdId { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(50)")]
		public string Prd_Kod { get; set; }
		[global::System.Data.Linq.Mapping.ColumnAttribute(DbType="VarChar(255)")]
		public string Prd_Nazwa { get; set; }
	}

}
#pragma warning restore 1591
