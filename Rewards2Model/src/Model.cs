/*
 * Maps an abstract People hierarchy and its purchases onto SQL Server tables through Entity
 * Framework Code First. The container opens the database named by the Rewards2ConnectionString
 * entry and exposes two sets. On first use it applies four mapping classes. These put shared
 * columns in People and subtype-only columns in one table per subtype, joined on Id. Purchases has
 * no mapping class, so Entity Framework conventions shape its table and its link to a person.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Data.Entity.ModelConfiguration;
using Rewards2Model.Properties;
using System.Linq.Expressions;

namespace Rewards2Model
{
    public class Rewards2ModelContainer : DbContext
    {
        //constructor
        public Rewards2ModelContainer() : base("name=Rewards2ConnectionString") {}

        #region DbSet Declarations
        /// <summary>
        /// DbContext fills DbSet properties that have a public setter when it is constructed, so
        /// these backing fields are set before any query runs.
        /// </summary>
        private DbSet<People> _people;
        public  DbSet<People> People
        {
            get { return this._people; }
            set { this._people = value; }
        }

        private DbSet<Purchases> _purchases;
        public  DbSet<Purchases> Purchases
        {
            get { return this._purchases; }
            set { this._purchases = value; }
        }
        #endregion

        /// <summary>
        /// Runs once per context type, when the model is first built, and the result is cached.
        /// Edits here take effect only in a new process, and they change the schema the database
        /// must match.
        /// </summary>
        protected override void OnModelCreating(  DbModelBuilder MB)
        {
            MB.Configurations.Add(  new PeopleMap());
            MB.Configurations.Add(  new CustomerMap());
            MB.Configurations.Add(  new EmployeeMap());
            MB.Configurations.Add(  new ManagerMap());
        }
    }

    #region "People and child classes mapping definition"

    public class PeopleMap : EntityTypeConfiguration<People>
    {
        public PeopleMap()
        {
            // table and key
            this.ToTable("People");
            // Id is an identity column here, so inserting a Customers, Employees or Managers row
            // takes its key from the new People row.
            this.HasKey<int>(key => key.Id);

            // propeties
            this.Property<int>(prop => prop.Id)
                .HasColumnName("Id").HasColumnType("int")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.Identity).IsRequired();
            this.Property(prop => prop.Name)
                .HasColumnName("Name").HasColumnType("nvarchar").IsRequired();
        }
    }

    /// <summary>
    /// Calling ToTable on a derived type gives table-per-type storage, so loading a customer joins
    /// People to People_Customers on Id.
    /// </summary>
    public class CustomerMap : EntityTypeConfiguration<Customers>
    {
        public CustomerMap()
        {
            // table and key
            this.ToTable("People_Customers");
            this.HasKey<int>(key => key.Id);

            // propeties
            this.Property<int>(prop => prop.Id)
                .HasColumnName("Id").HasColumnType("int").IsRequired();
            // The enum is stored as its int value, for example HighDiscount as 2.
            this.Property<CustomerTypeEnum>(prop => prop.CustomerType)
                .HasColumnName("CustomerType").HasColumnType("int").IsRequired();
            this.Property(prop => prop.Discount)
                .HasColumnName("Discount").HasColumnType("decimal").IsRequired();
        }
    }

    public class EmployeeMap : EntityTypeConfiguration<Employees>
    {
        public EmployeeMap()
        {
            // table and key
            this.ToTable("People_Employees");
            this.HasKey<int>(key => key.Id);

            // propeties
            this.Property<int>(prop => prop.Id)
                .HasColumnName("Id").HasColumnType("int").IsRequired();
            this.Property<EmployeeTypeEnum>(prop => prop.EmployeeType)
                .HasColumnName("EmployeeType").HasColumnType("int").IsRequired();
        }
    }

    public class ManagerMap : EntityTypeConfiguration<Managers>
    {
        public ManagerMap()
        {
            // table and key
            this.ToTable("People_Managers");
            this.HasKey<int>(key => key.Id);

            // propeties
            this.Property<int>(prop => prop.Id)
                .HasColumnName("Id").HasColumnType("int").IsRequired();
            this.Property(prop => prop.Discount)
                .HasColumnName("Discount").HasColumnType("decimal").IsRequired();
        }
    }
    
    #endregion

    #region "Model entities"

    /// <summary>
    /// Values are stored by position (Standard 0, Discount 1, HighDiscount 2), so reordering or
    /// inserting members changes the meaning of existing rows.
    /// </summary>
    public enum CustomerTypeEnum { Standard, Discount, HighDiscount };
    public enum EmployeeTypeEnum { Hourly, Salaried };

    public abstract class People
    {
        public People()
        {
            // Starts with an empty set, so purchases can be added to a new person before it is
            // saved or loaded.
            Purchases = new HashSet<Purchases>();
        }

        // properties persisted
        public  int Id { get; set; }
        public  string Name { get; set; }

        // navigation properties
        public virtual ICollection<Purchases> Purchases { get; set; }
    }


    public class Employees : People
    {
        // properties persisted
        public  EmployeeTypeEnum EmployeeType { get; set; }
    }

    public class Managers : People
    {
        // properties persisted
        public  decimal Discount { get; set; }
    }

    public class Customers : People
    {
        // properties persisted
        public  CustomerTypeEnum CustomerType { get; set; }
        public  decimal Discount { get; set; }
    }

    public class Purchases
    {
        // properties persisted
        public  int Id { get; set; }
        public  DateTime PurchaseDate { get; set; }
        public  decimal Amount { get; set; }

        /// <summary>
        /// Only PeopleId is tied to a navigation property, so this value is not checked against any
        /// person.
        /// </summary>
        public  int CustomersId { get; set; }
        public  int PeopleId { get; set; }      // this property is necessary for binding with Person.Purchases' navigation property

        // navigation properties
        public  virtual People Person { get; set; }
    }

    #endregion
}
