/*
 * Maps rows of the CDN.TwrKarty table onto a LINQ to SQL entity in which each public property
 * reads and writes one private field, named like the property with a leading underscore. Because
 * every ColumnAttribute names its Storage field, a DataContext loading a row writes straight into
 * those fields, and the property setters run only when application code assigns a value. The class
 * declares no key, association or change notification, so each instance is just a bag of column
 * values. Until a row is loaded or a value assigned, fields hold C# defaults: zero for numbers and
 * null for strings and nullable numbers.
 */
namespace OptimaProvider
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// No member sets IsPrimaryKey, so LINQ to SQL can query this table through
	/// Table&lt;TwrKarty&gt; but refuses inserts, updates and deletes submitted for it. It also
	/// keeps no identity cache for it, so two queries reading the same row return two separate
	/// objects.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.TwrKarty")]
	public class TwrKarty
	{
		
		/// <summary>
		/// Nullable because the SmallInt column has no NOT NULL: a SQL NULL loads as null, and any
		/// value lies between -32768 and 32767.
		/// </summary>
		private System.Nullable<short> _Twr_GIDTyp;
		
		/// <summary>
		/// An Int column, so unlike _Twr_GIDTyp and _Twr_GIDLp, which are SmallInt, this field and
		/// _Twr_GIDNumer can hold values above 32767, such as 40000.
		/// </summary>
		private System.Nullable<int> _Twr_GIDFirma;
		
		private System.Nullable<int> _Twr_GIDNumer;
		
		private System.Nullable<short> _Twr_GIDLp;
		
		/// <summary>
		/// Non-nullable int backed by an Int NOT NULL column; a new instance holds 0 here until a
		/// row is loaded or a value assigned.
		/// </summary>
		private int _Twr_Typ;
		
		/// <summary>
		/// Null on a new instance even though the column is NOT NULL, so a value must be assigned
		/// before the object describes a complete row.
		/// </summary>
		private string _Twr_Kod;
		
		private string _Twr_KodFormat;
		
		private string _Twr_FPPKod;
		
		private string _Twr_Nazwa;
		
		private string _Twr_Nazwa1;
		
		private string _Twr_Certyfikat;
		
		private string _Twr_Sww;
		
		private string _Twr_Ean;
		
		private string _Twr_Jm;
		
		private int _Twr_Waga;
		
		private string _Twr_WJm;
		
		private int _Twr_JmFormat;
		
		/// <summary>
		/// Decimal(15,4) leaves 11 digits before the point and 4 after, so 12345678901.2345 is the
		/// largest value the column can hold.
		/// </summary>
		private decimal _Twr_IloscZam;
		
		private decimal _Twr_IloscMin;
		
		private decimal _Twr_IloscMax;
		
		private int _Twr_Ubytek;
		
		/// <summary>
		/// TinyInt maps to byte, so the C# type itself limits the value to 0 through 255.
		/// </summary>
		private byte _Twr_Prog;
		
		private byte _Twr_Upust;
		
		private byte _Twr_UpustData;
		
		/// <summary>
		/// Paired with _Twr_UpustDataDo. Either end may be null on its own, and nothing in the
		/// class ties the two together.
		/// </summary>
		private System.Nullable<int> _Twr_UpustDataOd;
		
		private System.Nullable<int> _Twr_UpustDataDo;
		
		private byte _Twr_UpustGodz;
		
		private System.Nullable<int> _Twr_UpustGodzOd;
		
		private System.Nullable<int> _Twr_UpustGodzDo;
		
		private int _Twr_AutoZam;
		
		private int _Twr_IloscAZam;
		
		private int _Twr_CzasDst;
		
		/// <summary>
		/// Nullable int: a NULL in the row and a fresh instance both produce null here, never 0.
		/// </summary>
		private System.Nullable<int> _Twr_CenaSpr;
		
		private int _Twr_JmDomyslna;
		
		/// <summary>
		/// The name is capitalised TWR_, not Twr_. Since the mapping gives no Name, LINQ to SQL
		/// uses that exact spelling as the column name.
		/// </summary>
		private int _TWR_JMDomyslnaZak;
		
		private int _Twr_DstDomyslny;
		
		private int _Twr_RozliczMag;
		
		private int _Twr_Zakup;
		
		private int _Twr_Sprzedaz;
		
		/// <summary>
		/// One of only two nullable string columns, with _Twr_GrupaPodSpr: its DbType lacks NOT
		/// NULL and it has no CanBeNull=false.
		/// </summary>
		private string _Twr_GrupaPod;
		
		private int _Twr_Akcyza;
		
		/// <summary>
		/// _Twr_OpeTyp through _Twr_OpeLp repeat the Typ, Firma, Numer and Lp suffixes of the GID
		/// columns, but as Int NOT NULL, so they cannot use null for absence.
		/// </summary>
		private int _Twr_OpeTyp;
		
		private int _Twr_OpeFirma;
		
		private int _Twr_OpeNumer;
		
		private int _Twr_OpeLp;
		
		private int _Twr_PrcTyp;
		
		private int _Twr_PrcFirma;
		
		private int _Twr_PrcNumer;
		
		private int _Twr_PrcLp;
		
		private int _Twr_KontaktTyp;
		
		private int _Twr_KontaktZa;
		
		private int _Twr_KontaktJC;
		
		private int _Twr_Okresowy;
		
		private string _Twr_Cel;
		
		private string _Twr_Atrybut1;
		
		private int _Twr_Format1;
		
		private string _Twr_Wartosc1;
		
		private string _Twr_Atrybut2;
		
		private int _Twr_Format2;
		
		private string _Twr_Wartosc2;
		
		private string _Twr_Atrybut3;
		
		private int _Twr_Format3;
		
		private string _Twr_Wartosc3;
		
		private int _Twr_Punkty;
		
		private int _Twr_Koncesja;
		
		private string _Twr_Konto1;
		
		private string _Twr_Konto2;
		
		private string _Twr_Konto3;
		
		private string _Twr_Polozenie;
		
		private string _Twr_Katalog;
		
		private byte _Twr_WCenniku;
		
		private byte _Twr_EdycjaNazwy;
		
		private byte _Twr_BezRabatu;
		
		private byte _Twr_KopiujOpis;
		
		private string _Twr_URL;
		
		private string _Twr_Warunek;
		
		private int _Twr_ObjetoscL;
		
		private int _Twr_ObjetoscM;
		
		private int _Twr_LastModL;
		
		private int _Twr_LastModO;
		
		private int _Twr_LastModC;
		
		private int _Twr_TerminZwrotu;
		
		private int _Twr_ZakupAutoryz;
		
		private int _Twr_MagTyp;
		
		private int _Twr_MagFirma;
		
		private int _Twr_MagNumer;
		
		private int _Twr_MagLp;
		
		/// <summary>
		/// Decimal(5,2) gives three digits before the point and two after, so values range from
		/// -999.99 to 999.99.
		/// </summary>
		private decimal _Twr_MarzaMin;
		
		/// <summary>
		/// Decimal(15,2) keeps only two fractional digits, against four for the Ilosc columns.
		/// </summary>
		private decimal _Twr_KosztUslugi;
		
		private byte _Twr_KosztUTyp;
		
		private int _Twr_Clo;
		
		private int _Twr_PodatekImp;
		
		private int _Twr_StanInfoLimit;
		
		private int _Twr_StanInfoMax;
		
		private int _Twr_StanInfoProcent;
		
		private int _Twr_Aktywna;
		
		private int _Twr_Wsk;
		
		private int _Twr_CCKTyp;
		
		private int _Twr_CCKFirma;
		
		private int _Twr_CCKNumer;
		
		private int _Twr_CCKLp;
		
		private int _Twr_PrdTyp;
		
		private int _Twr_PrdFirma;
		
		private int _Twr_PrdNumer;
		
		private int _Twr_PrdLp;
		
		/// <summary>
		/// The M-suffixed fields form a second set of four Int NOT NULL columns with the same
		/// suffixes as _Twr_OpeTyp through _Twr_OpeLp.
		/// </summary>
		private int _Twr_OpeTypM;
		
		private int _Twr_OpeFirmaM;
		
		private int _Twr_OpeNumerM;
		
		private int _Twr_OpeLpM;
		
		private string _Twr_PCN;
		
		private int _Twr_Notowania;
		
		private int _Twr_WagaBrutto;
		
		private string _Twr_WJmBrutto;
		
		private string _Twr_GrupaPodSpr;
		
		private int _Twr_Licencja;
		
		private int _Twr_Blokada;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create an instance for each row, and
		/// then fills the fields through their Storage names, so every field stays at its default
		/// until then.
		/// </summary>
		public TwrKarty()
		{
		}
		
		/// <summary>
		/// Storage makes LINQ to SQL read and write _Twr_GIDTyp directly and bypass this property,
		/// so logic added to the setter would not run when rows are loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_GIDTyp", DbType="SmallInt")]
		public System.Nullable<short> Twr_GIDTyp
		{
			get
			{
				// Returns the field unchanged: a NULL column comes back as null, not 0.
				return this._Twr_GIDTyp;
			}
			set
			{
				// Lifted Nullable comparison: null against null counts as equal and skips the
				// write, while null against 5 differs and stores 5.
				if ((this._Twr_GIDTyp != value))
				{
					this._Twr_GIDTyp = value;
				}
			}
		}
		
		/// <summary>
		/// No Name is given, so the column is called Twr_GIDFirma after the property; renaming the
		/// property changes the column the generated SQL refers to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_GIDFirma", DbType="Int")]
		public System.Nullable<int> Twr_GIDFirma
		{
			get
			{
				return this._Twr_GIDFirma;
			}
			set
			{
				// int? comparison treats null and 0 as different, so assigning 0 over null does
				// store 0.
				if ((this._Twr_GIDFirma != value))
				{
					this._Twr_GIDFirma = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_GIDNumer", DbType="Int")]
		public System.Nullable<int> Twr_GIDNumer
		{
			get
			{
				return this._Twr_GIDNumer;
			}
			set
			{
				if ((this._Twr_GIDNumer != value))
				{
					this._Twr_GIDNumer = value;
				}
			}
		}
		
		/// <summary>
		/// SmallInt and short share the range -32768 to 32767, so every value the column can hold
		/// fits this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_GIDLp", DbType="SmallInt")]
		public System.Nullable<short> Twr_GIDLp
		{
			get
			{
				return this._Twr_GIDLp;
			}
			set
			{
				if ((this._Twr_GIDLp != value))
				{
					this._Twr_GIDLp = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL maps to plain int. LINQ to SQL cannot put a NULL into this non-nullable
		/// member and throws when materializing such a row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Typ", DbType="Int NOT NULL")]
		public int Twr_Typ
		{
			get
			{
				return this._Twr_Typ;
			}
			set
			{
				// The guard writes only when the value differs. Since no change event is raised,
				// the result is the same as a plain assignment.
				if ((this._Twr_Typ != value))
				{
					this._Twr_Typ = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the member is non-nullable, and VarChar(40) limits a
		/// loaded value to at most 40 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Kod", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Twr_Kod
		{
			get
			{
				return this._Twr_Kod;
			}
			set
			{
				// String != compares contents ordinally and case-sensitively: "AB" replacing "ab"
				// is stored, but an equal string from another source is skipped.
				if ((this._Twr_Kod != value))
				{
					this._Twr_Kod = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) NOT NULL caps the value at one character; a longer string cannot be held by
		/// this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_KodFormat", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_KodFormat
		{
			get
			{
				return this._Twr_KodFormat;
			}
			set
			{
				if ((this._Twr_KodFormat != value))
				{
					this._Twr_KodFormat = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_FPPKod", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_FPPKod
		{
			get
			{
				return this._Twr_FPPKod;
			}
			set
			{
				if ((this._Twr_FPPKod != value))
				{
					this._Twr_FPPKod = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(255) is the widest text column mapped here, so this property accepts the longest
		/// strings of the table.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Nazwa", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
		public string Twr_Nazwa
		{
			get
			{
				return this._Twr_Nazwa;
			}
			set
			{
				if ((this._Twr_Nazwa != value))
				{
					this._Twr_Nazwa = value;
				}
			}
		}
		
		/// <summary>
		/// Despite the Nazwa stem, this column is VarChar(1), so it holds at most one character
		/// while Twr_Nazwa holds up to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Nazwa1", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Nazwa1
		{
			get
			{
				return this._Twr_Nazwa1;
			}
			set
			{
				if ((this._Twr_Nazwa1 != value))
				{
					this._Twr_Nazwa1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Certyfikat", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Certyfikat
		{
			get
			{
				return this._Twr_Certyfikat;
			}
			set
			{
				if ((this._Twr_Certyfikat != value))
				{
					this._Twr_Certyfikat = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(20) NOT NULL, the same width as Twr_Jm.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Sww", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Twr_Sww
		{
			get
			{
				return this._Twr_Sww;
			}
			set
			{
				if ((this._Twr_Sww != value))
				{
					this._Twr_Sww = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(40), as wide as Twr_Kod and Twr_Katalog.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Ean", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Twr_Ean
		{
			get
			{
				return this._Twr_Ean;
			}
			set
			{
				if ((this._Twr_Ean != value))
				{
					this._Twr_Ean = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Jm", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Twr_Jm
		{
			get
			{
				return this._Twr_Jm;
			}
			set
			{
				if ((this._Twr_Jm != value))
				{
					this._Twr_Jm = value;
				}
			}
		}
		
		/// <summary>
		/// An Int NOT NULL column, so this property holds whole numbers only, unlike Twr_IloscZam
		/// with its four decimal places.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Waga", DbType="Int NOT NULL")]
		public int Twr_Waga
		{
			get
			{
				return this._Twr_Waga;
			}
			set
			{
				if ((this._Twr_Waga != value))
				{
					this._Twr_Waga = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_WJm", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_WJm
		{
			get
			{
				return this._Twr_WJm;
			}
			set
			{
				if ((this._Twr_WJm != value))
				{
					this._Twr_WJm = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL read and written unchanged; the class assigns no meaning to particular
		/// values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_JmFormat", DbType="Int NOT NULL")]
		public int Twr_JmFormat
		{
			get
			{
				return this._Twr_JmFormat;
			}
			set
			{
				if ((this._Twr_JmFormat != value))
				{
					this._Twr_JmFormat = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,4) NOT NULL: values held by the column carry at most four decimal places,
		/// such as 1.2346 but never 1.23456.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_IloscZam", DbType="Decimal(15,4) NOT NULL")]
		public decimal Twr_IloscZam
		{
			get
			{
				return this._Twr_IloscZam;
			}
			set
			{
				// Decimal equality ignores trailing zeros: with 1.0 stored, assigning 1.00 counts
				// as equal and is skipped, so the field keeps the 1.0 form and prints as "1.0".
				if ((this._Twr_IloscZam != value))
				{
					this._Twr_IloscZam = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_IloscMin", DbType="Decimal(15,4) NOT NULL")]
		public decimal Twr_IloscMin
		{
			get
			{
				return this._Twr_IloscMin;
			}
			set
			{
				if ((this._Twr_IloscMin != value))
				{
					this._Twr_IloscMin = value;
				}
			}
		}
		
		/// <summary>
		/// Twr_IloscMin and Twr_IloscMax are set independently, and the class keeps no ordering
		/// between them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_IloscMax", DbType="Decimal(15,4) NOT NULL")]
		public decimal Twr_IloscMax
		{
			get
			{
				return this._Twr_IloscMax;
			}
			set
			{
				if ((this._Twr_IloscMax != value))
				{
					this._Twr_IloscMax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Ubytek", DbType="Int NOT NULL")]
		public int Twr_Ubytek
		{
			get
			{
				return this._Twr_Ubytek;
			}
			set
			{
				if ((this._Twr_Ubytek != value))
				{
					this._Twr_Ubytek = value;
				}
			}
		}
		
		/// <summary>
		/// The comparison and the assignment stay within byte; a caller holding an int must cast
		/// it, and a checked cast of 300 throws.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Prog", DbType="TinyInt NOT NULL")]
		public byte Twr_Prog
		{
			get
			{
				return this._Twr_Prog;
			}
			set
			{
				if ((this._Twr_Prog != value))
				{
					this._Twr_Prog = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Upust", DbType="TinyInt NOT NULL")]
		public byte Twr_Upust
		{
			get
			{
				return this._Twr_Upust;
			}
			set
			{
				if ((this._Twr_Upust != value))
				{
					this._Twr_Upust = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_UpustData", DbType="TinyInt NOT NULL")]
		public byte Twr_UpustData
		{
			get
			{
				return this._Twr_UpustData;
			}
			set
			{
				if ((this._Twr_UpustData != value))
				{
					this._Twr_UpustData = value;
				}
			}
		}
		
		/// <summary>
		/// An Int column without NOT NULL, so this property and Twr_UpustDataDo may both be null,
		/// while Twr_UpustData, a TinyInt NOT NULL, always has a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_UpustDataOd", DbType="Int")]
		public System.Nullable<int> Twr_UpustDataOd
		{
			get
			{
				return this._Twr_UpustDataOd;
			}
			set
			{
				// null to 20 is a change, and so is 20 to null, which writes and clears the field;
				// only null to null is skipped.
				if ((this._Twr_UpustDataOd != value))
				{
					this._Twr_UpustDataOd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_UpustDataDo", DbType="Int")]
		public System.Nullable<int> Twr_UpustDataDo
		{
			get
			{
				return this._Twr_UpustDataDo;
			}
			set
			{
				if ((this._Twr_UpustDataDo != value))
				{
					this._Twr_UpustDataDo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_UpustGodz", DbType="TinyInt NOT NULL")]
		public byte Twr_UpustGodz
		{
			get
			{
				return this._Twr_UpustGodz;
			}
			set
			{
				if ((this._Twr_UpustGodz != value))
				{
					this._Twr_UpustGodz = value;
				}
			}
		}
		
		/// <summary>
		/// The same nullable Int shape as the UpustData pair; each bound is stored without any
		/// check against the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_UpustGodzOd", DbType="Int")]
		public System.Nullable<int> Twr_UpustGodzOd
		{
			get
			{
				return this._Twr_UpustGodzOd;
			}
			set
			{
				if ((this._Twr_UpustGodzOd != value))
				{
					this._Twr_UpustGodzOd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_UpustGodzDo", DbType="Int")]
		public System.Nullable<int> Twr_UpustGodzDo
		{
			get
			{
				return this._Twr_UpustGodzDo;
			}
			set
			{
				if ((this._Twr_UpustGodzDo != value))
				{
					this._Twr_UpustGodzDo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_AutoZam", DbType="Int NOT NULL")]
		public int Twr_AutoZam
		{
			get
			{
				return this._Twr_AutoZam;
			}
			set
			{
				if ((this._Twr_AutoZam != value))
				{
					this._Twr_AutoZam = value;
				}
			}
		}
		
		/// <summary>
		/// An Int column, unlike the Decimal(15,4) Ilosc columns, so fractional quantities cannot
		/// be held here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_IloscAZam", DbType="Int NOT NULL")]
		public int Twr_IloscAZam
		{
			get
			{
				return this._Twr_IloscAZam;
			}
			set
			{
				if ((this._Twr_IloscAZam != value))
				{
					this._Twr_IloscAZam = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_CzasDst", DbType="Int NOT NULL")]
		public int Twr_CzasDst
		{
			get
			{
				return this._Twr_CzasDst;
			}
			set
			{
				if ((this._Twr_CzasDst != value))
				{
					this._Twr_CzasDst = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable int: the getter returns null when the row holds NULL, so callers need HasValue
		/// or ?? before doing arithmetic.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_CenaSpr", DbType="Int")]
		public System.Nullable<int> Twr_CenaSpr
		{
			get
			{
				return this._Twr_CenaSpr;
			}
			set
			{
				if ((this._Twr_CenaSpr != value))
				{
					this._Twr_CenaSpr = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_JmDomyslna", DbType="Int NOT NULL")]
		public int Twr_JmDomyslna
		{
			get
			{
				return this._Twr_JmDomyslna;
			}
			set
			{
				if ((this._Twr_JmDomyslna != value))
				{
					this._Twr_JmDomyslna = value;
				}
			}
		}
		
		/// <summary>
		/// Property and storage both use the TWR_ capitalisation, and the mapped column name is
		/// taken from this property name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TWR_JMDomyslnaZak", DbType="Int NOT NULL")]
		public int TWR_JMDomyslnaZak
		{
			get
			{
				return this._TWR_JMDomyslnaZak;
			}
			set
			{
				if ((this._TWR_JMDomyslnaZak != value))
				{
					this._TWR_JMDomyslnaZak = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_DstDomyslny", DbType="Int NOT NULL")]
		public int Twr_DstDomyslny
		{
			get
			{
				return this._Twr_DstDomyslny;
			}
			set
			{
				if ((this._Twr_DstDomyslny != value))
				{
					this._Twr_DstDomyslny = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_RozliczMag", DbType="Int NOT NULL")]
		public int Twr_RozliczMag
		{
			get
			{
				return this._Twr_RozliczMag;
			}
			set
			{
				if ((this._Twr_RozliczMag != value))
				{
					this._Twr_RozliczMag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Zakup", DbType="Int NOT NULL")]
		public int Twr_Zakup
		{
			get
			{
				return this._Twr_Zakup;
			}
			set
			{
				if ((this._Twr_Zakup != value))
				{
					this._Twr_Zakup = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Sprzedaz", DbType="Int NOT NULL")]
		public int Twr_Sprzedaz
		{
			get
			{
				return this._Twr_Sprzedaz;
			}
			set
			{
				if ((this._Twr_Sprzedaz != value))
				{
					this._Twr_Sprzedaz = value;
				}
			}
		}
		
		/// <summary>
		/// Neither the DbType nor CanBeNull forbids null, so LINQ to SQL treats this string as
		/// nullable and loads NULL as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_GrupaPod", DbType="VarChar(1)")]
		public string Twr_GrupaPod
		{
			get
			{
				return this._Twr_GrupaPod;
			}
			set
			{
				if ((this._Twr_GrupaPod != value))
				{
					this._Twr_GrupaPod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Akcyza", DbType="Int NOT NULL")]
		public int Twr_Akcyza
		{
			get
			{
				return this._Twr_Akcyza;
			}
			set
			{
				if ((this._Twr_Akcyza != value))
				{
					this._Twr_Akcyza = value;
				}
			}
		}
		
		/// <summary>
		/// The first of four Int NOT NULL columns sharing the Ope prefix. They load with the row,
		/// but the class declares no association linking them to another entity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeTyp", DbType="Int NOT NULL")]
		public int Twr_OpeTyp
		{
			get
			{
				return this._Twr_OpeTyp;
			}
			set
			{
				if ((this._Twr_OpeTyp != value))
				{
					this._Twr_OpeTyp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeFirma", DbType="Int NOT NULL")]
		public int Twr_OpeFirma
		{
			get
			{
				return this._Twr_OpeFirma;
			}
			set
			{
				if ((this._Twr_OpeFirma != value))
				{
					this._Twr_OpeFirma = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeNumer", DbType="Int NOT NULL")]
		public int Twr_OpeNumer
		{
			get
			{
				return this._Twr_OpeNumer;
			}
			set
			{
				if ((this._Twr_OpeNumer != value))
				{
					this._Twr_OpeNumer = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeLp", DbType="Int NOT NULL")]
		public int Twr_OpeLp
		{
			get
			{
				return this._Twr_OpeLp;
			}
			set
			{
				if ((this._Twr_OpeLp != value))
				{
					this._Twr_OpeLp = value;
				}
			}
		}
		
		/// <summary>
		/// The Prc group repeats the Typ, Firma, Numer and Lp suffix pattern as four independent
		/// Int NOT NULL columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrcTyp", DbType="Int NOT NULL")]
		public int Twr_PrcTyp
		{
			get
			{
				return this._Twr_PrcTyp;
			}
			set
			{
				if ((this._Twr_PrcTyp != value))
				{
					this._Twr_PrcTyp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrcFirma", DbType="Int NOT NULL")]
		public int Twr_PrcFirma
		{
			get
			{
				return this._Twr_PrcFirma;
			}
			set
			{
				if ((this._Twr_PrcFirma != value))
				{
					this._Twr_PrcFirma = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrcNumer", DbType="Int NOT NULL")]
		public int Twr_PrcNumer
		{
			get
			{
				return this._Twr_PrcNumer;
			}
			set
			{
				if ((this._Twr_PrcNumer != value))
				{
					this._Twr_PrcNumer = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrcLp", DbType="Int NOT NULL")]
		public int Twr_PrcLp
		{
			get
			{
				return this._Twr_PrcLp;
			}
			set
			{
				if ((this._Twr_PrcLp != value))
				{
					this._Twr_PrcLp = value;
				}
			}
		}
		
		/// <summary>
		/// One of three Int NOT NULL columns sharing the Kontakt prefix, each set and read on its
		/// own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_KontaktTyp", DbType="Int NOT NULL")]
		public int Twr_KontaktTyp
		{
			get
			{
				return this._Twr_KontaktTyp;
			}
			set
			{
				if ((this._Twr_KontaktTyp != value))
				{
					this._Twr_KontaktTyp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_KontaktZa", DbType="Int NOT NULL")]
		public int Twr_KontaktZa
		{
			get
			{
				return this._Twr_KontaktZa;
			}
			set
			{
				if ((this._Twr_KontaktZa != value))
				{
					this._Twr_KontaktZa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_KontaktJC", DbType="Int NOT NULL")]
		public int Twr_KontaktJC
		{
			get
			{
				return this._Twr_KontaktJC;
			}
			set
			{
				if ((this._Twr_KontaktJC != value))
				{
					this._Twr_KontaktJC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Okresowy", DbType="Int NOT NULL")]
		public int Twr_Okresowy
		{
			get
			{
				return this._Twr_Okresowy;
			}
			set
			{
				if ((this._Twr_Okresowy != value))
				{
					this._Twr_Okresowy = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) NOT NULL with CanBeNull=false, so at most one character, and the member is
		/// treated as non-nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Cel", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Cel
		{
			get
			{
				return this._Twr_Cel;
			}
			set
			{
				if ((this._Twr_Cel != value))
				{
					this._Twr_Cel = value;
				}
			}
		}
		
		/// <summary>
		/// Atrybut, Format and Wartosc repeat with suffixes 1, 2 and 3: each Atrybut and Wartosc is
		/// VarChar(1) NOT NULL, and each Format is Int NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Atrybut1", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Atrybut1
		{
			get
			{
				return this._Twr_Atrybut1;
			}
			set
			{
				if ((this._Twr_Atrybut1 != value))
				{
					this._Twr_Atrybut1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Format1", DbType="Int NOT NULL")]
		public int Twr_Format1
		{
			get
			{
				return this._Twr_Format1;
			}
			set
			{
				if ((this._Twr_Format1 != value))
				{
					this._Twr_Format1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Wartosc1", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Wartosc1
		{
			get
			{
				return this._Twr_Wartosc1;
			}
			set
			{
				if ((this._Twr_Wartosc1 != value))
				{
					this._Twr_Wartosc1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Atrybut2", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Atrybut2
		{
			get
			{
				return this._Twr_Atrybut2;
			}
			set
			{
				if ((this._Twr_Atrybut2 != value))
				{
					this._Twr_Atrybut2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Format2", DbType="Int NOT NULL")]
		public int Twr_Format2
		{
			get
			{
				return this._Twr_Format2;
			}
			set
			{
				if ((this._Twr_Format2 != value))
				{
					this._Twr_Format2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Wartosc2", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Wartosc2
		{
			get
			{
				return this._Twr_Wartosc2;
			}
			set
			{
				if ((this._Twr_Wartosc2 != value))
				{
					this._Twr_Wartosc2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Atrybut3", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Atrybut3
		{
			get
			{
				return this._Twr_Atrybut3;
			}
			set
			{
				if ((this._Twr_Atrybut3 != value))
				{
					this._Twr_Atrybut3 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Format3", DbType="Int NOT NULL")]
		public int Twr_Format3
		{
			get
			{
				return this._Twr_Format3;
			}
			set
			{
				if ((this._Twr_Format3 != value))
				{
					this._Twr_Format3 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Wartosc3", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Wartosc3
		{
			get
			{
				return this._Twr_Wartosc3;
			}
			set
			{
				if ((this._Twr_Wartosc3 != value))
				{
					this._Twr_Wartosc3 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Punkty", DbType="Int NOT NULL")]
		public int Twr_Punkty
		{
			get
			{
				return this._Twr_Punkty;
			}
			set
			{
				if ((this._Twr_Punkty != value))
				{
					this._Twr_Punkty = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Koncesja", DbType="Int NOT NULL")]
		public int Twr_Koncesja
		{
			get
			{
				return this._Twr_Koncesja;
			}
			set
			{
				if ((this._Twr_Koncesja != value))
				{
					this._Twr_Koncesja = value;
				}
			}
		}
		
		/// <summary>
		/// Konto1 to Konto3 share one shape, VarChar(1) NOT NULL, and are mapped independently.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Konto1", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Konto1
		{
			get
			{
				return this._Twr_Konto1;
			}
			set
			{
				if ((this._Twr_Konto1 != value))
				{
					this._Twr_Konto1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Konto2", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Konto2
		{
			get
			{
				return this._Twr_Konto2;
			}
			set
			{
				if ((this._Twr_Konto2 != value))
				{
					this._Twr_Konto2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Konto3", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Konto3
		{
			get
			{
				return this._Twr_Konto3;
			}
			set
			{
				if ((this._Twr_Konto3 != value))
				{
					this._Twr_Konto3 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Polozenie", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Polozenie
		{
			get
			{
				return this._Twr_Polozenie;
			}
			set
			{
				if ((this._Twr_Polozenie != value))
				{
					this._Twr_Polozenie = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(40) NOT NULL, the same width as Twr_Kod, so up to 40 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Katalog", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string Twr_Katalog
		{
			get
			{
				return this._Twr_Katalog;
			}
			set
			{
				if ((this._Twr_Katalog != value))
				{
					this._Twr_Katalog = value;
				}
			}
		}
		
		/// <summary>
		/// WCenniku, EdycjaNazwy, BezRabatu and KopiujOpis are all TinyInt NOT NULL mapped to byte;
		/// the class gives no meaning to particular byte values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_WCenniku", DbType="TinyInt NOT NULL")]
		public byte Twr_WCenniku
		{
			get
			{
				return this._Twr_WCenniku;
			}
			set
			{
				if ((this._Twr_WCenniku != value))
				{
					this._Twr_WCenniku = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_EdycjaNazwy", DbType="TinyInt NOT NULL")]
		public byte Twr_EdycjaNazwy
		{
			get
			{
				return this._Twr_EdycjaNazwy;
			}
			set
			{
				if ((this._Twr_EdycjaNazwy != value))
				{
					this._Twr_EdycjaNazwy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_BezRabatu", DbType="TinyInt NOT NULL")]
		public byte Twr_BezRabatu
		{
			get
			{
				return this._Twr_BezRabatu;
			}
			set
			{
				if ((this._Twr_BezRabatu != value))
				{
					this._Twr_BezRabatu = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_KopiujOpis", DbType="TinyInt NOT NULL")]
		public byte Twr_KopiujOpis
		{
			get
			{
				return this._Twr_KopiujOpis;
			}
			set
			{
				if ((this._Twr_KopiujOpis != value))
				{
					this._Twr_KopiujOpis = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(254) NOT NULL, one character narrower than Twr_Nazwa. Like every varchar here,
		/// it stores non-Unicode text, so characters outside the column's code page may not survive
		/// a round trip.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_URL", DbType="VarChar(254) NOT NULL", CanBeNull=false)]
		public string Twr_URL
		{
			get
			{
				return this._Twr_URL;
			}
			set
			{
				if ((this._Twr_URL != value))
				{
					this._Twr_URL = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Warunek", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_Warunek
		{
			get
			{
				return this._Twr_Warunek;
			}
			set
			{
				if ((this._Twr_Warunek != value))
				{
					this._Twr_Warunek = value;
				}
			}
		}
		
		/// <summary>
		/// Twr_ObjetoscL and Twr_ObjetoscM are separate Int NOT NULL columns, so each holds only
		/// whole numbers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_ObjetoscL", DbType="Int NOT NULL")]
		public int Twr_ObjetoscL
		{
			get
			{
				return this._Twr_ObjetoscL;
			}
			set
			{
				if ((this._Twr_ObjetoscL != value))
				{
					this._Twr_ObjetoscL = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_ObjetoscM", DbType="Int NOT NULL")]
		public int Twr_ObjetoscM
		{
			get
			{
				return this._Twr_ObjetoscM;
			}
			set
			{
				if ((this._Twr_ObjetoscM != value))
				{
					this._Twr_ObjetoscM = value;
				}
			}
		}
		
		/// <summary>
		/// The first of three Int NOT NULL columns with the LastMod prefix and suffixes L, O and C;
		/// each is read and written unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_LastModL", DbType="Int NOT NULL")]
		public int Twr_LastModL
		{
			get
			{
				return this._Twr_LastModL;
			}
			set
			{
				if ((this._Twr_LastModL != value))
				{
					this._Twr_LastModL = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_LastModO", DbType="Int NOT NULL")]
		public int Twr_LastModO
		{
			get
			{
				return this._Twr_LastModO;
			}
			set
			{
				if ((this._Twr_LastModO != value))
				{
					this._Twr_LastModO = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_LastModC", DbType="Int NOT NULL")]
		public int Twr_LastModC
		{
			get
			{
				return this._Twr_LastModC;
			}
			set
			{
				if ((this._Twr_LastModC != value))
				{
					this._Twr_LastModC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_TerminZwrotu", DbType="Int NOT NULL")]
		public int Twr_TerminZwrotu
		{
			get
			{
				return this._Twr_TerminZwrotu;
			}
			set
			{
				if ((this._Twr_TerminZwrotu != value))
				{
					this._Twr_TerminZwrotu = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_ZakupAutoryz", DbType="Int NOT NULL")]
		public int Twr_ZakupAutoryz
		{
			get
			{
				return this._Twr_ZakupAutoryz;
			}
			set
			{
				if ((this._Twr_ZakupAutoryz != value))
				{
					this._Twr_ZakupAutoryz = value;
				}
			}
		}
		
		/// <summary>
		/// The Mag group again uses the Typ, Firma, Numer and Lp suffixes, as four Int NOT NULL
		/// columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_MagTyp", DbType="Int NOT NULL")]
		public int Twr_MagTyp
		{
			get
			{
				return this._Twr_MagTyp;
			}
			set
			{
				if ((this._Twr_MagTyp != value))
				{
					this._Twr_MagTyp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_MagFirma", DbType="Int NOT NULL")]
		public int Twr_MagFirma
		{
			get
			{
				return this._Twr_MagFirma;
			}
			set
			{
				if ((this._Twr_MagFirma != value))
				{
					this._Twr_MagFirma = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_MagNumer", DbType="Int NOT NULL")]
		public int Twr_MagNumer
		{
			get
			{
				return this._Twr_MagNumer;
			}
			set
			{
				if ((this._Twr_MagNumer != value))
				{
					this._Twr_MagNumer = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_MagLp", DbType="Int NOT NULL")]
		public int Twr_MagLp
		{
			get
			{
				return this._Twr_MagLp;
			}
			set
			{
				if ((this._Twr_MagLp != value))
				{
					this._Twr_MagLp = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(5,2): a value loaded here stays between -999.99 and 999.99, even though the C#
		/// decimal type could hold far larger numbers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_MarzaMin", DbType="Decimal(5,2) NOT NULL")]
		public decimal Twr_MarzaMin
		{
			get
			{
				return this._Twr_MarzaMin;
			}
			set
			{
				// As with the other decimal setters, 5.5 and 5.50 compare equal, so the second
				// assignment is skipped.
				if ((this._Twr_MarzaMin != value))
				{
					this._Twr_MarzaMin = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) allows 13 digits before the point and two after, so the largest value is
		/// 9999999999999.99.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_KosztUslugi", DbType="Decimal(15,2) NOT NULL")]
		public decimal Twr_KosztUslugi
		{
			get
			{
				return this._Twr_KosztUslugi;
			}
			set
			{
				if ((this._Twr_KosztUslugi != value))
				{
					this._Twr_KosztUslugi = value;
				}
			}
		}
		
		/// <summary>
		/// TinyInt NOT NULL mapped to byte, so 0 through 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_KosztUTyp", DbType="TinyInt NOT NULL")]
		public byte Twr_KosztUTyp
		{
			get
			{
				return this._Twr_KosztUTyp;
			}
			set
			{
				if ((this._Twr_KosztUTyp != value))
				{
					this._Twr_KosztUTyp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Clo", DbType="Int NOT NULL")]
		public int Twr_Clo
		{
			get
			{
				return this._Twr_Clo;
			}
			set
			{
				if ((this._Twr_Clo != value))
				{
					this._Twr_Clo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PodatekImp", DbType="Int NOT NULL")]
		public int Twr_PodatekImp
		{
			get
			{
				return this._Twr_PodatekImp;
			}
			set
			{
				if ((this._Twr_PodatekImp != value))
				{
					this._Twr_PodatekImp = value;
				}
			}
		}
		
		/// <summary>
		/// The first of three Int NOT NULL columns sharing the StanInfo prefix.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_StanInfoLimit", DbType="Int NOT NULL")]
		public int Twr_StanInfoLimit
		{
			get
			{
				return this._Twr_StanInfoLimit;
			}
			set
			{
				if ((this._Twr_StanInfoLimit != value))
				{
					this._Twr_StanInfoLimit = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_StanInfoMax", DbType="Int NOT NULL")]
		public int Twr_StanInfoMax
		{
			get
			{
				return this._Twr_StanInfoMax;
			}
			set
			{
				if ((this._Twr_StanInfoMax != value))
				{
					this._Twr_StanInfoMax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_StanInfoProcent", DbType="Int NOT NULL")]
		public int Twr_StanInfoProcent
		{
			get
			{
				return this._Twr_StanInfoProcent;
			}
			set
			{
				if ((this._Twr_StanInfoProcent != value))
				{
					this._Twr_StanInfoProcent = value;
				}
			}
		}
		
		/// <summary>
		/// An Int column rather than bit, so it maps to int, not bool, and any integer value can be
		/// loaded, not only 0 and 1.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Aktywna", DbType="Int NOT NULL")]
		public int Twr_Aktywna
		{
			get
			{
				return this._Twr_Aktywna;
			}
			set
			{
				if ((this._Twr_Aktywna != value))
				{
					this._Twr_Aktywna = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Wsk", DbType="Int NOT NULL")]
		public int Twr_Wsk
		{
			get
			{
				return this._Twr_Wsk;
			}
			set
			{
				if ((this._Twr_Wsk != value))
				{
					this._Twr_Wsk = value;
				}
			}
		}
		
		/// <summary>
		/// The CCK group is four more Int NOT NULL columns with the Typ, Firma, Numer and Lp
		/// suffixes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_CCKTyp", DbType="Int NOT NULL")]
		public int Twr_CCKTyp
		{
			get
			{
				return this._Twr_CCKTyp;
			}
			set
			{
				if ((this._Twr_CCKTyp != value))
				{
					this._Twr_CCKTyp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_CCKFirma", DbType="Int NOT NULL")]
		public int Twr_CCKFirma
		{
			get
			{
				return this._Twr_CCKFirma;
			}
			set
			{
				if ((this._Twr_CCKFirma != value))
				{
					this._Twr_CCKFirma = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_CCKNumer", DbType="Int NOT NULL")]
		public int Twr_CCKNumer
		{
			get
			{
				return this._Twr_CCKNumer;
			}
			set
			{
				if ((this._Twr_CCKNumer != value))
				{
					this._Twr_CCKNumer = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_CCKLp", DbType="Int NOT NULL")]
		public int Twr_CCKLp
		{
			get
			{
				return this._Twr_CCKLp;
			}
			set
			{
				if ((this._Twr_CCKLp != value))
				{
					this._Twr_CCKLp = value;
				}
			}
		}
		
		/// <summary>
		/// The Prd group follows the same four-suffix Int NOT NULL layout as the Ope, Prc, Mag and
		/// CCK groups.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrdTyp", DbType="Int NOT NULL")]
		public int Twr_PrdTyp
		{
			get
			{
				return this._Twr_PrdTyp;
			}
			set
			{
				if ((this._Twr_PrdTyp != value))
				{
					this._Twr_PrdTyp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrdFirma", DbType="Int NOT NULL")]
		public int Twr_PrdFirma
		{
			get
			{
				return this._Twr_PrdFirma;
			}
			set
			{
				if ((this._Twr_PrdFirma != value))
				{
					this._Twr_PrdFirma = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrdNumer", DbType="Int NOT NULL")]
		public int Twr_PrdNumer
		{
			get
			{
				return this._Twr_PrdNumer;
			}
			set
			{
				if ((this._Twr_PrdNumer != value))
				{
					this._Twr_PrdNumer = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PrdLp", DbType="Int NOT NULL")]
		public int Twr_PrdLp
		{
			get
			{
				return this._Twr_PrdLp;
			}
			set
			{
				if ((this._Twr_PrdLp != value))
				{
					this._Twr_PrdLp = value;
				}
			}
		}
		
		/// <summary>
		/// These four M-suffixed columns are mapped apart from Twr_OpeTyp to Twr_OpeLp, so setting
		/// one group never changes the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeTypM", DbType="Int NOT NULL")]
		public int Twr_OpeTypM
		{
			get
			{
				return this._Twr_OpeTypM;
			}
			set
			{
				if ((this._Twr_OpeTypM != value))
				{
					this._Twr_OpeTypM = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeFirmaM", DbType="Int NOT NULL")]
		public int Twr_OpeFirmaM
		{
			get
			{
				return this._Twr_OpeFirmaM;
			}
			set
			{
				if ((this._Twr_OpeFirmaM != value))
				{
					this._Twr_OpeFirmaM = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeNumerM", DbType="Int NOT NULL")]
		public int Twr_OpeNumerM
		{
			get
			{
				return this._Twr_OpeNumerM;
			}
			set
			{
				if ((this._Twr_OpeNumerM != value))
				{
					this._Twr_OpeNumerM = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_OpeLpM", DbType="Int NOT NULL")]
		public int Twr_OpeLpM
		{
			get
			{
				return this._Twr_OpeLpM;
			}
			set
			{
				if ((this._Twr_OpeLpM != value))
				{
					this._Twr_OpeLpM = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(1) NOT NULL with CanBeNull=false: one character at most, and the member is
		/// non-nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_PCN", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_PCN
		{
			get
			{
				return this._Twr_PCN;
			}
			set
			{
				if ((this._Twr_PCN != value))
				{
					this._Twr_PCN = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Notowania", DbType="Int NOT NULL")]
		public int Twr_Notowania
		{
			get
			{
				return this._Twr_Notowania;
			}
			set
			{
				if ((this._Twr_Notowania != value))
				{
					this._Twr_Notowania = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL like Twr_Waga, so whole numbers only; its neighbour Twr_WJmBrutto is a
		/// separate VarChar(1) column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_WagaBrutto", DbType="Int NOT NULL")]
		public int Twr_WagaBrutto
		{
			get
			{
				return this._Twr_WagaBrutto;
			}
			set
			{
				if ((this._Twr_WagaBrutto != value))
				{
					this._Twr_WagaBrutto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_WJmBrutto", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string Twr_WJmBrutto
		{
			get
			{
				return this._Twr_WJmBrutto;
			}
			set
			{
				if ((this._Twr_WJmBrutto != value))
				{
					this._Twr_WJmBrutto = value;
				}
			}
		}
		
		/// <summary>
		/// The second nullable string column, alongside Twr_GrupaPod, with the same VarChar(1)
		/// width and no NOT NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_GrupaPodSpr", DbType="VarChar(1)")]
		public string Twr_GrupaPodSpr
		{
			get
			{
				return this._Twr_GrupaPodSpr;
			}
			set
			{
				if ((this._Twr_GrupaPodSpr != value))
				{
					this._Twr_GrupaPodSpr = value;
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL read and written unchanged; a new instance holds 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Licencja", DbType="Int NOT NULL")]
		public int Twr_Licencja
		{
			get
			{
				return this._Twr_Licencja;
			}
			set
			{
				if ((this._Twr_Licencja != value))
				{
					this._Twr_Licencja = value;
				}
			}
		}
		
		/// <summary>
		/// The last mapped column; like every Int NOT NULL member, it holds 0 until loaded or
		/// assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twr_Blokada", DbType="Int NOT NULL")]
		public int Twr_Blokada
		{
			get
			{
				return this._Twr_Blokada;
			}
			set
			{
				// The same value-equality guard as every other setter: assigning the current value
				// does nothing, and any other int replaces it.
				if ((this._Twr_Blokada != value))
				{
					this._Twr_Blokada = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
