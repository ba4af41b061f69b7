/*
 * A LINQ to SQL DataContext that exposes two mapped tables as queryable Table properties. Every
 * constructor passes a connection and a mapping source to the base class and then calls the
 * OnCreated hook.
 */
#pragma warning disable 1591

namespace WFMagProvider
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="WAPRO_DEMO")]
	public partial class DbContextDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Created once and shared by the three constructors that take no mapping source of their
		/// own; it reads the Table and Column attributes on the entity classes.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		#region Extensibility Method Definitions
		/// <summary>
		/// If no part of this partial class implements it, the call does nothing.
		/// </summary>
		partial void OnCreated();
		#endregion
		
		/// <summary>
		/// The connection string comes from the application settings.
		/// </summary>
		public DbContextDataContext() : 
				base(global::WFMagProvider.Properties.Settings.Default.WAPRO_DEMOConnectionString, mappingSource)
		{
			OnCreated();
		}
		
		public DbContextDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DbContextDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DbContextDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public DbContextDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<KLASYFIKATOR_POLE> KLASYFIKATOR_POLEs
		{
			get
			{
				return this.GetTable<KLASYFIKATOR_POLE>();
			}
		}
		
		public System.Data.Linq.Table<KONTRAHENT> KONTRAHENTs
		{
			get
			{
				return this.GetTable<KONTRAHENT>();
			}
		}
	}
}
#pragma warning restore 1591
