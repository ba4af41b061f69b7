/*
 * Maps one row of dbo.KLASYFIKATOR_POLE to an object whose seventeen column properties share one
 * setter pattern. A setter does nothing when the new value equals the stored one. Otherwise it
 * calls the OnXChanging hook with the new value, raises PropertyChanging, stores the value, raises
 * PropertyChanged with the property name, and then calls the OnXChanged hook. Raising
 * PropertyChanging before the store lets a change tracker, such as the DataContext, record the old
 * state first. Each Column attribute names a Storage field, so loaded rows are written straight
 * into those fields without running setters or raising events.
 */
#pragma warning disable 1591

namespace WFMagProvider
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.KLASYFIKATOR_POLE")]
	public partial class KLASYFIKATOR_POLE : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves every PropertyChanging raise, since no property name is sent with
		/// it; an empty name means the object as a whole may change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The backing fields are the Storage targets named in the Column attributes; writing one
		/// directly bypasses the hooks and both events.
		/// </summary>
		private decimal _ID_POLA;
		
		private string _KOD_KLAS_GRUPY;
		
		/// <summary>
		/// Nullable fields match columns without NOT NULL, and null stands for a database NULL.
		/// </summary>
		private System.Nullable<decimal> _ID_SLOWNIKA;
		
		private string _NAZWA_POLA;
		
		private string _NAZWA_POLA_MAP;
		
		private string _TYP_DANYCH;
		
		private System.Nullable<int> _NUMER_POLA;
		
		private string _MASKA_POLA;
		
		/// <summary>
		/// Byte fields hold TinyInt columns, so their range is 0 to 255.
		/// </summary>
		private System.Nullable<byte> _TYP_POLA;
		
		private string _WARTOSCI_LISTY;
		
		private string _WARTOSC_DOMYSLNA;
		
		private System.Nullable<byte> _CZY_AKTYWNE;
		
		private System.Nullable<byte> _CZY_WYMAGANE;
		
		private string _PROC_NAZWA;
		
		private System.Nullable<byte> _PROC_ID_DOKUMENTU;
		
		private string _PATH_APP_OBIEKTU;
		
		private System.Nullable<byte> _NIE_EDYTOWANY;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Runs at the end of the parameterless constructor.
		/// </summary>
		partial void OnCreated();
		/// <summary>
		/// Each Changing hook gets the incoming value before any event is raised or any field is
		/// written, so an implementation that throws leaves the object and its listeners untouched;
		/// each Changed hook runs after both events.
		/// </summary>
		partial void OnID_POLAChanging(decimal value);
		partial void OnID_POLAChanged();
		partial void OnKOD_KLAS_GRUPYChanging(string value);
		partial void OnKOD_KLAS_GRUPYChanged();
		partial void OnID_SLOWNIKAChanging(System.Nullable<decimal> value);
		partial void OnID_SLOWNIKAChanged();
		partial void OnNAZWA_POLAChanging(string value);
		partial void OnNAZWA_POLAChanged();
		partial void OnNAZWA_POLA_MAPChanging(string value);
		partial void OnNAZWA_POLA_MAPChanged();
		partial void OnTYP_DANYCHChanging(string value);
		partial void OnTYP_DANYCHChanged();
		partial void OnNUMER_POLAChanging(System.Nullable<int> value);
		partial void OnNUMER_POLAChanged();
		partial void OnMASKA_POLAChanging(string value);
		partial void OnMASKA_POLAChanged();
		partial void OnTYP_POLAChanging(System.Nullable<byte> value);
		partial void OnTYP_POLAChanged();
		partial void OnWARTOSCI_LISTYChanging(string value);
		partial void OnWARTOSCI_LISTYChanged();
		partial void OnWARTOSC_DOMYSLNAChanging(string value);
		partial void OnWARTOSC_DOMYSLNAChanged();
		partial void OnCZY_AKTYWNEChanging(System.Nullable<byte> value);
		partial void OnCZY_AKTYWNEChanged();
		partial void OnCZY_WYMAGANEChanging(System.Nullable<byte> value);
		partial void OnCZY_WYMAGANEChanged();
		partial void OnPROC_NAZWAChanging(string value);
		partial void OnPROC_NAZWAChanged();
		partial void OnPROC_ID_DOKUMENTUChanging(System.Nullable<byte> value);
		partial void OnPROC_ID_DOKUMENTUChanged();
		partial void OnPATH_APP_OBIEKTUChanging(string value);
		partial void OnPATH_APP_OBIEKTUChanged();
		partial void OnNIE_EDYTOWANYChanging(System.Nullable<byte> value);
		partial void OnNIE_EDYTOWANYChanged();
		#endregion
		
		/// <summary>
		/// Leaves every field at its default: ID_POLA is 0, and every string and nullable field is
		/// null, including those mapped to NOT NULL columns.
		/// </summary>
		public KLASYFIKATOR_POLE()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Identity primary key: IsDbGenerated means the database assigns it on insert, and
		/// AutoSync.OnInsert makes the context copy the generated value back into _ID_POLA after
		/// the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_POLA", AutoSync=AutoSync.OnInsert, DbType="Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public decimal ID_POLA
		{
			get
			{
				return this._ID_POLA;
			}
			set
			{
				// Assigning the current value, for example 5 over 5, skips the hooks and both
				// events, so the tracker sees no change.
				if ((this._ID_POLA != value))
				{
					this.OnID_POLAChanging(value);
					this.SendPropertyChanging();
					this._ID_POLA = value;
					this.SendPropertyChanged("ID_POLA");
					this.OnID_POLAChanged();
				}
			}
		}
		
		/// <summary>
		/// A NOT NULL column of up to 30 characters; the setter checks neither the length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KOD_KLAS_GRUPY", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string KOD_KLAS_GRUPY
		{
			get
			{
				return this._KOD_KLAS_GRUPY;
			}
			set
			{
				// String inequality compares contents, so an equal string in a different instance
				// counts as unchanged, while null against text counts as a change.
				if ((this._KOD_KLAS_GRUPY != value))
				{
					this.OnKOD_KLAS_GRUPYChanging(value);
					this.SendPropertyChanging();
					this._KOD_KLAS_GRUPY = value;
					this.SendPropertyChanged("KOD_KLAS_GRUPY");
					this.OnKOD_KLAS_GRUPYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID_SLOWNIKA", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> ID_SLOWNIKA
		{
			get
			{
				return this._ID_SLOWNIKA;
			}
			set
			{
				// Lifted nullable comparison: null != null is false and null != 3 is true, so
				// clearing or setting a value is tracked like any other change.
				if ((this._ID_SLOWNIKA != value))
				{
					this.OnID_SLOWNIKAChanging(value);
					this.SendPropertyChanging();
					this._ID_SLOWNIKA = value;
					this.SendPropertyChanged("ID_SLOWNIKA");
					this.OnID_SLOWNIKAChanged();
				}
			}
		}
		
		/// <summary>
		/// NAZWA_POLA and NAZWA_POLA_MAP both map to NOT NULL columns of up to 50 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_POLA", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string NAZWA_POLA
		{
			get
			{
				return this._NAZWA_POLA;
			}
			set
			{
				if ((this._NAZWA_POLA != value))
				{
					this.OnNAZWA_POLAChanging(value);
					this.SendPropertyChanging();
					this._NAZWA_POLA = value;
					this.SendPropertyChanged("NAZWA_POLA");
					this.OnNAZWA_POLAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAZWA_POLA_MAP", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string NAZWA_POLA_MAP
		{
			get
			{
				return this._NAZWA_POLA_MAP;
			}
			set
			{
				if ((this._NAZWA_POLA_MAP != value))
				{
					this.OnNAZWA_POLA_MAPChanging(value);
					this.SendPropertyChanging();
					this._NAZWA_POLA_MAP = value;
					this.SendPropertyChanged("NAZWA_POLA_MAP");
					this.OnNAZWA_POLA_MAPChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYP_DANYCH", DbType="VarChar(20)")]
		public string TYP_DANYCH
		{
			get
			{
				return this._TYP_DANYCH;
			}
			set
			{
				if ((this._TYP_DANYCH != value))
				{
					this.OnTYP_DANYCHChanging(value);
					this.SendPropertyChanging();
					this._TYP_DANYCH = value;
					this.SendPropertyChanged("TYP_DANYCH");
					this.OnTYP_DANYCHChanged();
				}
			}
		}
		
		/// <summary>
		/// An Int column, so the nullable int covers its full range.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NUMER_POLA", DbType="Int")]
		public System.Nullable<int> NUMER_POLA
		{
			get
			{
				return this._NUMER_POLA;
			}
			set
			{
				if ((this._NUMER_POLA != value))
				{
					this.OnNUMER_POLAChanging(value);
					this.SendPropertyChanging();
					this._NUMER_POLA = value;
					this.SendPropertyChanged("NUMER_POLA");
					this.OnNUMER_POLAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MASKA_POLA", DbType="VarChar(20)")]
		public string MASKA_POLA
		{
			get
			{
				return this._MASKA_POLA;
			}
			set
			{
				if ((this._MASKA_POLA != value))
				{
					this.OnMASKA_POLAChanging(value);
					this.SendPropertyChanging();
					this._MASKA_POLA = value;
					this.SendPropertyChanged("MASKA_POLA");
					this.OnMASKA_POLAChanged();
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so no value outside 0 to 255 can be assigned; the varchar lengths
		/// of the string columns have no such limit in C#.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TYP_POLA", DbType="TinyInt")]
		public System.Nullable<byte> TYP_POLA
		{
			get
			{
				return this._TYP_POLA;
			}
			set
			{
				if ((this._TYP_POLA != value))
				{
					this.OnTYP_POLAChanging(value);
					this.SendPropertyChanging();
					this._TYP_POLA = value;
					this.SendPropertyChanged("TYP_POLA");
					this.OnTYP_POLAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WARTOSCI_LISTY", DbType="VarChar(200)")]
		public string WARTOSCI_LISTY
		{
			get
			{
				return this._WARTOSCI_LISTY;
			}
			set
			{
				if ((this._WARTOSCI_LISTY != value))
				{
					this.OnWARTOSCI_LISTYChanging(value);
					this.SendPropertyChanging();
					this._WARTOSCI_LISTY = value;
					this.SendPropertyChanged("WARTOSCI_LISTY");
					this.OnWARTOSCI_LISTYChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WARTOSC_DOMYSLNA", DbType="VarChar(100)")]
		public string WARTOSC_DOMYSLNA
		{
			get
			{
				return this._WARTOSC_DOMYSLNA;
			}
			set
			{
				if ((this._WARTOSC_DOMYSLNA != value))
				{
					this.OnWARTOSC_DOMYSLNAChanging(value);
					this.SendPropertyChanging();
					this._WARTOSC_DOMYSLNA = value;
					this.SendPropertyChanged("WARTOSC_DOMYSLNA");
					this.OnWARTOSC_DOMYSLNAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CZY_AKTYWNE", DbType="TinyInt")]
		public System.Nullable<byte> CZY_AKTYWNE
		{
			get
			{
				return this._CZY_AKTYWNE;
			}
			set
			{
				if ((this._CZY_AKTYWNE != value))
				{
					this.OnCZY_AKTYWNEChanging(value);
					this.SendPropertyChanging();
					this._CZY_AKTYWNE = value;
					this.SendPropertyChanged("CZY_AKTYWNE");
					this.OnCZY_AKTYWNEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CZY_WYMAGANE", DbType="TinyInt")]
		public System.Nullable<byte> CZY_WYMAGANE
		{
			get
			{
				return this._CZY_WYMAGANE;
			}
			set
			{
				if ((this._CZY_WYMAGANE != value))
				{
					this.OnCZY_WYMAGANEChanging(value);
					this.SendPropertyChanging();
					this._CZY_WYMAGANE = value;
					this.SendPropertyChanged("CZY_WYMAGANE");
					this.OnCZY_WYMAGANEChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROC_NAZWA", DbType="VarChar(100)")]
		public string PROC_NAZWA
		{
			get
			{
				return this._PROC_NAZWA;
			}
			set
			{
				if ((this._PROC_NAZWA != value))
				{
					this.OnPROC_NAZWAChanging(value);
					this.SendPropertyChanging();
					this._PROC_NAZWA = value;
					this.SendPropertyChanged("PROC_NAZWA");
					this.OnPROC_NAZWAChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PROC_ID_DOKUMENTU", DbType="TinyInt")]
		public System.Nullable<byte> PROC_ID_DOKUMENTU
		{
			get
			{
				return this._PROC_ID_DOKUMENTU;
			}
			set
			{
				if ((this._PROC_ID_DOKUMENTU != value))
				{
					this.OnPROC_ID_DOKUMENTUChanging(value);
					this.SendPropertyChanging();
					this._PROC_ID_DOKUMENTU = value;
					this.SendPropertyChanged("PROC_ID_DOKUMENTU");
					this.OnPROC_ID_DOKUMENTUChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PATH_APP_OBIEKTU", DbType="VarChar(500)")]
		public string PATH_APP_OBIEKTU
		{
			get
			{
				return this._PATH_APP_OBIEKTU;
			}
			set
			{
				if ((this._PATH_APP_OBIEKTU != value))
				{
					this.OnPATH_APP_OBIEKTUChanging(value);
					this.SendPropertyChanging();
					this._PATH_APP_OBIEKTU = value;
					this.SendPropertyChanged("PATH_APP_OBIEKTU");
					this.OnPATH_APP_OBIEKTUChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NIE_EDYTOWANY", DbType="TinyInt")]
		public System.Nullable<byte> NIE_EDYTOWANY
		{
			get
			{
				return this._NIE_EDYTOWANY;
			}
			set
			{
				if ((this._NIE_EDYTOWANY != value))
				{
					this.OnNIE_EDYTOWANYChanging(value);
					this.SendPropertyChanging();
					this._NIE_EDYTOWANY = value;
					this.SendPropertyChanged("NIE_EDYTOWANY");
					this.OnNIE_EDYTOWANYChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-name arguments just before a field changes, so subscribers
		/// cannot learn the property name from it.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the field has been written and carries the changed property's name, so
		/// handlers can read the new value.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The method is virtual, so a subclass can change or suppress notifications; the null
		/// check means nothing happens when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A fresh argument object is made on each call because, unlike PropertyChanging,
				// each raise names its property.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
