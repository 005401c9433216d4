namespace _277374_RiaServicesExample.Web {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows.Ria;
    using System.Windows.Ria.Services;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Represents a customer in the system.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/_277374_RiaServicesExample.Web")]
    public sealed partial class Customers : Entity {
        
        private string _address;
        
        private string _city;
        
        private string _companyName;
        
        private string _contactName;
        
        private string _contactTitle;
        
        private string _country;
        
        private string _customerID;
        
        private string _fax;
        
        private string _phone;
        
        private string _postalCode;
        
        private string _region;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Customers"/> class.
        /// </summary>
        public Customers() {
        }
        
        /// <summary>
        /// Gets or sets the value of the Address property.
        /// </summary>
        [DataMember()]
        [StringLength(60)]
        public string Address {
            get {
                return this._address;
            }
            set {
                // The equality guard skips validation and change events when the same value is
                // assigned again, so the entity is not marked modified by a no-op write.
                if ((this._address != value)) {
                    // Validation runs before the field changes; if it throws, for example on a
                    // value over 60 characters, the old value stays in place.
                    this.ValidateProperty("Address", value);
                    // Changing is raised before the write so the entity can capture its original
                    // state for change tracking.
                    this.RaiseDataMemberChanging("Address");
                    this._address = value;
                    // Changed is raised after the write, so bound controls read the new value.
                    this.RaiseDataMemberChanged("Address");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the City property.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string City {
            get {
                return this._city;
            }
            set {
                // City allows at most 15 characters, checked by ValidateProperty against the
                // StringLength attribute.
                if ((this._city != value)) {
                    this.ValidateProperty("City", value);
                    this.RaiseDataMemberChanging("City");
                    this._city = value;
                    this.RaiseDataMemberChanged("City");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the CompanyName property.
        /// </summary>
        [DataMember()]
        [StringLength(40)]
        public string CompanyName {
            get {
                return this._companyName;
            }
            set {
                // CompanyName allows at most 40 characters; longer input is rejected before the
                // field is written.
                if ((this._companyName != value)) {
                    this.ValidateProperty("CompanyName", value);
                    this.RaiseDataMemberChanging("CompanyName");
                    this._companyName = value;
                    this.RaiseDataMemberChanged("CompanyName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ContactName property.
        /// </summary>
        [DataMember()]
        [StringLength(30)]
        public string ContactName {
            get {
                return this._contactName;
            }
            set {
                // ContactName allows at most 30 characters.
                if ((this._contactName != value)) {
                    this.ValidateProperty("ContactName", value);
                    this.RaiseDataMemberChanging("ContactName");
                    this._contactName = value;
                    this.RaiseDataMemberChanged("ContactName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ContactTitle property.
        /// </summary>
        [DataMember()]
        [StringLength(30)]
        public string ContactTitle {
            get {
                return this._contactTitle;
            }
            set {
                // ContactTitle allows at most 30 characters.
                if ((this._contactTitle != value)) {
                    this.ValidateProperty("ContactTitle", value);
                    this.RaiseDataMemberChanging("ContactTitle");
                    this._contactTitle = value;
                    this.RaiseDataMemberChanged("ContactTitle");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the Country property.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string Country {
            get {
                return this._country;
            }
            set {
                // Country allows at most 15 characters.
                if ((this._country != value)) {
                    this.ValidateProperty("Country", value);
                    this.RaiseDataMemberChanging("Country");
                    this._country = value;
                    this.RaiseDataMemberChanged("Country");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the CustomerID property.
        /// </summary>
        [DataMember()]
        [Key()]
        [StringLength(5)]
        public string CustomerID {
            get {
                return this._customerID;
            }
            set {
                // CustomerID is the key and allows at most 5 characters; changing it changes the
                // identity that GetIdentity reports.
                if ((this._customerID != value)) {
                    this.ValidateProperty("CustomerID", value);
                    this.RaiseDataMemberChanging("CustomerID");
                    this._customerID = value;
                    this.RaiseDataMemberChanged("CustomerID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the Fax property.
        /// </summary>
        [DataMember()]
        [StringLength(24)]
        public string Fax {
            get {
                return this._fax;
            }
            set {
                // Fax allows at most 24 characters.
                if ((this._fax != value)) {
                    this.ValidateProperty("Fax", value);
                    this.RaiseDataMemberChanging("Fax");
                    this._fax = value;
                    this.RaiseDataMemberChanged("Fax");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the Phone property.
        /// </summary>
        [DataMember()]
        [StringLength(24)]
        public string Phone {
            get {
                return this._phone;
            }
            set {
                // Phone allows at most 24 characters.
                if ((this._phone != value)) {
                    this.ValidateProperty("Phone", value);
                    this.RaiseDataMemberChanging("Phone");
                    this._phone = value;
                    this.RaiseDataMemberChanged("Phone");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the PostalCode property.
        /// </summary>
        [DataMember()]
        [StringLength(10)]
        public string PostalCode {
            get {
                return this._postalCode;
            }
            set {
                // PostalCode allows at most 10 characters.
                if ((this._postalCode != value)) {
                    this.ValidateProperty("PostalCode", value);
                    this.RaiseDataMemberChanging("PostalCode");
                    this._postalCode = value;
                    this.RaiseDataMemberChanged("PostalCode");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the Region property.
        /// </summary>
        [DataMember()]
        [StringLength(15)]
        public string Region {
            get {
                return this._region;
            }
            set {
                // Region allows at most 15 characters.
                if ((this._region != value)) {
                    this.ValidateProperty("Region", value);
                    this.RaiseDataMemberChanging("Region");
                    this._region = value;
                    this.RaiseDataMemberChanged("Region");
                }
            }
        }
        
        #region Identity
        /// <inheritdoc/>
        public override object GetIdentity() {
            // The identity is the raw key field, so two Customers with the same CustomerID are
            // treated as the same entity in the set.
            return this._customerID;
        }
        #endregion
    }
    
    /// <summary>
    /// DomainContext corresponding to 'NorthwindService' DomainService.
    /// </summary>
    public sealed partial class NorthwindContext : DomainContext {
        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindContext"/> class.
        /// </summary>
        public NorthwindContext() : 
                this(new WebDomainClient<INorthwindServiceContract>(new System.Uri("_277374_RiaServicesExample-Web-NorthwindService.svc", System.UriKind.Relative))) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindContext"/> class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">URI of the domain service.</param>
        public NorthwindContext(System.Uri serviceUri) : 
                this(new WebDomainClient<INorthwindServiceContract>(serviceUri)) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NorthwindContext"/> class with the specified domain client.
        /// </summary>
        /// <param name="domainClient">DomainClient instance used to communicate with the service.</param>
        public NorthwindContext(System.Windows.Ria.Services.DomainClient domainClient) : 
                base(domainClient) {
        }
        
        /// <summary>
        /// Gets the set of <see cref="Customers"/> entities in the container.
        /// </summary>
        public EntitySet<Customers> Customers {
            get {
                // The set comes from the container, which creates one set per entity type in
                // NorthwindContextEntityContainer.
                return base.EntityContainer.GetEntitySet<Customers>();
            }
        }
        
        /// <summary>
        /// Gets the set of <see cref="Products"/> entities in the container.
        /// </summary>
        public EntitySet<Products> Products {
            get {
                return base.EntityContainer.GetEntitySet<Products>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Customers}"/> instance to invoke the <see cref="M:GetCustomers"/> query.
        /// </summary>
        public EntityQuery<Customers> GetCustomersQuery() {
            // Validates the query method call before it is built.
            this.ValidateMethod("GetCustomersQuery", null);
            // Builds a query against the service operation named GetCustomers; this string must
            // match the operation in the service contract.
            return base.CreateQuery<Customers>("GetCustomers", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{Products}"/> instance to invoke the <see cref="M:GetProducts"/> query.
        /// </summary>
        public EntityQuery<Products> GetProductsQuery() {
            this.ValidateMethod("GetProductsQuery", null);
            // Builds a query against the GetProducts operation; the name must match the contract.
            return base.CreateQuery<Products>("GetProducts", null, false, true);
        }
        
        /// <summary>
        /// Creates the entity container for the context.
        /// </summary>
        /// <returns>The EntityContainer instance.</returns>
        protected override EntityContainer CreateEntityContainer() {
            // The container decides which entity sets exist and which operations they allow.
            return new NorthwindContextEntityContainer();
        }
        
        /// <summary>
        /// Contains the ServiceContract for this DomainService.
        /// </summary>
        [ServiceContract()]
        public interface INorthwindServiceContract {
            
            /// <summary>
            /// Service faults on this query come back as DomainServiceFault under this action.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/NorthwindService/GetCustomersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/NorthwindService/GetCustomers", ReplyAction="http://tempuri.org/NorthwindService/GetCustomersResponse")]
            System.IAsyncResult BeginGetCustomers(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the call begun by BeginGetCustomers and returns its result.
            /// </summary>
            QueryResult<Customers> EndGetCustomers(System.IAsyncResult result);
            
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/NorthwindService/GetProductsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/NorthwindService/GetProducts", ReplyAction="http://tempuri.org/NorthwindService/GetProductsResponse")]
            System.IAsyncResult BeginGetProducts(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes the call begun by BeginGetProducts and returns its result.
            /// </summary>
            QueryResult<Products> EndGetProducts(System.IAsyncResult result);
            
            /// <summary>
            /// All inserts, updates and deletes for both entity types go through this single
            /// operation as one change set.
            /// </summary>
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/NorthwindService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [OperationContract(AsyncPattern=true, Action="http://tempuri.org/NorthwindService/SubmitChanges", ReplyAction="http://tempuri.org/NorthwindService/SubmitChangesResponse")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<System.Windows.Ria.ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Returns the processed change set entries from the service.
            /// </summary>
            System.Collections.Generic.IEnumerable<System.Windows.Ria.ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        
        /// <summary>
        /// Contains the EntityContainer for this DomainContext.
        /// </summary>
        internal sealed class NorthwindContextEntityContainer : EntityContainer {
            
            /// <summary>
            /// Both sets allow every operation, so grid edits and deletions can be submitted.
            /// </summary>
            public NorthwindContextEntityContainer() {
                // Customers may be added, edited and removed.
                this.CreateEntitySet<Customers>(EntitySetOperations.All);
                // Products may be added, edited and removed.
                this.CreateEntitySet<Products>(EntitySetOperations.All);
            }
        }
    }
    
    /// <summary>
    /// Represents a product in the system.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/_277374_RiaServicesExample.Web")]
    public sealed partial class Products : Entity {
        
        private int? _categoryID;
        
        private bool _discontinued;
        
        private int _productID;
        
        private string _productName;
        
        private string _quantityPerUnit;
        
        private short? _reorderLevel;
        
        private int? _supplierID;
        
        private decimal? _unitPrice;
        
        private short? _unitsInStock;
        
        private short? _unitsOnOrder;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Products"/> class.
        /// </summary>
        public Products() {
        }
        
        /// <summary>
        /// Gets or sets the value of the CategoryID property.
        /// </summary>
        [DataMember()]
        public int? CategoryID {
            get {
                return this._categoryID;
            }
            set {
                // Nullable comparison: assigning null over null, or the same number again, is a
                // no-op.
                if ((this._categoryID != value)) {
                    this.ValidateProperty("CategoryID", value);
                    this.RaiseDataMemberChanging("CategoryID");
                    this._categoryID = value;
                    this.RaiseDataMemberChanged("CategoryID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the Discontinued property.
        /// </summary>
        [DataMember()]
        public bool Discontinued {
            get {
                return this._discontinued;
            }
            set {
                // Assigning the same flag again raises no events and leaves the entity unmodified.
                if ((this._discontinued != value)) {
                    this.ValidateProperty("Discontinued", value);
                    this.RaiseDataMemberChanging("Discontinued");
                    this._discontinued = value;
                    this.RaiseDataMemberChanged("Discontinued");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ProductID property.
        /// </summary>
        [DataMember()]
        [Key()]
        public int ProductID {
            get {
                return this._productID;
            }
            set {
                // ProductID is the key; changing it changes the identity that GetIdentity reports.
                if ((this._productID != value)) {
                    this.ValidateProperty("ProductID", value);
                    this.RaiseDataMemberChanging("ProductID");
                    this._productID = value;
                    this.RaiseDataMemberChanged("ProductID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ProductName property.
        /// </summary>
        [DataMember()]
        [StringLength(40)]
        public string ProductName {
            get {
                return this._productName;
            }
            set {
                // ProductName allows at most 40 characters.
                if ((this._productName != value)) {
                    this.ValidateProperty("ProductName", value);
                    this.RaiseDataMemberChanging("ProductName");
                    this._productName = value;
                    this.RaiseDataMemberChanged("ProductName");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the QuantityPerUnit property.
        /// </summary>
        [DataMember()]
        [StringLength(20)]
        public string QuantityPerUnit {
            get {
                return this._quantityPerUnit;
            }
            set {
                // QuantityPerUnit allows at most 20 characters.
                if ((this._quantityPerUnit != value)) {
                    this.ValidateProperty("QuantityPerUnit", value);
                    this.RaiseDataMemberChanging("QuantityPerUnit");
                    this._quantityPerUnit = value;
                    this.RaiseDataMemberChanged("QuantityPerUnit");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ReorderLevel property.
        /// </summary>
        [DataMember()]
        public short? ReorderLevel {
            get {
                return this._reorderLevel;
            }
            set {
                // Null is a valid value here, distinct from zero.
                if ((this._reorderLevel != value)) {
                    this.ValidateProperty("ReorderLevel", value);
                    this.RaiseDataMemberChanging("ReorderLevel");
                    this._reorderLevel = value;
                    this.RaiseDataMemberChanged("ReorderLevel");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the SupplierID property.
        /// </summary>
        [DataMember()]
        public int? SupplierID {
            get {
                return this._supplierID;
            }
            set {
                // Null means no supplier is set; assigning null again is a no-op.
                if ((this._supplierID != value)) {
                    this.ValidateProperty("SupplierID", value);
                    this.RaiseDataMemberChanging("SupplierID");
                    this._supplierID = value;
                    this.RaiseDataMemberChanged("SupplierID");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the UnitPrice property.
        /// </summary>
        [DataMember()]
        public decimal? UnitPrice {
            get {
                return this._unitPrice;
            }
            set {
                // Null price is allowed and differs from a zero price.
                if ((this._unitPrice != value)) {
                    this.ValidateProperty("UnitPrice", value);
                    this.RaiseDataMemberChanging("UnitPrice");
                    this._unitPrice = value;
                    this.RaiseDataMemberChanged("UnitPrice");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the UnitsInStock property.
        /// </summary>
        [DataMember()]
        public short? UnitsInStock {
            get {
                return this._unitsInStock;
            }
            set {
                // Null stock is allowed and differs from zero.
                if ((this._unitsInStock != value)) {
                    this.ValidateProperty("UnitsInStock", value);
                    this.RaiseDataMemberChanging("UnitsInStock");
                    this._unitsInStock = value;
                    this.RaiseDataMemberChanged("UnitsInStock");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the UnitsOnOrder property.
        /// </summary>
        [DataMember()]
        public short? UnitsOnOrder {
            get {
                return this._unitsOnOrder;
            }
            set {
                // Null is allowed and differs from zero units on order.
                if ((this._unitsOnOrder != value)) {
                    this.ValidateProperty("UnitsOnOrder", value);
                    this.RaiseDataMemberChanging("UnitsOnOrder");
                    this._unitsOnOrder = value;
                    this.RaiseDataMemberChanged("UnitsOnOrder");
                }
            }
        }
        
        #region Identity
        /// <inheritdoc/>
        public override object GetIdentity() {
            // The int key is boxed, so identity comparison relies on value equality.
            return this._productID;
        }
        #endregion
    }
}
