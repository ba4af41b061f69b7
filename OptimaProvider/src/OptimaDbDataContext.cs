#pragma warning disable 1591

namespace OptimaProvider
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="CDN_TESTOWA")]
	public partial class OptimaDbDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One attribute-based mapping source is shared by every context instance, so the mapping
		/// attributes on the entity classes are read once rather than per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    #endregion
		
		/// <summary>
		/// The parameterless constructor takes its connection string from the application settings.
		/// The other constructors take the connection or mapping source from the caller. Each one
		/// ends by calling the OnCreated partial hook.
		/// </summary>
		public OptimaDbDataContext() : 
				base(global::OptimaProvider.Properties.Settings.Default.CDN_TESTOWAConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public OptimaDbDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public OptimaDbDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public OptimaDbDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public OptimaDbDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// Each table property returns the context's table for that entity type by calling
		/// GetTable. Queries on it run against the database when they are enumerated.
		/// </summary>
		public System.Data.Linq.Table<Firma> Firmas
		{
			get
			{
				return this.GetTable<Firma>();
			}
		}
		
		public System.Data.Linq.Table<TwrAtrybuty> TwrAtrybuties
		{
			get
			{
				return this.GetTable<TwrAtrybuty>();
			}
		}
		
		public System.Data.Linq.Table<TwrCeny> TwrCenies
		{
			get
			{
				return this.GetTable<TwrCeny>();
			}
		}
		
		public System.Data.Linq.Table<TwrDost> TwrDosts
		{
			get
			{
				return this.GetTable<TwrDost>();
			}
		}
		
		public System.Data.Linq.Table<TwrGrupy> TwrGrupies
		{
			get
			{
				return this.GetTable<TwrGrupy>();
			}
		}
		
		public System.Data.Linq.Table<TwrJm> TwrJms
		{
			get
			{
				return this.GetTable<TwrJm>();
			}
		}
		
		public System.Data.Linq.Table<TwrKarty> TwrKarties
		{
			get
			{
				return this.GetTable<TwrKarty>();
			}
		}
		
		public System.Data.Linq.Table<TwrGrupyView> TwrGrupyViews
		{
			get
			{
				return this.GetTable<TwrGrupyView>();
			}
		}
		
		public System.Data.Linq.Table<KntGrupy> KntGrupies
		{
			get
			{
				return this.GetTable<KntGrupy>();
			}
		}
		
		public System.Data.Linq.Table<KntKarty> KntKarties
		{
			get
			{
				return this.GetTable<KntKarty>();
			}
		}
		
		public System.Data.Linq.Table<FormyPlatnosci> FormyPlatnoscis
		{
			get
			{
				return this.GetTable<FormyPlatnosci>();
			}
		}
		
		public System.Data.Linq.Table<Producenci> Producencis
		{
			get
			{
				return this.GetTable<Producenci>();
			}
		}
		
		public System.Data.Linq.Table<DefCeny> DefCenies
		{
			get
			{
				return this.GetTable<DefCeny>();
			}
		}
		
		public System.Data.Linq.Table<Magazyny> Magazynies
		{
			get
			{
				return this.GetTable<Magazyny>();
			}
		}
		
		public System.Data.Linq.Table<DokDefinicje> DokDefinicjes
		{
			get
			{
				return this.GetTable<DokDefinicje>();
			}
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="CDN.Firma")]
	public partial class Firma : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed to every PropertyChanging
		/// event, so listeners are not told which column is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Fir_FirID;
		
		private int _Fir_Numer;
		
		private string _Fir_Wartosc;
		
		private string _Fir_Opis;
		
		#region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnFir_FirIDChanging(int value);
    partial void OnFir_FirIDChanged();
    partial void OnFir_NumerChanging(int value);
    partial void OnFir_NumerChanged();
    partial void OnFir_WartoscChanging(string value);
    partial void OnFir_WartoscChanged();
    partial void OnFir_OpisChanging(string value);
    partial void OnFir_OpisChanged();
    #endregion
		
		public Firma()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Primary key that the database assigns on insert. With AutoSync.OnInsert, the new value
		/// is read back into this property after an insert is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fir_FirID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Fir_FirID
		{
			get
			{
				return this._Fir_FirID;
			}
			set
			{
				// Assigning an equal value does nothing. Otherwise the order is: the Changing
				// hook, the PropertyChanging event, the store, the PropertyChanged event and the
				// Changed hook. Change tracking depends on the event firing before the field is
				// overwritten.
				if ((this._Fir_FirID != value))
				{
					this.OnFir_FirIDChanging(value);
					this.SendPropertyChanging();
					this._Fir_FirID = value;
					this.SendPropertyChanged("Fir_FirID");
					this.OnFir_FirIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fir_Numer", DbType="Int NOT NULL")]
		public int Fir_Numer
		{
			get
			{
				return this._Fir_Numer;
			}
			set
			{
				if ((this._Fir_Numer != value))
				{
					this.OnFir_NumerChanging(value);
					this.SendPropertyChanging();
					this._Fir_Numer = value;
					this.SendPropertyChanged("Fir_Numer");
					this.OnFir_NumerChanged();
				}
			}
		}
		
		/// <summary>
		/// Mapped as a NOT NULL varchar of up to 254 characters, and CanBeNull=false tells LINQ to
		/// SQL that the column cannot hold null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fir_Wartosc", DbType="VarChar(254) NOT NULL", CanBeNull=false)]
		public string Fir_Wartosc
		{
			get
			{
				return this._Fir_Wartosc;
			}
			set
			{
				if ((this._Fir_Wartosc != value))
				{
					this.OnFir_WartoscChanging(value);
					this.SendPropertyChanging();
					this._Fir_Wartosc = value;
					this.SendPropertyChanged("Fir_Wartosc");
					this.OnFir_WartoscChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fir_Opis", DbType="VarChar(254) NOT NULL", CanBeNull=false)]
		public string Fir_Opis
		{
			get
			{
				return this._Fir_Opis;
			}
			set
			{
				if ((this._Fir_Opis != value))
				{
					this.OnFir_OpisChanging(value);
					this.SendPropertyChanging();
					this._Fir_Opis = value;
					this.SendPropertyChanged("Fir_Opis");
					this.OnFir_OpisChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised only when a handler is attached. It always carries the shared empty-name event
		/// args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this names the changed property in a fresh event args
		/// object.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
